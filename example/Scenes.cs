// The scenes, built as the editor's scene files would build them. Art is a blank placeholder.
using System;
using FB;
using UnityEngine;

public static class Scenes
{
	// Each level's layout stands around the point where FPSInputController puts the player (0: any other level).
	static readonly Vector3[] standingPoints = {
		new Vector3(-31.93f, 32.25f, -10.37f), new Vector3(-11f, 8.95f, -4.96f), new Vector3(-16.29f, 36.33f, 92.28f),
		new Vector3(104.11f, 39.9f, -7.3f), new Vector3(-39.11f, 29.2f, 17.55f), new Vector3(31.93f, 32.25f, -9.9f),
		new Vector3(40.84f, 46.92f, -1.57f), new Vector3(43f, 25.75f, -3.71f), new Vector3(-39.11f, 29.2f, 17.55f),
		new Vector3(-16.29f, 36.33f, 92.28f), new Vector3(43f, 25.75f, -3.71f)
	};
	/// <summary>
	/// Each enemy's Animation gets every name here as a one-second clip.
	/// </summary>
	static readonly string[] clips = { "walk", "idle", "Idle", "Idle2", "run", "Run", "_hurt", "die", "jump", "Shoot" };

	// The scene that is not part of these sources and ended the run, if any.
	public static string ended;

	public static void Register()
	{
		for (int n = 1; n <= 10; n++)
		{
			// The copy gives each lambda its own level; capturing n itself would leave every scene
			// building level 11 once the loop ends.
			int level = n;
			Host.RegisterScene("LEVEL" + n, () => Level(level));
		}
		// These names match the LoadLevel calls in levelScript; Host looks scene names up without
		// regard to case.
		Host.RegisterScene("LevelComplete", LevelComplete);
		Host.RegisterScene("LevelFailed", LevelFailed);
		Host.RegisterScene("Loading", LoadingScreen);
		// These scenes build nothing and set ended, which stops Program's command loop.
		foreach (string name in new[] { "Menu", "SelectGun" })
			Host.RegisterScene(name, () => { ended = name; Console.WriteLine("The " + name + " scene is not part of these sources: the run ends."); });
	}

	// The Facebook SDK's part at start-up on iOS: the loader starts and the SDK has its implementation.
	public static IFacebook StartFacebook()
	{
		// The Host.Frame runs the loader's Start, where CompiledFacebookLoader stores its fb as
		// Implementation.
		Make("FacebookLoader", null, Vector3.zero).AddComponent<Facebook.IOSFacebookLoader>();
		Host.Frame();
		return CompiledFacebookLoader.Implementation;
	}

	static GameObject Make(string name, GameObject parent, Vector3 position)
	{
		GameObject g = new GameObject(name);
		// With no parent the object sits at the root, and its localPosition is then its world
		// position.
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = position;
		return g;
	}

