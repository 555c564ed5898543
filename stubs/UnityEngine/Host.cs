// Stands in for Unity's engine: the player loop. The public members of Host are the host's side,
// which Unity's API doesn't have: the example and the tests drive the stand-in through them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine { public IEnumerator body; public double at; public int frame; }
		internal class Pending { public MethodInfo method; public double due; public float rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<string> labels = new List<string>();
		internal static bool awakeReady;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static int frameCount;
		static Vector3? nextMouse;
		static bool nextClick;
		static Touch[] nextTouches = new Touch[0];
		static List<string> nextButtons = new List<string>();

		static Host() { SetScreen(1280, 720); }

		// ---- The host's side ----

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		// The mouse moves there for the next frame; with click its left button goes down on that frame.
		public static void SetMouse(Vector3 position, bool click) { nextMouse = position; nextClick = click; }
		public static void SetTouches(params Touch[] touches) { nextTouches = touches; }
		public static void HoldButton(string name) { nextButtons.Add(name); }

		// The labels drawn by the last frame's OnGUI calls.
		public static List<string> Labels { get { return new List<string>(labels); } }

		// Every object of the scene, inactive ones too.
		public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

		// The clip an Animation last cross-faded to.
		public static string Playing(Animation animation) { return animation.playing; }

		public static void Run(float seconds)
		{
			int frames = (int)Mathf.Round(seconds * Rate());
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Debug.NextFrame();
			LoadPending();
			Input.touches = nextTouches;
			Input.mouseDown = Input.mouseHeld = nextClick;
			if (nextMouse.HasValue)
				Input.mousePosition = nextMouse.Value;
			Input.buttons = nextButtons;
			nextTouches = new Touch[0];
			nextClick = false;
			nextMouse = null;
			nextButtons = new List<string>();

			Time.deltaTime = Time.timeScale / Rate();
			Time.exactTime += Time.deltaTime;
			Wake();
			List<MonoBehaviour> live = Scripts();
			foreach (MonoBehaviour s in live)
				if (!s.started && Runs(s))
				{
					s.started = true;
					Call(s, "Start");
				}
			foreach (MonoBehaviour s in live)
				if (s.started && Runs(s))
					Call(s, "Update");
			Physics.Triggers();
			foreach (MonoBehaviour s in Scripts())
				Timers(s);
			labels.Clear();
			foreach (MonoBehaviour s in Scripts())
				if (s.started && Runs(s))
					Call(s, "OnGUI");
		}

		// ---- The loop itself ----

		static float Rate() { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 60; }

		static bool Runs(MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy; }

		static void LoadPending()
		{
			string name = Application.pendingLevel;
			if (name == null)
				return;
			Application.pendingLevel = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// Every scene object goes, with its Invokes and coroutines; statics stay.
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear();
			awakeReady = false;
			foreach (string key in scenes.Keys)
				if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase))
					Application.loadedLevelName = key;
			build();
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour)
						all.Add((MonoBehaviour)c);
			return all;
		}

		// Awake for every script on an active object that has not woken yet.
		internal static void Wake()
		{
			awakeReady = true;
			foreach (MonoBehaviour s in Scripts())
				if (!s.awoken && !s.destroyed && s.gameObject.activeInHierarchy)
				{
					s.awoken = true;
					Call(s, "Awake");
				}
		}

		static void Timers(MonoBehaviour s)
		{
			foreach (Pending p in s.invokes.ToArray())
				while (!s.destroyed && s.invokes.Contains(p) && p.due <= Time.exactTime + 1e-6)
				{
					if (p.rate < 0)
						s.invokes.Remove(p);
					else
						p.due += p.rate;
					Call(s, p.method, null);
				}
			// Coroutines stop with their object's deactivation, as in Unity.
			if (!s.gameObject.activeInHierarchy)
				s.routines.Clear();
			foreach (Routine r in s.routines.ToArray())
				if (!s.destroyed && frameCount > r.frame && Time.exactTime + 1e-6 >= r.at)
					Step(s, r);
		}

		internal static void Step(MonoBehaviour s, Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				s.routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			r.at = Time.exactTime + (wait != null ? wait.seconds : 0);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						return m;
			return null;
		}

		static void Call(MonoBehaviour s, string name)
		{
			MethodInfo m = Method(s.GetType(), name);
			if (m != null)
				Call(s, m, null);
		}

		// A method that returns IEnumerator runs as a coroutine; an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour s, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(s, args) as IEnumerator;
				if (routine != null)
					s.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}
}
