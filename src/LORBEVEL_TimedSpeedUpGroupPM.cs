/*
 * PlayMaker state action that speeds up one time group by passing the configured percentage to its
 * LORBEVEL_TimeGroupController, then finishes in the same OnEnter call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Speed up time for the attached LORBEVEL_TimeControlGroup.
/// </summary>
[ActionCategory("LORBEVEL Time Controller")]
[Tooltip("Speeds up time for the attached time control group by the given percentage.")]
public class LORBEVEL_TimedSpeedUpGroupPM : FsmStateAction
{
	[RequiredField]
	[CheckForComponent (typeof(LORBEVEL_TimeGroupController))]
	[Tooltip("Select your group time controller (LORBEVEL_TimeGroupController).")]
	public FsmGameObject TimeGroupController;

	[Tooltip("Event to send when we have actually slowed down time for the group.")]
	public FsmEvent OnGroupSpeedUp;
	
	/// <summary>
	/// The slider offers 101 to 500, yet OnEnter hands the stored value to SpeedUpGroupTime as is,
	/// with no clamp and no comparison to 100.
	/// </summary>
	[HasFloatSlider(101, 500)]
	[Tooltip("Select your group speed up percentage (must be greater than 100).")]
	public FsmFloat SpeedUpGroupPercentage = 100;
	
	public override void Reset()
	{
		TimeGroupController = null;
		OnGroupSpeedUp = null;
	}
	
	public override void OnEnter()
	{
		GameObject timeGroupController = TimeGroupController.Value;
		
		LORBEVEL_TimeGroupController timeController = timeGroupController.GetComponent<LORBEVEL_TimeGroupController>();
		// Only a missing controller component skips the call; otherwise OnGroupSpeedUp is sent on
		// every entry, even if the group already runs at that speed.
		if (timeController != null)
		{
			timeController.SpeedUpGroupTime(SpeedUpGroupPercentage.Value);
			Fsm.Event(OnGroupSpeedUp);
		}
		
		Finish();
	}
}
