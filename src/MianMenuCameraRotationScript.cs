using UnityEngine;

public class MianMenuCameraRotationScript : MonoBehaviour {

	public GameObject Target;
	// Use this for initialization
	void Start () {
		// Starts 3 units up and 20 back from the target.
		gameObject.transform.position = Target.transform.position + new Vector3(0, 3, -20);
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (Target.transform);
		// Orbits the target's vertical axis at 20 degrees per second, and LookAt keeps it aimed.
		transform.RotateAround (Target.transform.position,Vector3.up,20*Time.deltaTime);
	}
}
