using UnityEngine;

public class Utils
{
	// The game is laid out on a 1280x720 design screen: these turn a design coordinate into one of
	// the real screen.
	public static float getX (float x)
	{
		return x * Screen.width / 1280f;
	}

	public static float getY (float y)
	{
		return y * Screen.height / 720f;
	}
}
