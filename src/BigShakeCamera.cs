/*
 * Switches the "BigShake" state of the scene's vp_FPCamera on or off from BigShakeCamEnabled
 * whenever SetBigShakeCam is called.
 */
using UnityEngine;

public class BigShakeCamera : MonoBehaviour
{
	protected vp_FPCamera m_Camera = null;

	public bool BigShakeCamEnabled = false;

	void Start()
	{
		m_Camera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
	}
	
	void Update ()
	{

	}

	public void SetBigShakeCam()
	{
		m_Camera.SetState("BigShake", BigShakeCamEnabled, false, false);
	}
}
