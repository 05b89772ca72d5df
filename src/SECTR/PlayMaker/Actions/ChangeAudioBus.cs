/*
 * Applies user volume, pitch and optionally mute to an audio bus when the state is entered, and
 * can put them back on exit. The previous values are captured in OnEnter only when revertOnExit is
 * set, so OnExit can restore only what was recorded there. Mute is restored only when this action
 * was set to change it.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that changes the settings on a SECTR AudioBus.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Changes the settings on an AudioBus.")]
	public class ChangeAudioBus : FsmStateAction
	{
		[Tooltip("The Audio Bus to modify.")]
		public SECTR_AudioBus bus;
		[Tooltip("The new user volume of the Bus.")]
		public float volume = 1f;
		[Tooltip("The new user pitch of the Bus.")]
		public float pitch = 1f;
		[Tooltip("Mute or unmutes the bus.")]
		public MuteState mute = MuteState.NoChange;
		[Tooltip("Restores the previous Bus state on exit.")]
		public bool revertOnExit = false;

		/// <summary>
		/// Snapshot of the bus taken before OnEnter changes it. It is meaningful only if
		/// revertOnExit was true at entry.
		/// </summary>
		private float prevVolume = 1f;
		private float prevPitch = 1f;
		private bool prevMute = false;

		public override void Reset()
		{
			bus = null;
			volume = 1f;
			pitch = 1f;
			mute = MuteState.NoChange;
			revertOnExit = false;
		}

		public override void OnEnter()
		{
			if(bus)
			{
				if(revertOnExit)
				{
					prevVolume = bus.UserVolume;
					prevPitch = bus.UserPitch;
					prevMute = bus.Muted;
				}
				// Volume and pitch are always overwritten, unlike mute, which has a NoChange
				// option.
				bus.UserVolume = volume;
				bus.UserPitch = pitch;
				if(mute != MuteState.NoChange)
				{
					// Mute sets the flag true and Unmute sets it false. NoChange skips this block
					// and leaves the flag as it was.
					bus.Muted = (mute == MuteState.Mute);
				}
			}
			Finish();
		}

		public override void OnExit()
		{
			if(bus && revertOnExit)
			{
				bus.UserVolume = prevVolume;
				bus.UserPitch = prevPitch;
				if(mute != MuteState.NoChange)
				{
					bus.Muted = prevMute;
				}
			}
		}

		public enum MuteState
		{
			NoChange = 0,
			Mute,
			Unmute,
		}
    }
}