	// A GUITexture at a viewport position, with its pixel size for a 1280x720 screen.
	static GUITexture Button(string name, GameObject parent, float x, float y, float width, float height)
	{
		GUITexture t = Make(name, parent, new Vector3(x, y, 0)).AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, width, height);
		t.texture = Art(name);
		return t;
	}

	static Texture2D Art(string name)
	{
		// A 1x1 texture named after its use, so each piece of art can be told apart by name.
		Texture2D blank = new Texture2D(1, 1);
		blank.name = name;
		return blank;
	}

	static BoxCollider Box(string name, GameObject parent, Vector3 position, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = Make(name, parent, position).AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static void Level(int level)
	{
		// Level 2 takes (-16.29, 36.33, 92.28), which puts the ground at y 34.63; a level outside
		// 1 to 10 takes entry 0.
		Vector3 p = standingPoints[level >= 1 && level <= 10 ? level : 0];
		Vector3 ground = p - new Vector3(0, 1.7f, 0);

		// FPSInputController.Start moves the player to the standing point.
		GameObject player = Make("PlayerN", null, Vector3.zero);
		// GunHanddle.Awake looks for Gun and Camera children, so the camera and both guns are made
		// children of PlayerN; only the first gun it finds stays active.
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		Make("PlayerCam", player, Vector3.zero).AddComponent<Camera>();
		Make("Sniper", player, Vector3.zero).AddComponent<Gun>();
		Gun rifle = Make("Rifle", player, Vector3.zero).AddComponent<Gun>();
		// The Rifle holds 10 rounds with zoom 1 to 4; the Sniper keeps Gun's defaults of 5 rounds
		// and zoom 2 to 8.
		rifle.magazine = rifle.bullets = 10;
		rifle.minZoom = 1;
		rifle.maxZoom = 4;

		GameObject hud = Make("MobileControlls", null, Vector3.zero);
		Button("ShootingBtn", hud, .82f, .08f, 160, 160);
		Button("ZommingBtn", hud, .68f, .08f, 128, 128);
		Button("BulletReloadBtn", hud, .82f, .4f, 112, 112);
		Button("GunChangeBtn", hud, .68f, .4f, 112, 112);
		Button("zP", hud, .6f, .3f, 48, 43);
		Button("zM", hud, .6f, .2f, 48, 43);
		Button("hideMe", hud, .45f, .02f, 128, 108);
		Button("PuaseButton", hud, .02f, .88f, 64, 64);
		Button("timerpatch", null, .42f, .88f, 200, 60);
		Button("GunView", null, .02f, .3f, 200, 100);

		GUITexture icon = Button("healthBar", null, .02f, .8f, 154, 36);
		healthBar health = icon.gameObject.AddComponent<healthBar>();
		health.btn = icon;
		health.btn1 = Art("health80");
		health.btn2 = Art("health60");
		health.btn3 = Art("health40");
		health.btn4 = Art("health20");
		health.blood = Button("blood", null, 0, 0, 1280, 720);

		GameObject pause = Make("PausePage", null, Vector3.zero);
		Button("Blackpatch", pause, 0, 0, 1280, 720);
		Button("Pause_BG", pause, .25f, .1f, 640, 480);
		Button("pauseTitle", pause, .3f, .75f, 512, 158);
		Button("CloseBtn", pause, .7f, .65f, 128, 115);
		Button("Reset", pause, .2f, .4f, 218, 72);
		Button("Home_BT", pause, 0, .2f, 218, 72);
		Button("More_BT", pause, .415f, .2f, 218, 72);

		GameObject flow = Make("LevelScript", null, Vector3.zero);
		flow.AddComponent<levelScript>();
		LevelTarget target = flow.AddComponent<LevelTarget>();
		// LevelTarget.Awake copies these into the statics that levelScript checks, and four
		// enemies are built below, one for each target.
		target.seconds = 120;
		target.targets = 4;
		// LevelFail sits on the same object as levelScript because Level_Fail uses SendMessage,
		// which reaches only the components of its own GameObject.
		flow.AddComponent<LevelFail>();

		GameObject music = Make("PlayBgSound", null, Vector3.zero);
		// PlayBgSound.Start plays through the object's audio, so the AudioSource goes on the same
		// object.
		music.AddComponent<AudioSource>();
		PlayBgSound sound = music.AddComponent<PlayBgSound>();
		sound.calm = new AudioClip { name = "calm" };
		sound.alert = new AudioClip { name = "alert" };

		// The enemies stand 60 units in front of the player, at these yaw angles from straight ahead.
		Enemy("charecter0", typeof(charecter1Animations), ground, 0);
		Enemy("charecter1", typeof(charecter2Animations), ground, 5);
		Enemy("charecter2", typeof(charecter3Animations), ground, -5);
		Enemy("charecter3", typeof(charecter4Animations), ground, 10);
		Make("dest1", null, ground + new Vector3(0, 0, 5));
		Make("dest2", null, ground);
		Make("dest3", null, ground + new Vector3(3, 0, 5));
		Box("obstacle", null, ground + new Vector3(0, 0, 40), new Vector3(0, .5f, 0), new Vector3(4, 1, 1), true).gameObject.tag = "obj";
		// The finish line crosses 10 units ahead of the ground point, between the player and the
		// enemies 60 units out, and spans 80 units.
		Box("finishLine", null, ground + new Vector3(0, 0, 10), new Vector3(0, 1, 0), new Vector3(80, 2, .5f), true).gameObject.AddComponent<enemyTrigger>();
	}

	static void Enemy(string name, Type script, Vector3 ground, float angle)
	{
		// This is the offset (0, 0, 60) turned by the yaw: at 0 degrees the enemy is at ground +
		// (0, 0, 60), and at 10 degrees about (10.42, 0, 59.09) from it.
		GameObject enemy = Make(name, null, ground + Quaternion.Euler(0, angle, 0) * new Vector3(0, 0, 60));
		// Turning 180 degrees past its bearing faces the enemy back toward the ground point.
		enemy.transform.rotation = Quaternion.Euler(0, 180 + angle, 0);
		Animation animation = enemy.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip { name = clip, length = 1 }, clip);
		// GunHanddle.Shoot scores only colliders named bodyHits and head and takes the enemy from
		// their parent, so both are children of the enemy.
		Box("bodyHits", enemy, Vector3.zero, new Vector3(0, .75f, 0), new Vector3(.8f, 1.5f, .5f), false);
		Box("head", enemy, Vector3.zero, new Vector3(0, 1.7f, 0), new Vector3(.4f, .4f, .4f), false);
		Camera cam = Make("closeUpCam", enemy, new Vector3(0, 1.7f, 6)).AddComponent<Camera>();
		// Depth -1 draws this camera beneath any camera of depth 0.
		cam.depth = -1;
		Component behaviour = enemy.AddComponent(script);
		// The script type varies, so its public cam and tweenPos fields are set by reflection;
		// every type passed in needs both.
		script.GetField("cam").SetValue(behaviour, cam);
		// The close-up ends in front of the enemy, looking down at it.
		Transform tweenPos = Make("tweenPos", enemy, new Vector3(0, 2.4f, 2)).transform;
		// The yaw equals the bearing, so from its place in front of the enemy the camera faces
		// back at it, pitched 20 degrees down.
		tweenPos.rotation = Quaternion.Euler(20, angle, 0);
		script.GetField("tweenPos").SetValue(behaviour, tweenPos);
	}

	public static void LoadingScreen()
	{
		// Loading.Start loads the scene named in Loading.levelName.
		Make("Loading", null, Vector3.zero).AddComponent<Loading>();
	}

	public static void LevelComplete()
	{
		EndScreen("title", "bg", "achvmnt", "leader", "blackbg", "f_b", "more", "next", "home");
		string[] texts = { "timeBonusScoreTxt", "currentTargetTxt", "headShotTxt", "levelBonusTxt", "levelScoreTxt", "moneyTxt", "totalMoney" };
		// The texts stack downward from y .7 in steps of .06: .7, .64, .58 and so on.
		for (int i = 0; i < texts.Length; i++)
			Make(texts[i], null, new Vector3(.55f, .7f - i * .06f, 1)).AddComponent<GUIText>();
		Make("LevelComplete", null, Vector3.zero).AddComponent<levelComplete>();
	}

	public static void LevelFailed()
	{
		EndScreen("title", "bg", "achvmnt", "leader", "blackbg", "retry", "home");
		Make("totalMoney", null, new Vector3(.4f, .5f, 1)).AddComponent<GUIText>();
		Make("LevelFailed", null, Vector3.zero).AddComponent<levelFailed>();
	}

	// The end screens' textures; the scripts size them, the scene places them.
	static void EndScreen(params string[] names)
	{
		foreach (string name in names)
		{
			Vector2 at;
			switch (name)
			{
				case "next": case "retry": at = new Vector2(.6f, .15f); break;
				case "home": at = new Vector2(.15f, .15f); break;
				case "more": at = new Vector2(.42f, .03f); break;
				case "f_b": at = new Vector2(.42f, .16f); break;
				case "leader": at = new Vector2(.25f, .3f); break;
				case "achvmnt": at = new Vector2(.6f, .3f); break;
				case "title": at = new Vector2(.32f, .8f); break;
				case "bg": at = new Vector2(.2f, .1f); break;
				default: at = Vector2.zero; break;
			}
			// Width and height are 0 because the scripts size these textures; a name the switch
			// lacks, such as blackbg, sits at the origin.
			Button(name, null, at.x, at.y, 0, 0);
		}
	}
}
