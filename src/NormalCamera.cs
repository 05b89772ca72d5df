/*
 * Turns the "Normal" state of the scene's vp_FPCamera on or off from NormalCamEnabled whenever
 * SetNormalCam is called.
 */
using UnityEngine;

public class NormalCamera : MonoBehaviour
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
		m_Camera.SetState("Normal", NormalCamEnabled, false, false);
	}
}
