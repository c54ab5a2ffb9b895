// Replacement for the camera-path script package the game drives: a component that moves an
// animated object along a polyline of points (in this path object's local space) at pathSpeed
// units per second, turned to face along the stretch it flies, and sends the given messages when
// the object passes given fractions of the path.
using System.Collections.Generic;
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
	public class PathEvent
	{
		public float percent;     // 0..1 of the path length
		public GameObject target;
		public string message;
	}

	public Transform animationObject;
	public float pathSpeed = 10f;
	public bool playOnStart;
	public List<Vector3> points = new List<Vector3>();
	public List<PathEvent> events = new List<PathEvent>();

	bool playing;
	float distance;
	int run;                      // counts Play calls, so a handler that restarts the path ends this pass
	readonly HashSet<PathEvent> sent = new HashSet<PathEvent>();

	void Start()
	{
		if (playOnStart) Play();
	}

	// Starts from the first point.
	public void Play()
	{
		run++;
		playing = true;
		distance = 0f;
		sent.Clear();
		if (animationObject != null && points.Count > 0)
			animationObject.position = transform.TransformPoint(points[0]);
	}

	public void Stop()
	{
		playing = false;
	}

	void Update()
	{
		if (!playing || animationObject == null || points.Count == 0) return;
		List<Vector3> world = new List<Vector3>();
		foreach (Vector3 p in points) world.Add(transform.TransformPoint(p));
		float length = 0f;
		for (int i = 1; i < world.Count; i++) length += Vector3.Distance(world[i - 1], world[i]);

		distance = Mathf.Min(distance + pathSpeed * Time.deltaTime, length);
		float left = distance;
		Vector3 at = world[world.Count - 1], ahead = animationObject.forward;
		for (int i = 1; i < world.Count; i++)
		{
			float seg = Vector3.Distance(world[i - 1], world[i]);
			if (seg > 0f) ahead = world[i] - world[i - 1];
			if (left <= seg)
			{
				at = seg > 0f ? Vector3.Lerp(world[i - 1], world[i], left / seg) : world[i];
				break;
			}
			left -= seg;
		}
		animationObject.position = at;
		animationObject.rotation = Quaternion.LookRotation(ahead);

		float fraction = length > 0f ? distance / length : 1f;
		int thisRun = run;
		List<PathEvent> due = events.FindAll(e => !sent.Contains(e) && fraction >= e.percent);
		due.Sort((a, b) => a.percent.CompareTo(b.percent));
		foreach (PathEvent e in due)
		{
			sent.Add(e);
			if (e.target != null) e.target.SendMessage(e.message);
			if (run != thisRun || !playing) return;
		}
		if (distance >= length) playing = false;
	}
}
