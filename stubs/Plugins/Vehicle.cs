// Stand-ins for the car plug-in's scripts: VehicleControl holds the drive inputs the game sets
// (gear as accelvalueset, steer from -1 to 1 once divided by steerDivider, the wheel's limit of
// 270 degrees); VehicleCamera keeps its camera behind and above its target, looking at it. Driving
// itself is not simulated.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float accelvalueset;
	public float steer;
	public float steerDivider = 270;
}

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 8;
	public float height = 3;

	void Update()
	{
		if (target == null)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
