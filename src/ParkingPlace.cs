using UnityEngine;

/// <summary>
/// Marks a bus stop. BusCollisionTargetScript finds it above the collider it hits and switches it
/// off once the bus has stopped there.
/// </summary>
public class ParkingPlace : MonoBehaviour {
}
