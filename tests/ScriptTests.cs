/*
 * Checks the game's scripts in the stub scene. Each test builds the objects it needs, runs frames
 * so Awake and Start have run, then sets fields or presses keys and checks a visible outcome:
 * state names on the camera or controller, enemy positions and lifetimes, the cursor, or the
 * footstep volume.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
	[Fact]
	public void CameraScriptsTurnTheirStatesOnTheSceneCamera()
	{
		var player = new GameObject("Player");
		var camera = player.AddComponent<vp_FPCamera>();
		var bigShake = player.AddComponent<BigShakeCamera>();
		var smallShake = player.AddComponent<SmallShakeCamera>();
		var intro = player.AddComponent<IntroCamera>();
		var normal = player.AddComponent<NormalCamera>();
		var swimming = player.AddComponent<SwimmingCamera>();
		var zoom = player.AddComponent<ZoomCamera>();
		// One frame first, so Awake and Start have run before the flags are set and the Set
		// methods are called.
		Frames(1);
		(bigShake.BigShakeCamEnabled, smallShake.SmallShakeCamEnabled, intro.IntroCamEnabled) = (true, true, true);
		(normal.NormalCamEnabled, swimming.NormalCamEnabled, zoom.CamZoomEnabled) = (true, true, true);
		bigShake.SetBigShakeCam();
		smallShake.SetSmallShakeCam();
		intro.SetIntroCam();
		normal.SetNormalCam();
		swimming.SetNormalCam();
		zoom.SetZoom();
		// These are the state names each script turns on; SwimmingCamera gives "Swimming" and
		// ZoomCamera gives "Reload".
		Assert.Equal(new[] { "BigShake", "SmallShake", "Intro", "Normal", "Swimming", "Reload" }, camera.States);
		bigShake.BigShakeCamEnabled = false;
		bigShake.SetBigShakeCam();
		Assert.DoesNotContain("BigShake", camera.States);
	}

	[Fact]
	public void FreezeScriptsTurnTheirStatesOnTheSceneController()
	{
		var player = new GameObject("Player");
		var controller = player.AddComponent<vp_FPController>();
		var freeze = player.AddComponent<FreezeController>();
		var introFreeze = player.AddComponent<IntroFreezeController>();
		Frames(1);
		freeze.FreezeEnabled = introFreeze.IntroFreezeEnabled = true;
		freeze.SetFreeze();
		introFreeze.SetIntroFreeze();
		Assert.Equal(new[] { "Freeze", "IntroFreeze" }, controller.States);
	}

	[Fact]
	public void EnemySpawnSpawnsBehindThePlayerOnceItsTimeHasPassed()
	{
		var player = new GameObject("Player");
		player.transform.position = new Vector3(1, 0, 2);
		var spawn = player.AddComponent<EnemySpawn>();
		var sound = player.AddComponent<AudioSource>();
		sound.clip = new AudioClip();
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		var enemy = new GameObject("Enemy");
		enemy.transform.parent = prefabs.transform;
		enemy.AddComponent<EnemyMovement>().distanceToEscape = 100f;
		(spawn.enemies, spawn.minRespawnTime, spawn.maxRespawnTime) = (new List<Transform> { enemy.transform }, 0.45f, 0.45f);

		// Four frames bring the time to 0.4 s, still short of the 0.45 s respawn time. The fifth
		// frame reaches 0.5 s and spawns the enemy.
		Frames(4);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(EnemyMovement)));
		Assert.False(sound.isPlaying);
		Frames(1);
		var spawned = (EnemyMovement[])UnityEngine.Object.FindObjectsOfType(typeof(EnemyMovement));
		Assert.Single(spawned);
		// The player faces +z with no rotation, so the enemy appears 10 units behind it: from (1,
		// 0, 2) to (1, 0, -8).
		Assert.Equal(new Vector3(1, 0, -8), spawned[0].transform.position);
		Assert.True(sound.isPlaying);
		Assert.False(spawn.spawnEnemy);
	}

	[Fact]
	public void EnemyBehindAPlayerFacingXClosesInAlongItsLine()
	{
		var player = new GameObject("Player") { tag = "Player" };
		// The player faces +x, so the enemy at x = -10 is directly behind it. At speed 5 over ten
		// 0.1 s frames, it covers 5 units to x = -5, and z stays 0.
		player.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		var enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(-10, 0, 0);
		var movement = enemy.AddComponent<EnemyMovement>();
		(movement.movementSpeed, movement.distanceToEscape) = (5f, 100f);
		Frames(10);
		Assert.Equal(-5f, enemy.transform.position.x, 2);
		Assert.Equal(0f, enemy.transform.position.z, 2);
	}

	[Fact]
	public void EnemyPastEscapeDistanceAsksForAnotherAndIsGoneAfterAFifthOfASecond()
	{
		var player = new GameObject("Player");
		var spawn = player.AddComponent<EnemySpawn>();
		(spawn.spawnEnemy, spawn.minRespawnTime, spawn.maxRespawnTime) = (false, 100f, 100f);
		var enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(0, 0, -30);
		var movement = enemy.AddComponent<EnemyMovement>();
		(movement.player, movement.movementSpeed, movement.distanceToEscape) = (player.transform, 1f, 20f);
		// The enemy is 30 units away, past distanceToEscape 20. If its first Update at 0.1 s asks
		// for a fifth of a second, removal is due at 0.3 s: at 0.25 s it is alive, and at 0.35 s
		// it is gone.
		Scene.Frame(0.1f);
		Assert.True(spawn.spawnEnemy);
		Scene.Frame(0.15f);
		Assert.True(enemy);
		Scene.Frame(0.1f);
		Assert.False(enemy);
	}

	[Fact]
	public void PointerScriptsLockOrFreeTheCursorEveryFrame()
	{
		var locker = new GameObject("Locker");
		locker.AddComponent<RemovePointer>();
		Frames(1);
		Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
		Cursor.visible = true;
		Frames(1);
		Assert.False(Cursor.visible);

		// Deactivating the locker stops RemovePointer from updating; otherwise both scripts would
		// set the cursor every frame.
		locker.SetActive(false);
		new GameObject("Freer").AddComponent<ReturnPointer>();
		Frames(1);
		Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
		// The cursor is spoiled again to show ReturnPointer resets it on every frame, not only
		// once.
		Cursor.lockState = CursorLockMode.Locked;
		Frames(1);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
	}

	[Fact]
	public void VolumeKeysStepTheFootstepVolumeWithinItsBounds()
	{
		var player = new GameObject("Player");
		var feet = new GameObject("Feet");
		feet.transform.parent = player.transform;
		var footsteps = feet.AddComponent<vp_FootstepManager>();
		footsteps.my_Volume = 0.5f;
		player.AddComponent<tt_VolumeTest>().m_Parent = player;
		// The stub's Debug.Log writes to Console, so swapping Console.Out captures what the script
		// logs during that one frame.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Scene.Frame(FrameTime, KeyCode.O);
		Console.SetOut(console);
		Assert.Equal(0.6f, footsteps.my_Volume, 4);
		Assert.Equal("0.5", log.ToString().Trim());
		Scene.Frame(FrameTime, KeyCode.I);
		Scene.Frame(FrameTime);
		Assert.Equal(0.5f, footsteps.my_Volume, 4);

		footsteps.my_Volume = 1f;
		Scene.Frame(FrameTime, KeyCode.O);
		Assert.Equal(1f, footsteps.my_Volume);
		footsteps.my_Volume = 0.1f;
		Scene.Frame(FrameTime, KeyCode.I);
		Assert.Equal(0.1f, footsteps.my_Volume);
	}
}
