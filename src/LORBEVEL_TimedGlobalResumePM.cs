/*
 * PlayMaker state action, the counterpart of the global pause action, that resumes all game time
 * through the LORBEVEL_TimeGlobalController on the chosen GameObject and finishes within OnEnter.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Globally resume game time.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Globally resumes your game after a pause.")]
public class LORBEVEL_TimedGlobalResumePM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGlobalController))]
	[Tooltip("Select your global time controller (LORBEVEL_TimeGlobalController).")]
	public FsmGameObject TimeGlobalController;

	[Tooltip("Event to send when we have actually globally resumed after a pause.")]
	public FsmEvent OnGlobalResume;
	
	public override void Reset()
	{
		TimeGlobalController = null;
		OnGlobalResume = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGlobalController = TimeGlobalController.Value;
		
		LORBEVEL_TimeGlobalController timeController = timeGlobalController.GetComponent<LORBEVEL_TimeGlobalController>();
		// Resuming happens only while the static IsPaused flag is set, so entering this state
		// while time is running sends no OnGlobalResume.
		if (timeController != null && LORBEVEL_TimeGlobalController.IsPaused)
		{
			timeController.ResumeGlobalTime();
			Fsm.Event(OnGlobalResume);
		}
		
		// Finish runs whether or not anything was resumed, so the state moves on through its own
		// transitions.
		Finish(); 
	}
}
