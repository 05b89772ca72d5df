// Stand-in for UFPS, the first-person player kit: its camera, controller and footstep components,
// with the named states the game's scripts turn on and off.
using System.Collections.Generic;
using UnityEngine;

public class vp_Component : MonoBehaviour
{
	/// <summary>The names of the states now on.</summary>
	public readonly HashSet<string> States = new HashSet<string>();

	public void SetState(string state, bool enabled, bool recursive, bool includeDisabled)
	{
		if (enabled)
			States.Add(state);
		else
			States.Remove(state);
	}
}

public class vp_FPCamera : vp_Component { }

public class vp_FPController : vp_Component { }

public class vp_FootstepManager : MonoBehaviour
{
	public float my_Volume = 1f;
}
