/*
 * Runs a bus's stop-by-stop level flow. Each frame it casts a ray straight down from the bus. When
 * the ray lands on a collider tagged "Point1" to "Point5" or "endPosition", and that tag belongs
 * to the current Constants.LevelCount, it hides that parking place, freezes the bus's rigidbody,
 * reveals the next destination or group of characters, and switches on MovementScriptStop for the
 * children of a character group. Point stops also hide the HUD and steering and start
 * WaitAndRestartGame, which unfreezes the bus and restores the controls five seconds later. The
 * end stop disables the back-view camera, aims the completion camera at the bus, and starts
 * WaitAndGameOver, which loads the GameOver scene four seconds later.
 */
using UnityEngine;
using System.Collections;

public class BusCollisionTargetScript : MonoBehaviour 
{

	/// <summary>
	/// Physics.Raycast overwrites this every frame in Update. On a miss it is set to an empty
	/// value, which is why the log at the end of Update checks collider for null before reading it.
	/// </summary>
	private RaycastHit hit;

	private Ray myRay;

	/// <summary>
	/// Activated only at an end stop. It must carry a TrafficHitCameraScript, because its Target is
	/// set to this bus straight after activation.
	/// </summary>
	public GameObject LevelCompletionCamera;

	/// <summary>
	/// Hidden in Start and at every stop, and shown again only by WaitAndRestartGame. This field
	/// and Steering must both be assigned, or Start throws before any level setup runs.
	/// </summary>
	public GameObject HUDLayer;

	public GameObject Steering;

	/// <summary>
	/// A point tagged PointN activates element N of the current level's array, so element 0 is
	/// never read here. A level with k points needs at least k+1 entries. For example, level 9
	/// reaches Point5 and so reads Level9Destinations[5], which needs six elements.
	/// </summary>
	public GameObject[] Level1Destinations;

	public GameObject[] Level2Destinations;
	
	public GameObject[] Level3Destinations;
	
	public GameObject[] Level4Destinations;
	
	public GameObject[] Level5Destinations;
	
	public GameObject[] Level6Destinations;
	
	public GameObject[] Level7Destinations;
	
	public GameObject[] Level8Destinations;
	
	public GameObject[] Level9Destinations;

	public GameObject[] Level10Destinations;

	/// <summary>
	/// For each level, groups of characters whose direct children each carry a MovementScriptStop.
	/// Start sets which groups are visible at first, point stops reveal later groups, and the child
	/// loops turn on MovementScriptStop for one group at a time. Mission2ObjectiveCharacters[0]
	/// must exist in every level, because Start logs its child count whatever the level is.
	/// </summary>
	public GameObject[] Mission1ObjectiveCharacters;

	public GameObject[] Mission2ObjectiveCharacters;

	public GameObject[] Mission3ObjectiveCharacters;

	public GameObject[] Mission4ObjectiveCharacters;

	public GameObject[] Mission5ObjectiveCharacters;

	public GameObject[] Mission6ObjectiveCharacters;

	public GameObject[] Mission7ObjectiveCharacters;

	public GameObject[] Mission8ObjectiveCharacters;

	public GameObject[] Mission9ObjectiveCharacters;

	public GameObject[] Mission10ObjectiveCharacters;


