/*
 * Applies FreezeEnabled to the "Freeze" state of the scene's vp_FPController; SetFreeze relies on
 * Start having looked up the controller first.
 */
using UnityEngine;

public class FreezeController : MonoBehaviour
{
	protected vp_FPController m_Controller = null;

	public bool FreezeEnabled = false;

	void Start()
	{
		m_Controller = (vp_FPController)FindObjectOfType(typeof(vp_FPController));
	}
	
	void Update ()
	{

	}

	public void SetFreeze()
	{
		m_Controller.SetState("Freeze", FreezeEnabled, false, false);
	}
}
