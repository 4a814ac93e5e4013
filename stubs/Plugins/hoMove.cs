// Stand-in for hoMove, the waypoint mover of the Simple Waypoint System plug-in: while it runs it
// moves its object forward at speed units a second of scaled time. Pause holds it, Resume goes
// on, Stop ends the move for good.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 10;
	bool paused, stopped;

	void Update()
	{
		if (!paused && !stopped)
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
	public void Stop() { stopped = true; }
}
