/*
 * Activates an audio ambience when the FSM state is entered and can undo it when the state is
 * left. With setDefaultAmbience it replaces the audio system's default ambience; otherwise it
 * pushes the ambience onto the stack. OnExit mirrors whichever path OnEnter took.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that adds an ambience to the system.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Makes an Audio Ambience active.")]
	public class AddAmbience : FsmStateAction
	{
		[Tooltip("When set to true, sets the default/baseline ambience. Otherwise adds on top of stack.")]
		public bool setDefaultAmbience = false;
		[Tooltip("The data for this Audio Ambience.")]
		public SECTR_AudioAmbience ambience = new SECTR_AudioAmbience();
		[Tooltip("Deactivates this ambience on exit.")]
		public bool removeOnExit = true;

		public override void Reset()
		{
			ambience = new SECTR_AudioAmbience();
			removeOnExit = true;
		}

		public override void OnEnter()
		{
			if(setDefaultAmbience)
			{
				if(SECTR_AudioSystem.System)
				{
					// The default path needs a live audio system. Without one nothing changes, but
					// the action still finishes below.
					SECTR_AudioSystem.System.DefaultAmbience = ambience;
				}
			}
			else if(ambience != null)
			{
				SECTR_AudioSystem.PushAmbience(ambience);
			}
			// The action finishes in the same frame, so the state does not wait on the ambience.
			// OnExit still runs when the state is later left.
			Finish();
		}

		public override void OnExit()
		{
			if(removeOnExit)
			{
				if(setDefaultAmbience)
				{
					if(SECTR_AudioSystem.System)
					{
						// The default is cleared to null on exit, not restored to whatever it was
						// before OnEnter.
						SECTR_AudioSystem.System.DefaultAmbience = null;
					}
				}
				else if(ambience != null)
				{
					SECTR_AudioSystem.RemoveAmbience(ambience);
				}
			}
		}
	}
}
