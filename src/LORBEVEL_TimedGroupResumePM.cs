/*
 * PlayMaker state action that returns one time group to normal speed through its
 * LORBEVEL_TimeGroupController. It sends OnGroupResume only when the group was not already at
 * normal speed.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Resume time for the attached LORBEVEL_TimeControlGroup.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Resume time back to normal for the attached time control group.")]
public class LORBEVEL_TimedGroupResumePM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGroupController))]
	[Tooltip("Select your group time controller (LORBEVEL_TimeGroupController).")]
	public FsmGameObject TimeGroupController;

	[Tooltip("Event to send when we have actually resumed time for the group after a pause.")]
	public FsmEvent OnGroupResume;
	
	public override void Reset()
	{
		TimeGroupController = null;
		OnGroupResume = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGroupController = TimeGroupController.Value;
		
		LORBEVEL_TimeGroupController timeController = timeGroupController.GetComponent<LORBEVEL_TimeGroupController>();
		// Any speed other than exactly 100 percent counts as needing a resume, so a slowed or
		// sped-up group is reset too, not only a paused one; for example 50 or 200 both pass,
		// while 100 is skipped.
		if (timeController != null && timeController.ControllerSpeedPercent != 100)
		{
			timeController.ResumeGroupTime();
			Fsm.Event(OnGroupResume);
		}
		
		Finish();
	}
}
