using UnityEngine;

/// <summary>
/// Marks a bus's back-view camera, so the scripts can find that Camera and switch it off.
/// </summary>
public class BackViewCameraScript : MonoBehaviour {
}
