/*
 * Turns the camera's "Swimming" state on or off from NormalCamEnabled whenever SetNormalCam is
 * called after Start has run.
 */
using UnityEngine;

public class SwimmingCamera : MonoBehaviour
{
	protected vp_FPCamera m_Camera = null;

	public bool NormalCamEnabled = false;

	void Start()
	{
		m_Camera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
	}
	
	void Update ()
	{

	}

	public void SetNormalCam()
	{
		m_Camera.SetState("Swimming", NormalCamEnabled, false, false);
	}
}
