/*
 * Starts a 60-second timer at scene start; a crash report sets the static game-over flag.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
	public static bool isGameOver;

	void Start ()
	{
		isGameOver = false;
		GameTimer timer = GetComponent<GameTimer> ();
		timer.SetTimeDuration (60);
		timer.StartTime ();
	}

	void SetGameOverWithCrash (int crash)
	{
		isGameOver = true;
		Debug.Log ("game over, crash " + crash);
	}
}
