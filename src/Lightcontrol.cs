using UnityEngine;

public class Lightcontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts dark and fades in from here.
		transform.light.intensity=0f;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.light.intensity<0.9f)
		{
			// The step is per frame, not per second, so reaching 0.9 takes 900 frames whatever the
			// frame rate.
			transform.light.intensity+=0.001f;
		}
	
	}
}
