/*
 * Tests the pause, resume, slow-down and speed-up PlayMaker actions against a global time
 * controller and a group controller. Each fact checks the event names a run reports and the time
 * scale or group speed it leaves. Actions are built fresh per run, but they share one controller
 * object, so state carries from one run to the next.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class TimeActionTests : SceneTest
{
	[Fact]
	public void GlobalPauseAndResumeSendTheirEventsOnlyWhenTimeChanges()
	{
		var value = new FsmGameObject { Value = new GameObject("Time") };
		value.Value.AddComponent<LORBEVEL_TimeGlobalController>();
		LORBEVEL_TimedGlobalPausePM Pause() => new LORBEVEL_TimedGlobalPausePM { TimeGlobalController = value, OnGlobalPause = new FsmEvent("OnGlobalPause") };
		LORBEVEL_TimedGlobalResumePM Resume() => new LORBEVEL_TimedGlobalResumePM { TimeGlobalController = value, OnGlobalResume = new FsmEvent("OnGlobalResume") };

		// A scale of 0.5 lets the test check that resume restores the scale in force before the
		// pause, not 1.
		Time.timeScale = 0.5f;
		// Resuming while not paused sends no event.
		Assert.Empty(Run(Resume()));
		Assert.Equal(new[] { "OnGlobalPause" }, Run(Pause()));
		// A second pause while already paused sends nothing.
		Assert.Empty(Run(Pause()));
		float time = Time.time;
		// While paused, a frame must not advance Time.time.
		Frames(1);
		Assert.Equal(time, Time.time);
		Assert.Equal(new[] { "OnGlobalResume" }, Run(Resume()));
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void GroupActionsSetTheGroupSpeedAndSendTheirEvents()
	{
		var value = new FsmGameObject { Value = new GameObject("Group") };
		var group = value.Value.AddComponent<LORBEVEL_TimeGroupController>();
		List<string> Resume() => Run(new LORBEVEL_TimedGroupResumePM { TimeGroupController = value, OnGroupResume = new FsmEvent("OnGroupResume") });
		List<string> Pause() => Run(new LORBEVEL_TimedGroupPausePM { TimeGroupController = value, OnGroupPause = new FsmEvent("OnGroupPause") });

		// The group starts at full speed, so resume has nothing to change and sends no event.
		Assert.Empty(Resume());
		Assert.Equal(new[] { "OnGroupSlowDown" }, Run(new LORBEVEL_TimedSlowDownGroupPM { TimeGroupController = value, OnGroupSlowDown = new FsmEvent("OnGroupSlowDown"), SlowDownGroupPercentage = 40 }));
		Assert.Equal(40f, group.ControllerSpeedPercent);
		// Resume brings the speed back from the slowed 40 to 100 percent.
		Assert.Equal(new[] { "OnGroupResume" }, Resume());
		Assert.Equal(100f, group.ControllerSpeedPercent);
		Assert.Equal(new[] { "OnGroupSpeedUp" }, Run(new LORBEVEL_TimedSpeedUpGroupPM { TimeGroupController = value, OnGroupSpeedUp = new FsmEvent("OnGroupSpeedUp"), SpeedUpGroupPercentage = 300 }));
		Assert.Equal(300f, group.ControllerSpeedPercent);
		Assert.Equal(new[] { "OnGroupPause" }, Pause());
		Assert.Equal(0f, group.ControllerSpeedPercent);
		// Speed is already 0, so a second pause sends no event.
		Assert.Empty(Pause());
	}
}
