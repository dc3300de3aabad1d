/*
 * Hitches the trailer when this trigger meets the TrailerConnectCollider. It moves the truck onto
 * the trailer's position point, joins the two with a CharacterJoint and lets physics move the
 * trailer. It then switches guidance from the trailer waypoint to the park spot.
 */
using UnityEngine;

public class TrailerConnect : MonoBehaviour
{
	GameObject truck, trailer;
	public bool xyonu=true;
	public int distance =22;
	void Start()
	{
		truck = GameObject.FindWithTag("Truck");
		trailer = GameObject.FindWithTag("Trailer");
		
	}
	void OnTriggerEnter (Collider c)
	{
		if(c.tag=="TrailerConnectCollider")
		{
			CarCamerasController camoption = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CarCamerasController>();
			// Only camera mode 0 is moved back and up here.
			if(camoption.i==0){
			CarCameras camSettings =  GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CarCameras>();

				camSettings.distance=distance;
				camSettings.height = 8;
				camSettings.pitchAngle = -5.5f;
			}
	
		GameObject positionv = trailer.transform.Find ("position").gameObject;
		
		truck.transform.position = new Vector3(positionv.transform.position.x, truck.transform.position.y, positionv.transform.position.z);
		trailer.GetComponent<Rigidbody>().isKinematic = false;
			
		 truck.AddComponent<CharacterJoint>().connectedBody = trailer.GetComponent<Rigidbody>();
			// Destroying this trigger object means the hitch happens only once.
			Destroy(gameObject);
			GameObject.Find("ParkSpot/Waypoint").GetComponent<Waypoint>().DisplayStyle=Waypoint.Display.Normal;
			Destroy(GameObject.Find("Trailer/Waypoint"));
		}
	}
}
