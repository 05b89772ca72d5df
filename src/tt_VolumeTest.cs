using UnityEngine;

public class tt_VolumeTest : MonoBehaviour {
	
	private vp_FootstepManager m_Footstep;
	public GameObject m_Parent;
	
	// Use this for initialization
	void Awake ()
	{	
		m_Footstep = m_Parent.GetComponentInChildren<vp_FootstepManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.O))
		{
			Debug.Log(m_Footstep.my_Volume);
			// Checked before adding, so 0.95 becomes 1.05.
			if(m_Footstep.my_Volume < 1.0f)
			{
				m_Footstep.my_Volume += 0.1f;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.I))
		{
			Debug.Log(m_Footstep.my_Volume);
			if(m_Footstep.my_Volume > 0.1f)
			{
				m_Footstep.my_Volume -= 0.1f;
			}
		}
	}
}
