/*
 * Exercises the SECTR PlayMaker actions against components added to a shared scene object, driving
 * each action through the base class helpers Enter, Update, Run and Frames. OnExit is called
 * directly wherever a test needs to control when exit happens. Each fact checks the state the
 * action leaves on its component while active and after exit, including which changes are undone.
 */
using SECTR.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class SectrActionTests : SceneTest
{
	/// <summary>
	/// Shared host for the components each fact adds; facts needing a second component of the same
	/// type create another GameObject.
	/// </summary>
	readonly GameObject world = new GameObject("World");

	[Fact]
	public void AddAmbienceMakesItHeardUntilExit()
	{
		var audio = world.AddComponent<SECTR_AudioSystem>();
		var baseline = new SECTR_AudioAmbience();
		// The first action registers the baseline as the default ambience, so removing the pushed
		// one falls back to it rather than to nothing.
		var setDefault = new AddAmbience { setDefaultAmbience = true, ambience = baseline };
		Enter(setDefault);
		var pushed = new AddAmbience();
		Enter(pushed);
		Assert.Same(pushed.ambience, audio.CurrentAmbience);
		// Exits run in reverse order of entry: removing the pushed ambience reveals the baseline,
		// and only removing the default leaves no current ambience.
		pushed.OnExit();
		Assert.Same(baseline, audio.CurrentAmbience);
		setDefault.OnExit();
		Assert.Null(audio.CurrentAmbience);
	}

	[Fact]
	public void ChangeAudioBusSetsTheBusAndRevertsOnlyWhatItChanged()
	{
		var bus = new SECTR_AudioBus();
		Run(new ChangeAudioBus { bus = bus, volume = 0.5f, pitch = 2f, mute = ChangeAudioBus.MuteState.Mute });
		Assert.Equal((0.5f, 2f, true), (bus.UserVolume, bus.UserPitch, bus.Muted));

		// With revertOnExit the new values are undone after the run, so the bus shows the 0.5, 2
		// and muted state set by the first action again.
		var reverting = new ChangeAudioBus { bus = bus, volume = 0.2f, pitch = 0.8f, mute = ChangeAudioBus.MuteState.Unmute, revertOnExit = true };
		Run(reverting);
		Assert.Equal((0.5f, 2f, true), (bus.UserVolume, bus.UserPitch, bus.Muted));

		// No mute state is given here, so on exit the action must leave the mute flag alone; the
		// manual unmute in between proves that change survives.
		var keepsMute = new ChangeAudioBus { bus = bus, revertOnExit = true };
		Enter(keepsMute);
		bus.Muted = false;
		keepsMute.OnExit();
		Assert.False(bus.Muted);
	}

	[Fact]
	public void EnableCullingSetsEveryCullingCamera()
	{
		var first = world.AddComponent<SECTR_CullingCamera>();
		// A camera on its own object shows the action reaches every culling camera, not only the
		// one on the shared object.
		var second = new GameObject("Camera").AddComponent<SECTR_CullingCamera>();
		Run(new EnableCulling { enabled = false });
		Assert.False(first.enabled || second.enabled);
		// A default-constructed action re-enables both cameras.
		Run(new EnableCulling());
		Assert.True(first.enabled && second.enabled);
	}

	[Fact]
	public void LoadSectorHoldsTheChunkUntilExitAndUnloadWaitsForTheLastReference()
	{
		var sector = world.AddComponent<SECTR_Sector>();
		var chunk = world.AddComponent<SECTR_Chunk>();
		var load = new LoadSector { sector = sector };
		Enter(load);
		Update(load, 5);
		Assert.True(load.Finished);
		Assert.True(chunk.IsLoaded());

		// This loader keeps its reference after exit, so exiting the first loader must not unload
		// the chunk.
		var holder = new LoadSector { sector = sector, unloadOnExit = false };
		Run(holder);
		load.OnExit();
		Assert.True(chunk.IsLoaded());
		// With load false the action unloads, and it reports finished once the chunk is unloaded.
		var unload = new LoadSector { sector = sector, load = false };
		Enter(unload);
		Update(unload, 5);
		Assert.True(unload.Finished);
		Assert.True(chunk.IsUnloaded());
	}

	[Fact]
	public void OpenDoorOpensAndClosesTheDoor()
	{
		var door = world.AddComponent<SECTR_Door>();
		var open = new OpenDoor { door = door };
		Run(open);
		Assert.True(open.Finished && door.IsFullyOpen());
		var close = new OpenDoor { door = door, openDoor = false };
		Run(close);
		Assert.True(close.Finished && door.IsClosed());
	}

	[Fact]
	public void PlayAudioCueFinishesWhenTheSoundEnds()
	{
		world.AddComponent<SECTR_AudioSystem>();
		// A length of 0.55 is expected to keep the cue playing through five updates and to end it
		// within a sixth.
		var play = new PlayAudioCue { cue = new SECTR_AudioCue { Length = 0.55f } };
		Enter(play);
		Update(play, 5);
		Assert.False(play.Finished);
		Update(play, 1);
		Assert.True(play.Finished);

		var looping = new PlayAudioCue { cue = new SECTR_AudioCue { Length = 0.1f }, loop = true, stopOnExit = true };
		Enter(looping);
		Update(looping, 20);
		Assert.False(looping.Finished);
		// With stopOnExit the looping cue stops on exit, and the next update marks the action
		// finished.
		looping.OnExit();
		looping.OnUpdate();
		Assert.True(looping.Finished);

		// With no cue there is nothing to play, so the action finishes on its first update.
		var silent = new PlayAudioCue();
		Enter(silent);
		Update(silent, 1);
		Assert.True(silent.Finished);
	}

	[Fact]
	public void PlayMusicPlaysTheCueAsMusicUntilExit()
	{
		var audio = world.AddComponent<SECTR_AudioSystem>();
		var music = new PlayMusic { cue = new SECTR_AudioCue { Length = 0.1f }, stopOnExit = true };
		Enter(music);
		Frames(5);
		Assert.True(audio.Music);
		music.OnExit();
		Assert.False(audio.Music);
	}

	[Fact]
	public void SetPortalFlagsReplacesThePortalsFlags()
	{
		var portal = world.AddComponent<SECTR_Portal>();
		// Starting from Locked shows the action replaces the flags rather than adding Closed to
		// them.
		portal.Flags = SECTR_Portal.PortalFlags.Locked;
		Run(new SetPortalFlags { Portal = portal, Flags = SECTR_Portal.PortalFlags.Closed });
		Assert.Equal(SECTR_Portal.PortalFlags.Closed, portal.Flags);
	}

	[Fact]
	public void StartStopSourceStartsTheSourceAndStopsItOnExit()
	{
		var source = world.AddComponent<SECTR_AudioSource>();
		var start = new StartStopSource { source = source, stopOnExit = true };
		Enter(start);
		Assert.True(source.IsPlaying);
		start.OnExit();
		Assert.False(source.IsPlaying);
	}
}
