/*
 * Turns every culling camera component in the scene on or off in one pass and finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that enables or disables all SECTR culling cameras.
	/// </summary>
    [ActionCategory("SECTR")]
	[Tooltip("Enables or disables dynaimic visibility culling.")]
	public class EnableCulling : FsmStateAction
	{
		[Tooltip("Enables all VIS culling when set to true, disables all culling when set to false.")]
		public bool enabled = true;

		public override void Reset()
		{
			enabled = true;
		}

		public override void OnEnter()
		{
			// FindObjectsOfType does not return objects on inactive GameObjects, so those cameras
			// keep their current enabled state.
			SECTR_CullingCamera[] cams = (SECTR_CullingCamera[])Object.FindObjectsOfType(typeof(SECTR_CullingCamera));
			for(int i = 0, count = cams.Length; i < count; ++i)
			{
				cams[i].enabled = enabled;
			}
			Finish();
		}
    }
}
