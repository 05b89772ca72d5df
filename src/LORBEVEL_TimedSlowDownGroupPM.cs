/*
 * PlayMaker state action that slows one time group by handing the configured percentage to its
 * LORBEVEL_TimeGroupController. The group's current speed is not checked, so each entry reapplies
 * the value and sends OnGroupSlowDown.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Slow down time for the attached LORBEVEL_TimeControlGroup.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Slows down time for the attached time control group by the given percentage.")]
public class LORBEVEL_TimedSlowDownGroupPM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGroupController))]
	[Tooltip("Select your group time controller (LORBEVEL_TimeGroupController).")]
	public FsmGameObject TimeGroupController;

	[Tooltip("Event to send when we have actually slowed down time for the group.")]
	public FsmEvent OnGroupSlowDown;
	
	/// <summary>
	/// The slider bounds only the editor input; OnEnter passes the stored value to
	/// SlowDownGroupTime without clamping it.
	/// </summary>
	[HasFloatSlider(1, 99)]
	[Tooltip("Select your group slow down percentage (between 1 and 99).")]
	public FsmFloat SlowDownGroupPercentage = 100;
	
	public override void Reset()
	{
		TimeGroupController = null;
		OnGroupSlowDown = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGroupController = TimeGroupController.Value;
		
		LORBEVEL_TimeGroupController timeController = timeGroupController.GetComponent<LORBEVEL_TimeGroupController>();
		// Only a missing controller component skips the call and the event.
		if (timeController != null)
		{
			timeController.SlowDownGroupTime(SlowDownGroupPercentage.Value);
			Fsm.Event(OnGroupSlowDown);
		}
		
		Finish();
	}
}
