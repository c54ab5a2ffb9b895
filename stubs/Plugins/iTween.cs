// Replacement for the iTween tweening script package, written from the game's calls only:
// Hash, MoveTo, RotateTo, RotateAdd, ShakePosition, Stop and EaseType.linear, with the keys
// x, y, z, time, islocal and easetype. Every tween is linear; it runs frame by frame on the
// target's transform through an iTween component on the target and ends exactly on its target value.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	enum Kind { Move, Rotate, Shake }

	class Tween
	{
		public Kind kind;
		public bool local;
		public float time, elapsed;
		public float[] from, to;      // per axis: start and end (Shake: start position and amplitude)
		public bool[] axes = new bool[3];
	}

	readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Begin(target, args, Kind.Move, false);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Begin(target, args, Kind.Rotate, false);
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Begin(target, args, Kind.Rotate, true);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Begin(target, args, Kind.Shake, false);
	}

	// Removes every tween running on the target; the transform stays where it is.
	public static void Stop(GameObject target)
	{
		iTween runner = target.GetComponent<iTween>();
		if (runner != null) runner.tweens.Clear();
	}

	static void Begin(GameObject target, Hashtable args, Kind kind, bool add)
	{
		Tween t = new Tween();
		t.kind = kind;
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		Vector3 c = Read(target.transform, kind, t.local);
		t.from = new float[] { c.x, c.y, c.z };
		t.to = kind == Kind.Shake ? new float[3] : new float[] { c.x, c.y, c.z };
		string[] names = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (!args.ContainsKey(names[i])) continue;
			float v = Convert.ToSingle(args[names[i]]);
			t.axes[i] = true;
			t.to[i] = kind == Kind.Shake ? Mathf.Abs(v) : add ? t.from[i] + v : v;
		}

		iTween runner = target.GetComponent<iTween>();
		if (runner == null) runner = target.AddComponent<iTween>();
		// A new tween of a kind replaces the one of that kind already running on the object.
		runner.tweens.RemoveAll(old => old.kind == kind);
		runner.tweens.Add(t);
	}

	static Vector3 Read(Transform tr, Kind kind, bool local)
	{
		if (kind == Kind.Rotate) return local ? tr.localEulerAngles : tr.eulerAngles;
		return local ? tr.localPosition : tr.position;
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			t.elapsed += Time.deltaTime;
			bool done = t.elapsed >= t.time;
			float f = done ? 1f : t.elapsed / t.time;
			// Positions keep the current value on the axes not tweened; rotations keep the start
			// angles there, since angles read back from a rotation may come in another form.
			Vector3 c = Read(transform, t.kind, t.local);
			float[] v = t.kind == Kind.Rotate ? (float[])t.from.Clone() : new float[] { c.x, c.y, c.z };
			for (int i = 0; i < 3; i++)
			{
				if (!t.axes[i]) continue;
				if (t.kind == Kind.Shake)
				{
					// Shakes around the start with an amplitude that fades out, then rests on the start.
					float a = t.to[i] * (1f - f);
					v[i] = done ? t.from[i] : t.from[i] + UnityEngine.Random.Range(-a, a);
				}
				else
					v[i] = done ? t.to[i] : t.from[i] + (t.to[i] - t.from[i]) * f;
			}
			Vector3 r = new Vector3(v[0], v[1], v[2]);
			if (t.kind == Kind.Rotate)
			{
				if (t.local) transform.localEulerAngles = r; else transform.eulerAngles = r;
			}
			else if (t.local) transform.localPosition = r;
			else transform.position = r;
			if (done) tweens.Remove(t);
		}
	}
}
