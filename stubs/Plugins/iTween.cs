// Stand-in for the iTween tweening plug-in: LookTo turns the object at once; MoveTo moves it in a
// straight line (linear ease) to "position" over "time" seconds of scaled time, then sends
// "oncomplete" to it. A MoveTo towards the place that a running move already heads for leaves
// that move running.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;
	string oncomplete;
	bool moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		target.transform.LookAt(looktarget);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = (Vector3)args["position"];
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (tween.moving && tween.to == position)
			return;
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = args.ContainsKey("time") ? (float)args["time"] : 1;
		tween.oncomplete = args["oncomplete"] as string;
		tween.elapsed = 0;
		tween.moving = true;
	}

	void Update()
	{
		if (!moving)
			return;
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / time);
		if (elapsed >= time)
		{
			moving = false;
			if (oncomplete != null)
				gameObject.SendMessage(oncomplete);
		}
	}
}
