/*
 * Sets the scene camera's "Intro" state from IntroCamEnabled; the camera is looked up once in
 * Start, ahead of any SetIntroCam call.
 */
using UnityEngine;

public class IntroCamera : MonoBehaviour
{
	protected vp_FPCamera m_Camera = null;

	public bool IntroCamEnabled = false;

	void Start()
	{
		m_Camera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
	}
	
	void Update ()
	{

	}

	public void SetIntroCam()
	{
		m_Camera.SetState("Intro", IntroCamEnabled, false, false);
	}
}
