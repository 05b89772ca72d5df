/*
 * Locks and hides the mouse cursor at start and every frame.
 */
using UnityEngine;

public class RemovePointer : MonoBehaviour {
	void Start () {
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}
	
	void Update () {
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}
}
