/*
 * Like Button, but hands its object to handlers and fires even while disableButtons blocks Button.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
	public delegate void OnTouchDown (GameObject sender);

	public event OnTouchDown TouchDown_Click_Event;

	void Update ()
	{
		if (Button.IsTouched (gameObject) && TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}
}
