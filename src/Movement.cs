/*
 * Moves a vehicle forward while three parallel forward raycasts find nothing within 8 units; the
 * rays are offset in world z by +0.4, 0 and -0.4. A hit on an object tagged "Collider" calls
 * notcondition(false) on the Main Camera's Taffic component. A clear path calls notcondition(true)
 * and steps forward. A "destroy" hit or any trigger entry removes the object.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	
	RaycastHit raycast;
	GameObject mainCamera;
	Taffic taffic;
	bool control;
	
	void Start () {
	
		
		mainCamera =GameObject.Find("Main Camera");
		
	}
	
	void Update () {
		
	taffic=mainCamera.GetComponent<Taffic>();
		
	Vector3 fwd = transform.TransformDirection(Vector3.forward);
			control= true;
			if(Physics.Raycast(transform.position+(new Vector3(0,0,0.4f)), fwd, out raycast, 8))
			{	
				control=false;
				  if(raycast.collider.tag=="Collider")
				{
				Debug.DrawLine(transform.position+new Vector3(0,0,0.4f),raycast.point,Color.red);
					
				taffic.notcondition(false);
				}
				  if(raycast.collider.tag=="destroy")
				{
					Destroy(transform.gameObject);
				}
				
			}
			if(Physics.Raycast(transform.position+(new Vector3(0,0,0f)), fwd, out raycast, 8))
			{	
				control=false;
				  if(raycast.collider.tag=="Collider")
				{
				Debug.DrawLine(transform.position+new Vector3(0,0,0f),raycast.point,Color.red);
					
				taffic.notcondition(false);
				}
				if(raycast.collider.tag=="destroy")
				{
					Destroy(transform.gameObject);
				}
				
			}
			if(Physics.Raycast(transform.position+(new Vector3(0,0,-0.4f)), fwd, out raycast, 8))
			{	
				control=false;
				  if(raycast.collider.tag=="Collider")
				{
				Debug.DrawLine(transform.position+new Vector3(0,0,-0.4f),raycast.point,Color.red);
					
				taffic.notcondition(false);
				}
				if(raycast.collider.tag=="destroy")
				{
					Destroy(transform.gameObject);
				}
				
			}
			else if(control)
			{
		taffic.notcondition(true);
		// The step is per frame and not scaled by Time.deltaTime, so 0.1 units at 60 fps is 6
		// units per second.
		transform.Translate(0,0,0.1f);
			}
			
	}
	void OnTriggerEnter(Collider c)
	{
		Debug.Log("Enter"+c.gameObject.name);
		Destroy(transform.gameObject);
	}
}
