// Stand-in for the vehicle package (its physics is not rebuilt: nothing drives the truck, the start's
// `move` stands in for driving): the fields the scripts set, and a camera that follows its target.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public Skidmarks skidmarks;
}

public class Skidmarks : MonoBehaviour { }

public class MobileCarController : MonoBehaviour
{
	public float SSteer;
	public bool reverseDirection;
}

public class DashBoard : MonoBehaviour
{
	public Vector2 tachoMeterPosition;
}

public class CarCameras : MonoBehaviour
{
	public Transform target;
	public float distance = 10, height = 4, pitchAngle;

	// Behind the target at distance, height above it, looking the way it looks.
	void LateUpdate()
	{
		if (!target)
			return;
		transform.rotation = target.rotation;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
	}
}

public class CarCamerasController : MonoBehaviour
{
	public int i;

	public void SetCamera(int mode, Transform target, bool smooth)
	{
		i = mode;
		GetComponent<CarCameras>().target = target;
	}
}
