/*
 * Plays an audio cue through the audio system and keeps the state running while the returned
 * instance is still valid. The action finishes once the instance tests false. OnExit can stop an
 * instance that is still playing.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM Action that plays a SECTR Audio Cue.
	/// </summary>
    [ActionCategory("SECTR")]
	[Tooltip("Plays a SECTR Audio Cue.")]
    public class PlayAudioCue : FsmStateAction
    {
		[Tooltip("The Audio Cue to play.")]
		public SECTR_AudioCue cue;
		[Tooltip("Optional parent object for the sound instance.")]
		public Transform parent;
		[Tooltip("The position at which to play the sound. Relative to the parent, if set.")]
		public Vector3 position = Vector3.zero;
		[Tooltip("Forces the Cue to loop when set to true.")]
		public bool loop = false;
		[Tooltip("Stops the sound on exit.")]
		public bool stopOnExit = false;

		/// <summary>
		/// Handle returned by Play. It is tested as a boolean both to detect the end of playback
		/// and to guard Stop.
		/// </summary>
		private SECTR_AudioCueInstance instance;

        public override void Reset()
        {
			cue = null;
			parent = null;
			position = Vector3.zero;
			loop = false;
			stopOnExit = false;
        }
		
		public override void OnEnter()
		{
			// The instance is stored so OnUpdate can poll it every frame and OnExit can stop it.
			instance = SECTR_AudioSystem.Play(cue, parent, position, loop);
		}

		public override void OnUpdate()
		{
			if(!instance)
			{
				Finish();
			}
		}

		public override void OnExit()
		{
			// An instance that has already ended tests false, so Stop is called only on one that
			// is still valid.
			if(stopOnExit && instance)
			{
				instance.Stop();
			}
		}
	}
}