	/// <summary>
	/// Puts the bus into the same frozen state a point stop uses: no HUD, no steering, a kinematic
	/// body. It schedules the release for five seconds later, then sets which character groups are
	/// visible at the start of the current level.
	/// </summary>
	void Start () 
	{
		HUDLayer.SetActive(false);
		Steering.SetActive(false);

		// A kinematic rigidbody is not moved by physics, so the bus stays where it is until
		// WaitAndRestartGame sets this back to false. The GameObject must have a Rigidbody, or
		// this line throws.
		gameObject.GetComponent<Rigidbody>().isKinematic = true;

		// The coroutine is started before the per-level setup and does not depend on it. The bus
		// is released after five seconds in every level.
		StartCoroutine(WaitAndRestartGame(5));

		// Levels 1 and 6 have no point stops. Their only group is hidden here and shown when the
		// bus reaches endPosition.
		if(Constants.LevelCount == 1)
		{
			Mission1ObjectiveCharacters[0].SetActive(false);
		}

		if(Constants.LevelCount == 2)
		{
			// From here on, group 0 is visible from the start and every later group is hidden
			// until a point or the end stop reveals it. In level 4, for example, group 1 appears
			// at Point1 and group 2 appears at endPosition.
			Mission2ObjectiveCharacters[0].SetActive(true);
			Mission2ObjectiveCharacters[1].SetActive(false);
		}

		if(Constants.LevelCount == 3)
		{
			Mission3ObjectiveCharacters[0].SetActive(true);
			Mission3ObjectiveCharacters[1].SetActive(false);
		}

		if(Constants.LevelCount == 4)
		{
			Mission4ObjectiveCharacters[0].SetActive(true);
			Mission4ObjectiveCharacters[1].SetActive(false);
			Mission4ObjectiveCharacters[2].SetActive(false);
		}

		if(Constants.LevelCount == 5)
		{
			Mission5ObjectiveCharacters[0].SetActive(true);
			Mission5ObjectiveCharacters[1].SetActive(false);
			Mission5ObjectiveCharacters[2].SetActive(false);
		}

		if(Constants.LevelCount == 6)
		{
			Mission6ObjectiveCharacters[0].SetActive(false);
		}

		if(Constants.LevelCount == 7)
		{
			Mission7ObjectiveCharacters[0].SetActive(true);
			Mission7ObjectiveCharacters[1].SetActive(false);
			Mission7ObjectiveCharacters[2].SetActive(false);
			Mission7ObjectiveCharacters[3].SetActive(false);
		}
		
		if(Constants.LevelCount == 8)
		{
			Mission8ObjectiveCharacters[0].SetActive(true);
			Mission8ObjectiveCharacters[1].SetActive(false);
			Mission8ObjectiveCharacters[2].SetActive(false);
		}
		
		if(Constants.LevelCount == 9)
		{
			Mission9ObjectiveCharacters[0].SetActive(true);
			Mission9ObjectiveCharacters[1].SetActive(false);
			Mission9ObjectiveCharacters[2].SetActive(false);
			Mission9ObjectiveCharacters[3].SetActive(false);
		}

		if(Constants.LevelCount == 10)
		{
			Mission10ObjectiveCharacters[0].SetActive(true);
			Mission10ObjectiveCharacters[1].SetActive(false);
			Mission10ObjectiveCharacters[2].SetActive(false);
			Mission10ObjectiveCharacters[3].SetActive(false);
			Mission10ObjectiveCharacters[4].SetActive(false);
		}

		// Reads Mission2ObjectiveCharacters[0] in every level, not only in level 2.
		Debug.Log("child count is   = " + Mission2ObjectiveCharacters[0].transform.childCount);
	}

	/// <summary>
	/// Polls the ground under the bus once per frame. The level blocks below check the hit
	/// collider's tag against Constants.LevelCount. Tags are distinct, so at most one branch fires
	/// in a frame, even though several blocks test the same level.
	/// </summary>
	void Update()
	{
		// The bus's up axis, so that its negation points below the bus.
		Vector3 up = transform.TransformDirection(Vector3.up);
		
		// The ray starts at the bus's origin and goes 50 units along its local down direction.
		// Raycast reports only the first collider it meets, so any collider between the bus and a
		// parking place hides that place from this check.
		if (Physics.Raycast(transform.position,-up, out hit, 50))
		{

			// Debug.DrawLine is drawn only in the editor's Scene view. It has no effect on
			// gameplay.
			Debug.DrawLine(transform.position,hit.point,Color.red);
			Debug.Log("Hitting what" + hit.collider.tag);

			// Level 1 has only an end stop. Every endPosition branch follows the same order: turn
			// off the back-view camera, hide the parking place, show and start the final group,
			// then hand off to the completion camera and WaitAndGameOver.
			if(Constants.LevelCount ==1)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					// Looks up the first BackViewCameraScript on this bus or its children and
					// disables the Camera on that same object. The Camera must exist there or this
					// line throws.
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					Mission1ObjectiveCharacters[0].SetActive(true);

					// GetComponentInParent searches the hit object and then its ancestors for a
					// ParkingPlace, so every tagged collider needs one on itself or above it.
					// Deactivating that object removes the collider from later raycasts, provided
					// the collider sits at or below it. This is what stops the branch from firing
					// again on the next frame and starting another coroutine.
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);

					Mission1ObjectiveCharacters[0].SetActive(true);

					// Only direct children are visited, not grandchildren. Each child must have a
					// MovementScriptStop, because GetComponent returns null otherwise and setting
					// enabled would throw.
					for(int i=0; i< Mission1ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission1ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					// Aims the completion camera at the bus. This relies on LevelCompletionCamera
					// having been activated on the line above.
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					// Keeps the bus frozen for the four seconds before the scene changes. No
					// restart coroutine is started on this path, so the bus is never released.
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					// Four seconds here, against five for a point stop.
					StartCoroutine(WaitAndGameOver(4));
				}
			}


