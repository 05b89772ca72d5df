/*
 * PlayMaker state action that pauses all game time through the LORBEVEL_TimeGlobalController found
 * on the chosen GameObject, then finishes within the same OnEnter call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Globally pause all time.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Globally pauses your game.")]
public class LORBEVEL_TimedGlobalPausePM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGlobalController))]
	[Tooltip("Select your global time controller (LORBEVEL_TimeGlobalController).")]
	public FsmGameObject TimeGlobalController;

	[Tooltip("Event to send when we have actually globally paused.")]
	public FsmEvent OnGlobalPause;
	
	public override void Reset()
	{
		TimeGlobalController = null;
		OnGlobalPause = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGlobalController = TimeGlobalController.Value;
		
		LORBEVEL_TimeGlobalController timeController = timeGlobalController.GetComponent<LORBEVEL_TimeGlobalController>();
		// The pause flag is static, so any earlier global pause skips both the pause call and
		// OnGlobalPause.
		if (timeController != null && !LORBEVEL_TimeGlobalController.IsPaused)
		{
			timeController.PauseGlobalTime();
			Fsm.Event(OnGlobalPause);
		}
		
		// Finish runs on every path, so the state never waits here even when nothing was paused.
		Finish();
	}
}
