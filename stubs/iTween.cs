// Stands in for iTween, the tweening library: a small working replacement with the calls the game makes.
// A tween runs frame by frame on its target, from the value the target has when the delay ends.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	class Tween
	{
		public Hashtable args;
		public int kind;
		public float start, time;
		public bool begun;
		public Vector3 from, to;
	}

	// Kinds: 0 move, 1 rotate, 2 fade.
	List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, 0, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, 1, args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, 2, args); }

	static void Launch(GameObject target, int kind, Hashtable args)
	{
		iTween runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		runner.tweens.Add(new Tween { args = args, kind = kind, start = Time.time + Number(args, "delay", 0), time = Number(args, "time", 1) });
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Read(int kind)
	{
		if (kind == 0)
			return transform.position;
		if (kind == 1)
			return transform.eulerAngles;
		return new Vector3(guiTexture.color.a, 0, 0);
	}

	void Write(int kind, Vector3 value)
	{
		if (kind == 0)
			transform.position = value;
		else if (kind == 1)
			transform.eulerAngles = value;
		else
		{
			Color c = guiTexture.color;
			guiTexture.color = new Color(c.r, c.g, c.b, value.x);
		}
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			int kind = t.kind;
			if (!tweens.Contains(t) || Time.time < t.start)
				continue;
			if (!t.begun)
			{
				// A tween that begins stops the running one of its kind.
				tweens.RemoveAll(other => other.kind == kind && other.begun);
				// An axis not given keeps the value it has now.
				t.begun = true;
				t.from = Read(kind);
				t.to = kind == 2 ? new Vector3(Number(t.args, "alpha", t.from.x), 0, 0)
					: new Vector3(Number(t.args, "x", t.from.x), Number(t.args, "y", t.from.y), Number(t.args, "z", t.from.z));
			}
			float f = t.time > 0 ? Mathf.Clamp01((Time.time - t.start) / t.time) : 1;
			Write(kind, Vector3.Lerp(t.from, t.to, (string)t.args["easetype"] == "easeincubic" ? f * f * f : f));
			if (f >= 1)
				tweens.Remove(t);
		}
	}
}
