using UnityEngine;

public class CameraHITCloseUpLook : MonoBehaviour
{
	public GameObject Target;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Keeps a fixed world offset, 2.5 up and 5 back, whatever way the target faces. Target
		// must be set before the first Update.
		gameObject.transform.position = Target.transform.position+new Vector3(0,2.5f,-5);  
		transform.LookAt(Target.transform);
	}
}
