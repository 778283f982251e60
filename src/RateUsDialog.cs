/*
 * An immediate-mode rate-us prompt: Show and Hide only toggle isShown, and OnGUI, which its owner
 * must call each frame because this is no MonoBehaviour, draws the box and raises Sure or Later on
 * a click.
 */
using UnityEngine;

public class RateUsDialog
{
	public delegate void OnClickEvent ();

	public event OnClickEvent RateUs_Button_Later_OnClick;
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public bool isShown;

	public void Show ()
	{
		isShown = true;
	}

	public void Hide ()
	{
		isShown = false;
	}

	public void OnGUI ()
	{
		if (!isShown) {
			return;
		}
		// On the 1280x720 design screen the box spans x 390 to 890 and y 210 to 510, so it is
		// centred at 640, 360.
		GUI.Box (new Rect (Utils.getX (390), Utils.getY (210), Utils.getX (500), Utils.getY (300)), "Enjoying the game? Please rate us!");
		if (GUI.Button (new Rect (Utils.getX (440), Utils.getY (330), Utils.getX (180), Utils.getY (60)), "Sure") && RateUs_Button_Sure_OnClick != null) {
			RateUs_Button_Sure_OnClick ();
		}
		if (GUI.Button (new Rect (Utils.getX (660), Utils.getY (330), Utils.getX (180), Utils.getY (60)), "Later") && RateUs_Button_Later_OnClick != null) {
			RateUs_Button_Later_OnClick ();
		}
	}
}