			// The standard point-stop pattern: hide the reached parking place, freeze the bus,
			// show the next destination, hide the controls, optionally start the current group,
			// and let WaitAndRestartGame release everything five seconds later.
			if(Constants.LevelCount ==2)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					// Reaching Point1 shows Level2Destinations[1]. The stop index and the array
					// index always match.
					Level2Destinations[1].SetActive(true);
					
					// The controls stay hidden while the bus is kinematic, so there is no input
					// until the coroutine turns both back on.
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission2ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission2ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// A second block for the same level, checked independently. It handles only the end
			// stop, which in level 2 reveals and starts group 1.
			if(Constants.LevelCount ==2)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					Mission2ObjectiveCharacters[1].SetActive(true);

					for(int i=0; i< Mission2ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission2ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
	
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}





			// Level 3 has two points. Point1 starts group 0. Point2 only reveals
			// Level3Destinations[2] and freezes the bus, without starting any characters.
			if(Constants.LevelCount ==3)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level3Destinations[1].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission3ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission3ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level3Destinations[2].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 3 end stop reveals group 1 and starts it on arrival.
			if(Constants.LevelCount ==3)
			{	
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					Mission3ObjectiveCharacters[1].SetActive(true);

					for(int i=0; i< Mission3ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission3ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

					StartCoroutine(WaitAndGameOver(4));
				}
			}

			// Level 4 pairs each point with two groups. Point1 reveals group 1 and starts group 0.
			// Point2 starts group 1, which is now visible. The end stop then reveals and starts
			// group 2.
			if(Constants.LevelCount ==4)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level4Destinations[1].SetActive(true);

					Mission4ObjectiveCharacters[1].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					for(int i=0; i< Mission4ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission4ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level4Destinations[2].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission4ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission4ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

			}
			
			// Group 2 was hidden in Start and is first shown here, just before its children's
			// scripts are enabled.
			if(Constants.LevelCount ==4)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					Mission4ObjectiveCharacters[2].SetActive(true);

					for(int i=0; i< Mission4ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission4ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}


			// In level 5, Point1 starts group 0. Point2 reveals group 1 without starting it.
			// Point3 starts group 1. So group 1 stays idle while the bus drives from Point2 to
			// Point3.
			if(Constants.LevelCount ==5)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level5Destinations[1].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission5ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission5ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level5Destinations[2].SetActive(true);
					
