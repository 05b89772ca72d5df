// Stand-in for the LORBEVEL time controllers that the game's time actions drive: a global one that
// pauses and resumes the game's time scale, and a group one that holds its group's speed in percent.
using UnityEngine;

public class LORBEVEL_TimeGlobalController : MonoBehaviour
{
	public static bool IsPaused;
	static float scaleBeforePause = 1f;

	public void PauseGlobalTime()
	{
		scaleBeforePause = Time.timeScale;
		Time.timeScale = 0f;
		IsPaused = true;
	}

	public void ResumeGlobalTime()
	{
		Time.timeScale = scaleBeforePause;
		IsPaused = false;
	}
}

public class LORBEVEL_TimeGroupController : MonoBehaviour
{
	public float ControllerSpeedPercent = 100f;

	public void PauseGroupTime() => ControllerSpeedPercent = 0f;
	public void ResumeGroupTime() => ControllerSpeedPercent = 100f;
	public void SlowDownGroupTime(float percent) => ControllerSpeedPercent = percent;
	public void SpeedUpGroupTime(float percent) => ControllerSpeedPercent = percent;
}
