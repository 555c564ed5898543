// The host's part: starts the game at a level, then plays typed commands, one a line, until the
// input ends or the run leaves the scenes of these sources.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The level comes from the first argument, or is 1 without one; a word that is not a whole
		// number makes int.Parse throw.
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		Scenes.Register();
		// StartFacebook runs one frame of its own before any level, so the loader's Start has
		// already stored the implementation whose class name is printed.
		Console.WriteLine("Facebook implementation: " + Scenes.StartFacebook().GetType().Name);
		Start(level);
		string line;
		// Scenes.ended is tested before each read, so once a Menu or SelectGun load sets it, no
		// further line is taken.
		while (Scenes.ended == null && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
		}
	}

	// The level-selection screen's part: the chosen level loads.
	public static void Start(int level)
	{
		// clickedLevel is set before the load so the level's scripts can read it; the scene is
		// built, woken and started by the Host.Frame that follows LoadLevel.
		LevelSelection.clickedLevel = level;
		Application.LoadLevel("LEVEL" + level);
		Host.Frame();
	}

	public static void Command(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Vector2 at;
		// The key joins the verb and the word count, so "touch ShootingBtn" is "touch 2" and
		// "touch 640 360" is "touch 3"; a known verb with the wrong count is reported as unknown.
		switch (w[0] + " " + w.Length)
		{
			case "touch 2":
			case "tap 2":
				if (!Centre(w[1], out at))
					return;
				// touch sends a began touch at the button's centre; tap moves the mouse there with
				// its left button down instead.
				if (w[0] == "touch")
					Touch(at);
				else
					Host.SetMouse(at, true);
				Release();
				return;
			case "touch 3":
				Touch(new Vector2(Number(w[1]), Number(w[2])));
				Release();
				return;
			case "drag 3":
				// A finger on the left half goes down, then moves.
				at = new Vector2(Screen.width / 4, Screen.height / 2);
				Touch(at);
				// The frame in between lets the began touch be seen first; the next frame carries
				// the Moved touch, ending at the start plus the offset, with the offset as its
				// delta.
				Host.Frame();
				Vector2 by = new Vector2(Number(w[1]), Number(w[2]));
				Host.SetTouches(new Touch { position = at + by, deltaPosition = by, phase = TouchPhase.Moved });
				Release();
				return;
			case "button 2":
				Host.HoldButton(w[1]);
				Release();
				return;
			case "wait 2":
				// Host.Run turns seconds into frames at the target rate, so "wait 2" at the
				// default 60 is 120 frames.
				Host.Run(Number(w[1]));
				return;
			case "show 1":
				Show();
				return;
		}
		Console.WriteLine("Unknown command: " + line);
	}

	// The input's frame, then the frame after it, when it is let go.
	static void Release()
	{
		// Host.Frame clears queued touches, clicks and buttons after taking them, so the second
		// frame sees no input and acts as the release.
		Host.Frame();
		Host.Frame();
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Touch(Vector2 at) { Host.SetTouches(new Touch { position = at, phase = TouchPhase.Began }); }

	static bool Centre(string name, out Vector2 at)
	{
		at = Vector2.zero;
		foreach (GameObject g in Host.Objects)
			if (g.name == name && g.guiTexture)
			{
				at = g.guiTexture.GetScreenRect().center;
				return true;
			}
		Console.WriteLine("No GUITexture named " + name);
		return false;
	}

	static void Show()
	{
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		Console.WriteLine("Countdown: " + string.Join(" | ", Host.Labels));
		Console.WriteLine("Health: " + levelScript.playerHealth + "  Kills: " + levelScript.currentTarget + "  Head shots: " + levelComplete.headShot);
		foreach (GameObject g in Host.Objects)
		{
			if (g.name == "PlayerN")
			{
				Vector3 aim = g.transform.eulerAngles;
				Camera cam = g.GetComponent<GunHanddle>().GetComponentInChildren<Camera>();
				Console.WriteLine("Player: at " + g.transform.position + ", aim pitch " + Angle(aim.x) + " yaw " + Angle(aim.y) + ", field of view " + cam.fieldOfView.ToString("F1"));
			}
			Animation anim = g.GetComponent<Animation>();
			if (anim)
				Console.WriteLine("Enemy " + g.name + ": at " + g.transform.position + ", " + State(g) + ", clip " + Host.Playing(anim));
		}
		Console.WriteLine("PlayerPrefs: TotalScore " + PlayerPrefs.GetInt("TotalScore") + ", TotalMoney " + PlayerPrefs.GetInt("TotalMoney") + ", unlockLevels " + PlayerPrefs.GetInt("unlockLevels"));
		foreach (GameObject g in Host.Objects)
			if (g.guiText)
				Console.WriteLine("Text " + g.name + ": " + g.guiText.text);
	}

	/// <summary>
	/// Euler angles come as 0 to 360; those above 180 are shown as negative, so 350 prints as
	/// -10.0.
	/// </summary>
	static string Angle(float degrees) { return (degrees > 180 ? degrees - 360 : degrees).ToString("F1"); }

	// The enemy script's shared flags.
	static string State(GameObject enemy)
	{
		// The flags are static fields read by reflection on the type of the object's first
		// MonoBehaviour; a field that type lacks counts as false, so with isAlive true, canRun
		// false and canMove true the state is walking.
		Type type = enemy.GetComponent<MonoBehaviour>().GetType();
		Func<string, bool> flag = name => type.GetField(name) != null && (bool)type.GetField(name).GetValue(null);
		if (!flag("isAlive"))
			return "dead";
		return flag("canRun") ? "running" : flag("canMove") ? "walking" : flag("isShooting") ? "shooting" : "standing";
	}
}
