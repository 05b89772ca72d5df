/*
 * Opens or closes a door and holds the state until the door reports being fully open or closed.
 * OnUpdate checks this once per frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that opens or closes the specified SECTR Door.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Sets the flags on the specified SECTR Portal.")]
	public class OpenDoor : FsmStateAction
	{
		[Tooltip("The SECTR Door to modify.")]
		public SECTR_Door door = null;
		[Tooltip("Opens door when set to true, closes when set to false.")]
		public bool openDoor = true;

		public override void Reset()
		{
			door = null;
			openDoor = true;
		}
		
		public override void OnEnter()
		{
			if(door)
			{
				if(openDoor)
				{
					door.OpenDoor();
				}
				else
				{
					door.CloseDoor();
				}
			}
		}

		public override void OnUpdate()
		{
			// A missing door counts as done, so the action does not stall the state.
			bool done = true;
			if(door)
			{
				if(openDoor)
				{
					done = door.IsFullyOpen();
				}
				else
				{
					done = door.IsClosed();
				}
			}
			if(done)
			{
				Finish();
			}
		}
    }
}
