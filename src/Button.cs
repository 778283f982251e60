using UnityEngine;

public class Button : MonoBehaviour
{
	public delegate void OnTouchDown ();

	public event OnTouchDown TouchDown_Click_Event;

	void Update ()
	{
		// Buttons stay blocked while the rate-us dialog or the driving-style panel is up.
		if (!MainMenuSceneScript.disableButtons && IsTouched (gameObject) && TouchDown_Click_Event != null) {
			TouchDown_Click_Event ();
		}
	}

	// True when a mouse or touch press starts this frame over the target's own collider.
	public static bool IsTouched (GameObject target)
	{
		RaycastHit hit;
		return Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.gameObject == target;
	}
}
