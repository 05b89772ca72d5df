/*
 * Starts a cue as the audio system's music and finishes at once. With stopOnExit, leaving the
 * state stops whatever music is playing at that moment, not specifically this cue.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM Action that plays the current cue as Music.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Plays the current cue as music.")]
	public class PlayMusic : FsmStateAction
	{
		[Tooltip("The Audio Cue to play as music.")]
		public SECTR_AudioCue cue;
		[Tooltip("Stops music from playing when this action exits.")]
		public bool stopOnExit = false;

		public override void Reset()
		{
			cue = null;
			stopOnExit = false;
		}
		
		public override void OnEnter()
		{
			SECTR_AudioSystem.PlayMusic(cue);
			Finish();
		}

		public override void OnExit()
		{
			if(stopOnExit)
			{
				SECTR_AudioSystem.StopMusic();
			}
		}
	}
}
