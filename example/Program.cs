// The start: does the host's part (Unity's frames, PlayMaker's states) for the game's scripts and actions
// in one scene, and prints what each job gives back.
// Usage: dotnet run --project example -- FOLDER IMAGE [O|I ...]
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using SECTR.PlayMaker.Actions;
using UnityEngine;

// Seconds of unscaled time that each Scene.Frame advances; Time.deltaTime is this times
// Time.timeScale, so while the time scale is 0 the frames add no game time.
const float frame = 0.1f;
// The first argument is made absolute and the second is the image path; with fewer than two
// arguments, args indexing throws before anything runs.
string folder = Path.GetFullPath(args[0]), image = args[1];
// Both paths point at FOLDER, so the file actions below read and write under it; by the file
// tests, CreateCustomFolder makes FOLDER/VapourSave/.
Application.persistentDataPath = Application.dataPath = folder;

// The tag is what GameObject.FindGameObjectWithTag matches on, and only among objects that are
// active in the hierarchy.
var player = new GameObject("Player") { tag = "Player" };
var camera = player.AddComponent<vp_FPCamera>();
var controller = player.AddComponent<vp_FPController>();
// The footstep manager sits on a child, so it is found from the player only through
// GetComponentInChildren, which follows Transform.parent links.
var feet = new GameObject("Feet");
feet.transform.parent = player.transform;
var footsteps = feet.AddComponent<vp_FootstepManager>();
var bigShake = player.AddComponent<BigShakeCamera>();
var smallShake = player.AddComponent<SmallShakeCamera>();
var intro = player.AddComponent<IntroCamera>();
var normal = player.AddComponent<NormalCamera>();
var swimming = player.AddComponent<SwimmingCamera>();
var zoom = player.AddComponent<ZoomCamera>();
var freeze = player.AddComponent<FreezeController>();
var introFreeze = player.AddComponent<IntroFreezeController>();
var spawn = player.AddComponent<EnemySpawn>();
var spawnSound = player.AddComponent<AudioSource>();
spawnSound.clip = new AudioClip();
// Anything under this inactive parent is not active in the hierarchy, so frames never update the
// enemy template and FindObjectsOfType never counts it; Instantiate gives clones no parent, so the
// clones are live.
var prefabs = new GameObject("Prefabs");
prefabs.SetActive(false);
var enemy = new GameObject("Enemy");
enemy.transform.parent = prefabs.transform;
var movement = enemy.AddComponent<EnemyMovement>();
(movement.movementSpeed, movement.distanceToCapture, movement.distanceToEscape) = (3f, 1f, 20f);
(spawn.enemies, spawn.minRespawnTime, spawn.maxRespawnTime) = (new List<Transform> { enemy.transform }, 0.5f, 1f);
var removePointer = player.AddComponent<RemovePointer>();
player.AddComponent<tt_VolumeTest>().m_Parent = player;
var globalTime = new GameObject("Global time");
globalTime.AddComponent<LORBEVEL_TimeGlobalController>();
var groupTime = new GameObject("Group time");
var group = groupTime.AddComponent<LORBEVEL_TimeGroupController>();
// SECTR_AudioSystem.System finds this audio system with FindObjectOfType, so the SECTR actions'
// static calls reach it only while World stays active; the bus is a plain object, not a component.
var world = new GameObject("World");
var audio = world.AddComponent<SECTR_AudioSystem>();
var cullingCamera = world.AddComponent<SECTR_CullingCamera>();
var sector = world.AddComponent<SECTR_Sector>();
var chunk = world.AddComponent<SECTR_Chunk>();
var door = world.AddComponent<SECTR_Door>();
var portal = world.AddComponent<SECTR_Portal>();
var source = world.AddComponent<SECTR_AudioSource>();
var bus = new SECTR_AudioBus();

