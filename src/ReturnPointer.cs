/*
 * Frees and shows the mouse cursor at start and every frame.
 */
using UnityEngine;

public class ReturnPointer : MonoBehaviour {
	void Start () {
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}
	
	void Update () {
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}
}
