/*
 * Applies SmallShakeCamEnabled to the "SmallShake" state of the vp_FPCamera that Start finds in
 * the scene, each time SetSmallShakeCam runs.
 */
using UnityEngine;

public class SmallShakeCamera : MonoBehaviour
{
	protected vp_FPCamera m_Camera = null;

	public bool SmallShakeCamEnabled = false;

	void Start()
	{
		m_Camera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
	}
	
	void Update ()
	{

	}

	public void SetSmallShakeCam()
	{
		m_Camera.SetState("SmallShake", SmallShakeCamEnabled, false, false);
	}
}