// This first frame runs Awake and Start on every behaviour made so far, before the Set calls below
// use them; the camera test does the same.
Scene.Frame(frame);
(bigShake.BigShakeCamEnabled, smallShake.SmallShakeCamEnabled, intro.IntroCamEnabled) = (true, true, true);
(normal.NormalCamEnabled, swimming.NormalCamEnabled, zoom.CamZoomEnabled) = (true, true, true);
bigShake.SetBigShakeCam();
smallShake.SetSmallShakeCam();
intro.SetIntroCam();
normal.SetNormalCam();
swimming.SetNormalCam();
zoom.SetZoom();
// Clearing the flag and calling again turns Intro back off, so the printed states are the other
// five, sorted because the HashSet gives no order.
intro.IntroCamEnabled = false;
intro.SetIntroCam();
System.Console.WriteLine($"1 camera states on: {string.Join(", ", camera.States.OrderBy(s => s))}");
freeze.FreezeEnabled = introFreeze.IntroFreezeEnabled = true;
freeze.SetFreeze();
introFreeze.SetIntroFreeze();
System.Console.WriteLine($"2 controller states on: {string.Join(", ", controller.States.OrderBy(s => s))}");

// Fifteen frames are 1.5 s. By the spawn test, a spawned enemy starts 10 units behind the player
// and then closes in at movementSpeed, so the printed distance is under 10.
for (int i = 0; i < 15; i++)
	Scene.Frame(frame);
var enemies = Object.FindObjectsOfType(typeof(EnemyMovement)).Cast<EnemyMovement>().ToList();
System.Console.WriteLine($"3 enemies spawned: {enemies.Count}, distance to player: {string.Join(", ", enemies.Select(e => Vector3.Distance(e.transform.position, player.transform.position).ToString("0.00")))}, sound played: {spawnSound.isPlaying}");
// Fifty units away is past distanceToEscape 20. The three frames below cover the 0.2 s that the
// escape test shows an escaped enemy lasting.
player.transform.position = new Vector3(0, 0, 50);
for (int i = 0; i < 3; i++)
	Scene.Frame(frame);
System.Console.WriteLine($"3 player ran off: enemies left {Object.FindObjectsOfType(typeof(EnemyMovement)).Length}, spawner asks for one more: {spawn.spawnEnemy}");

System.Console.WriteLine($"4 RemovePointer: cursor {Cursor.lockState}, visible {Cursor.visible}");
// Destroy only queues the component, so in the next frame RemovePointer still updates.
// ReturnPointer was added later, so its Update runs after RemovePointer's and wins. RemovePointer
// is removed at the end of that frame.
Object.Destroy(removePointer);
player.AddComponent<ReturnPointer>();
Scene.Frame(frame);
System.Console.WriteLine($"4 ReturnPointer: cursor {Cursor.lockState}, visible {Cursor.visible}");

footsteps.my_Volume = 0.5f;
foreach (string key in args.Skip(2))
	Scene.Frame(frame, key.ToUpperInvariant() == "O" ? KeyCode.O : KeyCode.I);
System.Console.WriteLine($"5 footstep volume: {footsteps.my_Volume:0.0}");

var appPath = new FsmString();
Run(new GetPersistentDataPath { AppPath = appPath });
System.Console.WriteLine($"6 persistent data path: {appPath.Value}");
var folderHolder = new FsmString();
// The path it hands back ends in a slash, so the file name below is simply appended.
Run(new CreateCustomFolder { FolderHolder = folderHolder });
System.Console.WriteLine($"7 folder made: {folderHolder.Value} exists {Directory.Exists(folderHolder.Value)}");
string file = folderHolder.Value + "save.txt";
File.WriteAllText(file, "save");
// Run gives the names of the events sent, "Exists" here, or "no event".
System.Console.WriteLine($"8 {file}: {Run(new FileExistsTest { FilePath = new FsmString { Value = file }, Exists = new FsmEvent("Exists"), DoesntExist = new FsmEvent("DoesntExist") })}");
Run(new DeleteFile { PathOfFile = new FsmString { Value = file } });
System.Console.WriteLine($"9 deleted: {!File.Exists(file)}");
var holder = new FsmTexture();
// The texture takes the decoded image's size; an image that fails to decode leaves the texture at
// its starting size.
Run(new LoadTextureFromFile { ScreenshotPathLoad = new FsmString { Value = image }, ScreenshotHolder = holder });
System.Console.WriteLine($"10 texture: {holder.Value.width}x{holder.Value.height}");

