using UnityEngine;

public class Taffic : MonoBehaviour
{
	// What the last car reported: true while its way ahead is clear, false when a "Collider"
	// blocks it.
	public bool condition;

	public void notcondition (bool clear)
	{
		condition = clear;
	}
}
