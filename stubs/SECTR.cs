// Stand-in for SECTR, the audio, streaming and visibility kit that the game's SECTR actions drive:
// its audio system with ambiences, cues and music, audio buses and sources, culling cameras,
// sectors with their streamed chunks, doors and portals.
using System.Collections.Generic;
using UnityEngine;

public class SECTR_AudioSystem : MonoBehaviour
{
	public SECTR_AudioAmbience DefaultAmbience;
	public SECTR_AudioCueInstance Music;
	readonly List<SECTR_AudioAmbience> ambiences = new List<SECTR_AudioAmbience>();

	/// <summary>The live audio system in the scene, or null.</summary>
	public static SECTR_AudioSystem System => (SECTR_AudioSystem)FindObjectOfType(typeof(SECTR_AudioSystem));

	/// <summary>The ambience heard: the top of the stack, else the default.</summary>
	public SECTR_AudioAmbience CurrentAmbience => ambiences.Count > 0 ? ambiences[ambiences.Count - 1] : DefaultAmbience;

	public static void PushAmbience(SECTR_AudioAmbience ambience) => System?.ambiences.Add(ambience);

	public static void RemoveAmbience(SECTR_AudioAmbience ambience) => System?.ambiences.Remove(ambience);

	public static SECTR_AudioCueInstance Play(SECTR_AudioCue cue, Transform parent, Vector3 position, bool loop) =>
		System && cue ? new SECTR_AudioCueInstance(loop ? float.PositiveInfinity : Time.time + cue.Length) : null;

	public static void PlayMusic(SECTR_AudioCue cue)
	{
		StopMusic();
		if (System)
			System.Music = Play(cue, null, Vector3.zero, true);
	}

	public static void StopMusic()
	{
		if (System && System.Music)
			System.Music.Stop();
	}
}

public class SECTR_AudioAmbience { }

public class SECTR_AudioCue : Object
{
	/// <summary>The length of the cue's sound in seconds.</summary>
	public float Length;
}

/// <summary>A playing cue: true while it plays.</summary>
public class SECTR_AudioCueInstance
{
	readonly float endTime;
	bool stopped;

	public SECTR_AudioCueInstance(float endTime) { this.endTime = endTime; }

	public static implicit operator bool(SECTR_AudioCueInstance instance) => instance != null && !instance.stopped && Time.time < instance.endTime;

	public void Stop() => stopped = true;
}

public class SECTR_AudioBus : Object
{
	public float UserVolume = 1f;
	public float UserPitch = 1f;
	public bool Muted;
}

public class SECTR_AudioSource : MonoBehaviour
{
	public bool IsPlaying { get; private set; }
	public void Play() => IsPlaying = true;
	public void Stop() => IsPlaying = false;
}

public class SECTR_CullingCamera : MonoBehaviour { }

public class SECTR_Sector : MonoBehaviour { }

/// <summary>The streamed part of a sector: loaded while a reference is held.</summary>
public class SECTR_Chunk : MonoBehaviour
{
	int references;

	public void AddReference() => references++;

	public void RemoveReference()
	{
		if (references > 0)
			references--;
	}

	public bool IsLoaded() => references > 0;
	public bool IsUnloaded() => references == 0;
}

public class SECTR_Door : MonoBehaviour
{
	bool open;

	public void OpenDoor() => open = true;
	public void CloseDoor() => open = false;
	public bool IsFullyOpen() => open;
	public bool IsClosed() => !open;
}

public class SECTR_Portal : MonoBehaviour
{
	[System.Flags]
	public enum PortalFlags { Closed = 1, Locked = 2 }

	public PortalFlags Flags;
}
