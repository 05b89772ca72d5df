/*
 * Switches the "IntroFreeze" state of the vp_FPController found in Start, following
 * IntroFreezeEnabled, each time SetIntroFreeze is called after that lookup.
 */
using UnityEngine;

public class IntroFreezeController : MonoBehaviour
{
	protected vp_FPController m_Controller = null;

	public bool IntroFreezeEnabled = false;

	void Start()
	{
		m_Controller = (vp_FPController)FindObjectOfType(typeof(vp_FPController));
	}
	
	void Update ()
	{

	}

	public void SetIntroFreeze()
	{
		m_Controller.SetState("IntroFreeze", IntroFreezeEnabled, false, false);
	}
}
