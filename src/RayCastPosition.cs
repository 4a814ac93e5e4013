/*
 * Stops the parent's hoMove while a car or traffic car lies within 15 units straight ahead of this
 * object, and resumes it at speed 10 once the ray hits nothing.
 */
using UnityEngine;

public class RayCastPosition : MonoBehaviour {

	RaycastHit hit;
	Ray myRay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// A hit on any other object in range leaves the movement as it was. Only an empty ray
		// resumes it.
		if (Physics.Raycast (transform.position, fwd, out hit, 15))
			{
				Debug.DrawLine(transform.position, hit.point,Color.red);
				Debug.Log("Hitting what" + hit.collider.tag);
				if(hit.collider.gameObject.tag=="car" || hit.collider.gameObject.tag=="TrafficCars")
				{
					gameObject.GetComponentInParent<hoMove>().speed =  0;
					gameObject.GetComponentInParent<hoMove>().Pause();
				}
				Debug.Log("Under the Bus is = " +hit.collider.gameObject.name);
			} else {
				gameObject.GetComponentInParent<hoMove>().Resume();
					gameObject.GetComponentInParent<hoMove>().speed =  10;
			}
	}
}