					Mission5ObjectiveCharacters[1].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point3")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level5Destinations[3].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission5ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission5ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 5 end stop reveals group 2 and starts it.
			if(Constants.LevelCount ==5)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);

					Mission5ObjectiveCharacters[2].SetActive(true);

					for(int i=0; i< Mission5ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission5ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}


			// Level 6 repeats level 1's shape: one group, hidden in Start and shown and started
			// only at endPosition.
			if(Constants.LevelCount ==6)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					Mission6ObjectiveCharacters[0].SetActive(true);
					
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					
					Mission6ObjectiveCharacters[0].SetActive(true);
					
					for(int i=0; i< Mission6ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission6ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}

			}



			// Level 7 has four points. Point1 reveals group 1 and starts group 0. Point2 reveals
			// group 2 and starts group 1. Point3 starts group 2. Point4 only shows
			// Level7Destinations[4], so that array needs five elements.
			if(Constants.LevelCount ==7)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level7Destinations[1].SetActive(true);
					
					Mission7ObjectiveCharacters[1].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission7ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission7ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level7Destinations[2].SetActive(true);
					Mission7ObjectiveCharacters[2].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission7ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission7ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point3")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level7Destinations[3].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission7ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission7ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point4")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level7Destinations[4].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 7 end stop reveals and starts group 3, the last of the four groups that
			// Start set up.
			if(Constants.LevelCount ==7)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

					Mission7ObjectiveCharacters[3].SetActive(true);

					for(int i=0; i< Mission7ObjectiveCharacters[3].transform.childCount; i++)
					{
						Mission7ObjectiveCharacters[3].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}

					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}

			// Level 8 has two points. Point1 reveals group 1 and starts group 0. Point2 starts
			// group 1. Group 2 waits for the end stop.
			if(Constants.LevelCount ==8)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level8Destinations[1].SetActive(true);
					
					Mission8ObjectiveCharacters[1].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission8ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission8ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level8Destinations[2].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission8ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission8ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 8 end stop reveals and starts group 2.
			if(Constants.LevelCount ==8)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

					Mission8ObjectiveCharacters[2].SetActive(true);

					for(int i=0; i< Mission8ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission8ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

					StartCoroutine(WaitAndGameOver(4));
				}
			}

			// Level 9 has five points. Point1 reveals group 1 and starts group 0. Point2 reveals
			// group 2 and starts group 1. Point3 starts group 2. Point4 and Point5 only reveal
			// destinations 4 and 5.
			if(Constants.LevelCount ==9)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level9Destinations[1].SetActive(true);
					
					Mission9ObjectiveCharacters[1].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission9ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission9ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level9Destinations[2].SetActive(true);
					
					Mission9ObjectiveCharacters[2].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission9ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission9ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point3")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level9Destinations[3].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission9ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission9ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point4")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level9Destinations[4].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point5")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level9Destinations[5].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 9 end stop reveals and starts group 3. Unlike most end branches, it does
			// not freeze the bus until after the completion camera is set.
			if(Constants.LevelCount ==9)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					
					Mission9ObjectiveCharacters[3].SetActive(true);

					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					
					for(int i=0; i< Mission9ObjectiveCharacters[3].transform.childCount; i++)
					{
						Mission9ObjectiveCharacters[3].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					LevelCompletionCamera.SetActive(true);
					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}

			// In level 10, Point1 reveals group 1 and starts group 0. Point2 starts group 1.
			// Point3 reveals group 2 without starting it. Point4 starts group 2. The end stop
			// reveals and starts group 3.
			if(Constants.LevelCount ==10)
			{
				if(hit.collider.gameObject.tag == "Point1")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level10Destinations[1].SetActive(true);
					
					Mission10ObjectiveCharacters[1].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission10ObjectiveCharacters[0].transform.childCount; i++)
					{
						Mission10ObjectiveCharacters[0].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
				
				if(hit.collider.gameObject.tag == "Point2")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level10Destinations[2].SetActive(true);
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission10ObjectiveCharacters[1].transform.childCount; i++)
					{
						Mission10ObjectiveCharacters[1].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point3")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level10Destinations[3].SetActive(true);
					Mission10ObjectiveCharacters[2].SetActive(true);

					HUDLayer.SetActive(false);
					Steering.SetActive(false);
					StartCoroutine(WaitAndRestartGame(5));
				}

				if(hit.collider.gameObject.tag == "Point4")
				{
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					Level10Destinations[4].SetActive(true);
					
					HUDLayer.SetActive(false);
					Steering.SetActive(false);

					for(int i=0; i< Mission10ObjectiveCharacters[2].transform.childCount; i++)
					{
						Mission10ObjectiveCharacters[2].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
					
					StartCoroutine(WaitAndRestartGame(5));
				}
			}
			
			// The level 10 end stop uses group 3, and by its index it must be the fourth entry in
			// Mission10ObjectiveCharacters.
			if(Constants.LevelCount ==10)
			{
				if(hit.collider.gameObject.tag == "endPosition")
				{
					gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled = false;
					hit.collider.gameObject.GetComponentInParent<ParkingPlace>().gameObject.SetActive(false);
					gameObject.GetComponent<Rigidbody>().isKinematic = true;

					Mission10ObjectiveCharacters[3].SetActive(true);

					for(int i=0; i< Mission10ObjectiveCharacters[3].transform.childCount; i++)
					{
						Mission10ObjectiveCharacters[3].transform.GetChild(i).GetComponent<MovementScriptStop>().enabled = true;
					}
						
					LevelCompletionCamera.SetActive(true);					
					LevelCompletionCamera.GetComponent<TrafficHitCameraScript>().Target = this.gameObject;
					
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					
					StartCoroutine(WaitAndGameOver(4));
				}
			}
		}

		// After a missed raycast, hit holds an empty value whose collider is null. This guard
		// keeps the log from throwing on frames with nothing below the bus.
		if (hit.collider != null)
		{
			Debug.Log("Under the Bus is = " +hit.collider.gameObject.name);
		}
	}
	
	/// <summary>
	/// Waits for the given number of seconds, then records a level-complete result under the
	/// "gameover" key in PlayerPrefs and loads the scene named "GameOver". That scene must be in
	/// the build's scene list for Application.LoadLevel to find it.
	/// </summary>
	IEnumerator WaitAndGameOver(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		
		
		PlayerPrefs.SetString ("gameover", "levelcomplete");
		Application.LoadLevel("GameOver");
	}
	
	
	
	/// <summary>
	/// Releases the bus after a freeze by making its rigidbody dynamic again and showing the HUD
	/// and steering. Each point stop starts its own instance of this coroutine, so any instances
	/// still waiting will each re-enable the controls when their time runs out.
	/// </summary>
	IEnumerator WaitAndRestartGame(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		HUDLayer.SetActive(true);
		Steering.SetActive(true);
	}
	
}
