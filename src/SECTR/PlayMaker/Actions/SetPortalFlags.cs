using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that sets the flags on the specified SECTR Portal.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Sets the flags on the specified SECTR Portal.")]
	public class SetPortalFlags : FsmStateAction
	{
		[Tooltip("The SECTR Portal to modify.")]
		public SECTR_Portal Portal = null;
		[Tooltip("The Flags to set on the SECTR Portal.")]
		public SECTR_Portal.PortalFlags Flags = 0;

		public override void Reset()
		{
			Portal = null;
			Flags = 0;
		}
		
		public override void OnEnter()
		{
			if(Portal)
			{
				// Replaces all of the portal's flags. A value of 0 clears every flag.
				Portal.Flags = Flags;
			}
			Finish();
		}
    }
}
