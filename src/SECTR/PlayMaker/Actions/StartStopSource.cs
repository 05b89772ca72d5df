/*
 * Starts or stops a placed audio source once on entry and then finishes. With stopOnExit, the
 * source is also stopped when the state is left, so a started source plays only while the state is
 * active.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that starts or stops a SECTR Audio Source in the scene.
	/// </summary>
	[ActionCategory(ActionCategory.Audio)]
	[Tooltip("Starts or stops a placed SECTR Audio Source.")]
	public class StartStopSource : FsmStateAction
	{
		[Tooltip("The Audio Source to start or stop.")]
		public SECTR_AudioSource source;
		[Tooltip("Starts the source when set to true, stops when set to false.")]
		public bool start = true;
		[Tooltip("Stops the Source when exiting the state.")]
		public bool stopOnExit = false;

        public override void Reset()
        {
			source = null;
			start = true;
			stopOnExit = false;
        }

		public override void OnEnter()
		{
			if(source)
			{
				if(start)
				{
					source.Play();
				}
				else
				{
					source.Stop();
				}
			}
			// The action finishes even when no source is assigned, so the state never waits on it.
			Finish();
		}

		public override void OnExit()
		{
			// This runs even when start was false, so a source stopped on entry gets Stop called a
			// second time.
			if(source && stopOnExit)
			{
				source.Stop();
			}
		}
	}
}
