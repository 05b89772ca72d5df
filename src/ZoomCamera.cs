/*
 * SetZoom applies CamZoomEnabled to the "Reload" state of the vp_FPCamera that Start looked up in
 * the scene.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour
{
	protected vp_FPCamera m_Camera = null;

	public bool CamZoomEnabled = false;

	void Start()
	{
		m_Camera = (vp_FPCamera)FindObjectOfType(typeof(vp_FPCamera));
	}
	
	void Update ()
	{

	}

	public void SetZoom()
	{
		m_Camera.SetState("Reload", CamZoomEnabled, false, false);
	}
}
