/*
 * PlayMaker state action that pauses one time group through the LORBEVEL_TimeGroupController on
 * the chosen GameObject. Unlike the global actions, it judges the paused state from the
 * controller's own speed percentage rather than a shared static flag.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Pause time for the attached LORBEVEL_TimeControlGroup.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Pause time for the attached time control group.")]
public class LORBEVEL_TimedGroupPausePM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGroupController))]
	[Tooltip("Select your group time controller (LORBEVEL_TimeGroupController).")]
	public FsmGameObject TimeGroupController;

	[Tooltip("Event to send when we have actually paused the group.")]
	public FsmEvent OnGroupPause;
	
	public override void Reset()
	{
		TimeGroupController = null;
		OnGroupPause = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGroupController = TimeGroupController.Value;
		
		LORBEVEL_TimeGroupController timeController = timeGroupController.GetComponent<LORBEVEL_TimeGroupController>();
		// A speed percent of exactly 0 is taken as already paused, so the call and OnGroupPause
		// are skipped; any other value, slowed or sped up, gets paused.
		if (timeController != null && timeController.ControllerSpeedPercent != 0)
		{
			timeController.PauseGroupTime();
			Fsm.Event(OnGroupPause);
		}
		
		Finish();
	}
}