var globalValue = new FsmGameObject { Value = globalTime };
// In the stub controller, a pause sets Time.timeScale to 0, so later Run frames add no time until
// the resume restores the earlier scale.
string paused = Run(new LORBEVEL_TimedGlobalPausePM { TimeGlobalController = globalValue, OnGlobalPause = new FsmEvent("OnGlobalPause") });
System.Console.WriteLine($"11 global pause: {paused}, time scale {Time.timeScale}");
string resumed = Run(new LORBEVEL_TimedGlobalResumePM { TimeGlobalController = globalValue, OnGlobalResume = new FsmEvent("OnGlobalResume") });
System.Console.WriteLine($"11 global resume: {resumed}, time scale {Time.timeScale}");
var groupValue = new FsmGameObject { Value = groupTime };
// The group speeds printed are whatever the stub controller keeps: 50, 200, 0 and back to 100.
System.Console.WriteLine($"12 group slow down: {Run(new LORBEVEL_TimedSlowDownGroupPM { TimeGroupController = groupValue, OnGroupSlowDown = new FsmEvent("OnGroupSlowDown"), SlowDownGroupPercentage = 50 })}, speed {group.ControllerSpeedPercent}%");
System.Console.WriteLine($"12 group speed up: {Run(new LORBEVEL_TimedSpeedUpGroupPM { TimeGroupController = groupValue, OnGroupSpeedUp = new FsmEvent("OnGroupSpeedUp"), SpeedUpGroupPercentage = 200 })}, speed {group.ControllerSpeedPercent}%");
System.Console.WriteLine($"12 group pause: {Run(new LORBEVEL_TimedGroupPausePM { TimeGroupController = groupValue, OnGroupPause = new FsmEvent("OnGroupPause") })}, speed {group.ControllerSpeedPercent}%");
System.Console.WriteLine($"12 group resume: {Run(new LORBEVEL_TimedGroupResumePM { TimeGroupController = groupValue, OnGroupResume = new FsmEvent("OnGroupResume") })}, speed {group.ControllerSpeedPercent}%");

var ambience = new SECTR_AudioAmbience();
Run(new AddAmbience { ambience = ambience, removeOnExit = false });
// CurrentAmbience is the last ambience pushed, else the default.
System.Console.WriteLine($"13 ambience pushed and heard: {audio.CurrentAmbience == ambience}");
Run(new ChangeAudioBus { bus = bus, volume = 0.5f, pitch = 1.5f, mute = ChangeAudioBus.MuteState.Mute });
System.Console.WriteLine($"14 bus: volume {bus.UserVolume}, pitch {bus.UserPitch}, muted {bus.Muted}");
Run(new EnableCulling { enabled = false });
System.Console.WriteLine($"15 culling camera enabled: {cullingCamera.enabled}");
// The chunk shares the sector's object, and it counts as loaded while it holds at least one
// reference.
Run(new LoadSector { sector = sector, unloadOnExit = false });
System.Console.WriteLine($"16 chunk loaded: {chunk.IsLoaded()}");
Run(new OpenDoor { door = door });
System.Console.WriteLine($"17 door fully open: {door.IsFullyOpen()}");
// The stub cue instance stays true until Time.time passes the start plus 0.5 s, so Run keeps
// framing until the action finishes; the printed time shows how far that went.
var cue = new SECTR_AudioCue { Length = 0.5f };
var playCue = new PlayAudioCue { cue = cue };
Run(playCue);
System.Console.WriteLine($"18 cue finished playing: {playCue.Finished} at {Time.time:0.0} s");
// Music plays looped, so its instance has no end time and stays true unless stopped.
Run(new PlayMusic { cue = cue });
System.Console.WriteLine($"19 music playing: {(bool)audio.Music}");
Run(new SetPortalFlags { Portal = portal, Flags = SECTR_Portal.PortalFlags.Closed | SECTR_Portal.PortalFlags.Locked });
System.Console.WriteLine($"20 portal flags: {portal.Flags}");
Run(new StartStopSource { source = source });
System.Console.WriteLine($"21 source playing: {source.IsPlaying}");

// Runs one action as a state does: enters it, updates it each frame until it finishes, then exits; gives the events sent.
static string Run(FsmStateAction action)
{
	// A fresh Fsm for each run means Events holds only this action's events.
	action.Fsm = new Fsm();
	action.OnEnter();
	// The cap of 100 frames ends an action that never finishes after 10 s of unscaled time. Every
	// frame also advances the shared Time, so later prints see the sum.
	for (int i = 0; i < 100 && !action.Finished; i++)
	{
		Scene.Frame(frame);
		action.OnUpdate();
	}
	action.OnExit();
	// An action that sent nothing prints as "no event".
	return string.Join(", ", action.Fsm.Events.Select(e => e.Name).DefaultIfEmpty("no event"));
}
