/*
 * Orbits the camera around target, driven by one-finger drags on Android and left-button mouse
 * drags elsewhere. Both paths add to yaw x and pitch y, clamp the pitch, and place the camera
 * distance behind the target along that rotation. The camera is pulled in when something blocks
 * the line from the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float distanceMin = .5f;
	public float distanceMax = 15f;
	private float x = 0.0f;
	private float y = 0.0f;
		void Start () {
			Vector3 angles = transform.eulerAngles;
			x = angles.y;
			y = angles.x;

			// Make the rigid body not change rotation
			if (GetComponent<Rigidbody>())
				GetComponent<Rigidbody>().freezeRotation = true;
			// A default Touch has zero movement, so this places the camera at its starting angles
			// without turning it.
			Orbit (new Touch ());
		}


    void Update ()
    {
		if (Application.platform == RuntimePlatform.Android)
		{

			GetTouch ();
		} 
		else
		if (Input.GetMouseButton(0)){

			OrbitMouse ();
		}
    }

	void GetTouch ()
	{
		if (target && Input.touchCount==1 && Input.GetTouch(0).phase==TouchPhase.Moved) {
			Debug.Log ("Orbiting! 1 touch");
			Orbit (Input.GetTouch (0));
		}else
		if(Input.touchCount==2)
		{
			// With two fingers only one moving finger orbits, and finger 0 is checked before
			// finger 1.
			if(Input.GetTouch (0).phase == TouchPhase.Moved)
			{
				Orbit (Input.GetTouch (0));
			}else if(Input.GetTouch (1).phase == TouchPhase.Moved)
			{
				Orbit (Input.GetTouch (1));
			}
		}
	}
	void Orbit (Touch touch)
	{
		// Touch deltas are pixels per frame scaled by 0.02, while the mouse path scales its axes
		// by 0.9 and 0.54.
		x += touch.deltaPosition.x * xSpeed *0.02f;
		y -= touch.deltaPosition.y * ySpeed *0.02f;
		
		y = ClampAngle(y, yMinLimit, yMaxLimit); 
		
		var rotation = Quaternion.Euler(y, x, 0);
		RaycastHit hitinfo;
		// Something between the target and the camera's place brings the camera up to it for this
		// call only; distance stays, so the camera goes back out once the view is clear.
		float clear = distance;
		if(Physics.Linecast(target.position,rotation * new Vector3(0.0f, 0.0f, -distance) + target.position,out hitinfo)){
			clear=hitinfo.distance;
		}
		var negDistance = new Vector3(0.0f, 0.0f, -clear);
		var position = rotation * negDistance + target.position;
		
		transform.rotation = rotation;
		transform.position = position;
		
	}

	void OrbitMouse ()
	{
		x += Input.GetAxis("Mouse X") * xSpeed * 0.9f;
		y -= Input.GetAxis("Mouse Y") * ySpeed * 0.54f;
		
		y = ClampAngle(y, yMinLimit, yMaxLimit); 
		
		var rotation = Quaternion.Euler(y, x, 0);
		RaycastHit hit;
		float clear = distance;
		if(Physics.Linecast(target.position,rotation * new Vector3(0.0f, 0.0f, -distance) + target.position,out hit)){
			clear=hit.distance;
		}
		var negDistance = new Vector3(0.0f, 0.0f, -clear);
		var position = rotation * negDistance + target.position;
		
		transform.rotation = rotation;
		transform.position = position;
		
	}
	/// <summary>
	/// Wraps the angle by at most one turn, then clamps it: -370 becomes -10 and stays inside -20
	/// to 80, while 400 becomes 40 after wrapping.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
