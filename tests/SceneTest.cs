using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// The scene, Time and the cursor are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Leaves the scene empty after each test, and runs actions as an FSM state does.</summary>
public abstract class SceneTest : IDisposable
{
	protected const float FrameTime = 0.1f;

	public void Dispose()
	{
		Scene.Clear();
		LORBEVEL_TimeGlobalController.IsPaused = false;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Scene.Frame(FrameTime);
	}

	protected static void Enter(FsmStateAction action)
	{
		action.Fsm = new Fsm();
		action.OnEnter();
	}

	/// <summary>Runs OnUpdate once a frame, at most count times, until the action finishes.</summary>
	protected static void Update(FsmStateAction action, int count)
	{
		for (int i = 0; i < count && !action.Finished; i++)
		{
			Scene.Frame(FrameTime);
			action.OnUpdate();
		}
	}

	/// <summary>Enters the action, updates it until it finishes and exits; gives the events sent.</summary>
	protected static List<string> Run(FsmStateAction action)
	{
		Enter(action);
		Update(action, 50);
		action.OnExit();
		return action.Fsm.Events.Select(e => e.Name).ToList();
	}
}
