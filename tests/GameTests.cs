/*
 * Runs the game headlessly under xUnit. Each test starts a level or loads a scene, feeds
 * Program.Command strings such as touch, tap, drag, wait and button, and advances frames with
 * Host.Frame. It then checks scene objects, the game's static fields, Host.Labels and printed
 * console lines. That state lives in statics (LevelSelection, levelScript, Time, PlayerPrefs and
 * others) that outlast a test, so Play and several tests set what they depend on first. The
 * assembly attribute turns off parallel runs, so tests cannot interleave on that state or on the
 * redirected Console.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the example's scenes, as the example joins the scripts.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this holds only the current test's Console
	/// lines, which include every Debug.Log and Debug.LogError. A Debug line that was printed on
	/// the frame before is not printed again.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
	}

	/// <summary>
	/// Time.timeScale is static, and a pause or slow close-up in an earlier test can leave it at 0
	/// or 0.5. It is set back to 1 here, and Scenes.ended is cleared so later checks see only what
	/// this test ends.
	/// </summary>
	static void Play(int level)
	{
		Scenes.Register();
		Scenes.ended = null;
		Time.timeScale = 1;
		Program.Start(level);
	}

	/// <summary>
	/// Application.LoadLevel only records the scene name; the switch happens at the start of the
	/// next frame, which Host.Frame runs.
	/// </summary>
	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Command(line);
	}

	/// <summary>
	/// The lambda has no activity check, so unlike GameObject.Find this also returns inactive
	/// objects such as the hidden PausePage. A missing name gives null, and Get&lt;T&gt; then
	/// throws.
	/// </summary>
	static GameObject Get(string name) { return Host.Objects.Find(g => g.name == name); }
	static T Get<T>(string name) where T : class { return Get(name).GetComponent<T>(); }
	static float Fov { get { return Get<Camera>("PlayerCam").fieldOfView; } }
	/// <summary>
	/// Maps Euler angles from 0..360 to -180..180 (355 becomes -5), so small turns either way
	/// compare directly.
	/// </summary>
	static float Angle(float degrees) { return degrees > 180 ? degrees - 360 : degrees; }
	static double Deg(double radians) { return radians * 180 / Math.PI; }

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	// Drags the aim onto an enemy's head or body, then shoots by touch.
	static void ShootAt(string enemy, bool head)
	{
		Transform player = Get("PlayerN").transform;
		// Aims 1.7 units above the enemy's origin for the head and 0.75 for the body.
		Vector3 d = Get(enemy).transform.position + new Vector3(0, head ? 1.7f : .75f, 0) - player.position;
		// Yaw and pitch are the turn still needed from the player's current facing, and pitch is
		// negated because a positive Euler x tilts the view down. Unzoomed, a drag moves 4 pixels
		// per degree and drag y runs opposite to pitch, so drag 20 -8 gives yaw 5 and pitch 2.
		double yaw = Deg(Math.Atan2(d.x, d.z)) - Angle(player.eulerAngles.y);
		double pitch = -Deg(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))) - Angle(player.eulerAngles.x);
		// InvariantCulture keeps a dot as the decimal sign whatever the machine's locale.
		Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", yaw * 4, -pitch * 4), "touch ShootingBtn");
	}

	// ---- One test a job ----

	[Fact]
	public void LevelStartPlacesThePlayerFitsTheHudHidesThePauseAndStartsTheCountdown()
	{
		Host.SetScreen(640, 360);
		Play(3);
		Host.SetScreen(1280, 720);
		Near(new Vector3(104.11f, 39.9f, -7.3f), Get("PlayerN").transform.position);
		Assert.Equal(80, Get<GUITexture>("ShootingBtn").pixelInset.width, 3);
		Assert.False(Get("PausePage").activeInHierarchy);
		// The countdown is the first label drawn and starts at two minutes.
		Assert.Equal("02:00", Host.Labels[0]);
		Assert.Contains("Ad actions for page INGAME, level 3", output.ToString());
		LevelSelection.clickedLevel = 0;
		Load("LEVEL1");
		Near(new Vector3(-31.93f, 32.25f, -10.37f), Get("PlayerN").transform.position);
	}

	[Fact]
	public void TouchControlsShootZoomReloadSwitchAndPause()
	{
		Play(1);
		Gun sniper = Get<Gun>("Sniper");
		// The button and then a raw screen point each fire once, taking the magazine from 5 to 3.
		Do("touch ShootingBtn", "touch 1180 620");
		Assert.Equal(3, sniper.bullets);
		Do("touch BulletReloadBtn");
		Assert.Equal(5, sniper.bullets);
		// Zooming gives a field of view of 30 and each zP narrows it by 10; zM followed by a touch
		// at 980 620 leaves it at 60.
		Do("touch ZommingBtn");
		Assert.Equal(30, Fov);
		Do("touch zP");
		Assert.Equal(20, Fov);
		Do("touch zM", "touch 980 620");
		Assert.Equal(60, Fov);
		Do("touch GunChangeBtn");
		Assert.True(Get("Rifle").activeInHierarchy);
		Assert.False(sniper.gameObject.activeInHierarchy);
		// A finger resting on the change button while another taps elsewhere switches nothing.
		Vector2 held = Get<GUITexture>("GunChangeBtn").GetScreenRect().center;
		Host.SetTouches(new Touch { position = held, phase = TouchPhase.Stationary }, new Touch { position = new Vector2(700, 600), phase = TouchPhase.Began, fingerId = 1 });
		Host.Frame();
		Assert.True(Get("Rifle").activeInHierarchy);
		Do("touch PuaseButton");
		Assert.True(Get("PausePage").activeInHierarchy);
		Assert.Equal(0, Time.timeScale);
		Do("tap CloseBtn");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DragsAimAndMoveAndJumpLifts()
	{
		Play(1);
		Transform player = Get("PlayerN").transform;
		Vector3 start = player.position;
		// 20 pixels right turns yaw to 5 and -8 pixels turns pitch to 2. Zoomed, a 5-pixel drag
		// turns a further 10 degrees, from 5 to 15.
		Do("drag 20 -8");
		Assert.Equal(5, Angle(player.eulerAngles.y), 2);
		Assert.Equal(2, Angle(player.eulerAngles.x), 2);
		Assert.True(player.position.x > start.x);
		Do("touch ZommingBtn", "drag 5 0");
		Assert.Equal(15, Angle(player.eulerAngles.y), 2);
		float ground = player.position.y;
		// Jump lifts the player at once; two seconds later it is back at the starting height.
		Do("button Jump");
		Assert.True(player.position.y > ground);
		Do("wait 2");
		Assert.Equal(ground, player.position.y, 3);
	}

	[Fact]
	public void PausePageHidesTheHudStopsTimeAndOffersCloseMoreResetAndHome()
	{
		Play(1);
		Do("tap PuaseButton");
		Assert.False(Get("MobileControlls").activeInHierarchy || Get("healthBar").activeInHierarchy || Get("GunView").activeInHierarchy);
		Assert.True(Get("PausePage").activeInHierarchy);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(30, Fov);
		Do("tap More_BT");
		Assert.Contains("Opens more games", output.ToString());
		Do("tap CloseBtn");
		Assert.True(Get("MobileControlls").activeInHierarchy && Get("healthBar").activeInHierarchy && Get("GunView").activeInHierarchy);
		Assert.False(Get("PausePage").activeInHierarchy);
		Assert.Equal(1, Time.timeScale);
		GameObject player = Get("PlayerN");
		// Reset reloads LEVEL1, so PlayerN is a new object and time runs again.
		Do("tap PuaseButton", "tap Reset");
		Assert.NotSame(player, Get("PlayerN"));
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.1", "tap PuaseButton", "tap Home_BT");
		Assert.Equal("Menu", Scenes.ended);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HideZoomsOutStepsTheZoomDownAndSlidesToTheHidingPointAndBack()
	{
		Play(2);
		// Four zP steps take the zoomed view from 30 down to 10.
		Do("touch ZommingBtn", "touch zP", "touch zP", "touch zP", "touch zP");
		Assert.Equal(10, Fov);
		// Hiding takes a second and resets the view to 60. Zooming while hidden gives 20, and
		// hiding again slides to a second point.
		Do("tap hideMe", "wait 1");
		Assert.Equal(60, Fov);
		Assert.True(levelScript.isHiding);
		Near(new Vector3(-16.2f, 33.12f, 90.8f), Get("PlayerN").transform.position);
		Do("touch ZommingBtn");
		Assert.Equal(20, Fov);
		Do("tap hideMe", "wait 1");
		Assert.False(levelScript.isHiding);
		Near(new Vector3(-16.29f, 36.33f, 92.28f), Get("PlayerN").transform.position);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsHidesWhilePausedAndFailsAtZero()
	{
		Play(1);
		// Moving the start back 30 seconds leaves 1:30 of the two minutes. The later 90 takes it
		// past zero, and the level fails a frame on.
		FPSInputController.startTime -= 30;
		Host.Frame();
		Assert.Equal("01:30", Host.Labels[0]);
		Assert.Equal(1, timerClass.minuteRemaining);
		Assert.Equal(30, timerClass.timeRemaining);
		Do("tap PuaseButton");
		// No countdown label is drawn while paused.
		Assert.Empty(Host.Labels);
		Do("tap CloseBtn");
		FPSInputController.startTime -= 90;
		Do("wait 0.1");
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void AHeadShotKillsAndCountsAndReloadRefillsTheMagazine()
	{
		Play(1);
		// Object charecterN carries the charecter(N+1)Animations script, as
		// Get<charecter2Animations>("charecter1") shows. This head shot kills charecter0 and uses
		// one of 5 bullets.
		ShootAt("charecter0", true);
		Assert.False(charecter1Animations.isAlive);
		Assert.Equal(1, levelScript.currentTarget);
		Assert.Equal(1, levelComplete.headShot);
		Assert.Equal(4, Get<Gun>("Sniper").bullets);
		Do("touch BulletReloadBtn");
		Assert.Equal(5, Get<Gun>("Sniper").bullets);
	}

	[Fact]
	public void EnemiesWalkIdleAndReactAndAKillPlaysTheSlowCloseUp()
	{
		Play(2);
		Vector3 walker = Get("charecter0").transform.position;
		Do("wait 3.1");
		// After 3.1 seconds charecter0 has walked more than 3 units towards negative z, while
		// charecter1 idles and the music is calm.
		Assert.True(Get("charecter0").transform.position.z < walker.z - 3);
		Assert.Equal("idle", Host.Playing(Get<Animation>("charecter1")));
		Assert.Equal("calm", Get<AudioSource>("PlayBgSound").clip.name);
		// A body hit on charecter1 sets off the others within 1.2 seconds: one shoots, one runs,
		// player health drops to 95 and the music turns to alert.
		ShootAt("charecter1", false);
		Do("wait 1.2");
		Assert.True(charecter2Animations.isShooting);
		Assert.True(charecter3Animations.canRun);
		Assert.Equal(95, levelScript.playerHealth);
		Assert.Equal("alert", Get<AudioSource>("PlayBgSound").clip.name);
		// A kill plays the close-up at half speed for about 4 seconds, then restores time and
		// leaves the close-up camera pitched 20 degrees.
		ShootAt("charecter0", true);
		Assert.Equal(.5f, Time.timeScale);
		Assert.True(Get<charecter1Animations>("charecter0").cam.gameObject.activeInHierarchy);
		Do("wait 4.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(20, Get<charecter1Animations>("charecter0").cam.transform.eulerAngles.x, 1.0);
		Assert.Equal(1, levelScript.currentTarget);
		Assert.Equal("LEVEL2", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyShotsCostHealthUntilThePlayerHides()
	{
		Play(6);
		ShootAt("charecter1", false);
		Do("wait 1.2");
		// On level 6 each enemy shot costs 10 health and turns the blood overlay on.
		Assert.Equal(90, levelScript.playerHealth);
		Assert.True(Get<GUITexture>("blood").enabled);
		// Alerted again by its partner's hurt, it keeps one shot every 3 seconds.
		ShootAt("charecter2", false);
		Do("wait 3");
		Assert.Equal(80, levelScript.playerHealth);
		Do("tap hideMe", "wait 3");
		Assert.Equal(80, levelScript.playerHealth);
	}

	[Fact]
	public void AnEnemyReachingTheFinishLineFailsTheLevel()
	{
		Play(1);
		// With nobody shot, 45 seconds is enough for an enemy to reach the finish line.
		Do("wait 45");
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteScoresBanksUnlocksAndOffersItsButtons()
	{
		// Money and score are read first because PlayerPrefs keeps them across tests.
		LevelSelection.unlockLevels = 1;
		int money = PlayerPrefs.GetInt("TotalMoney"), score = PlayerPrefs.GetInt("TotalScore");
		Play(1);
		foreach (string enemy in new[] { "charecter0", "charecter1", "charecter2", "charecter3" })
		{
			ShootAt(enemy, true);
			// Each 4.2-second wait outlasts the slow close-up before the next shot.
			Do("wait 4.2");
		}
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(2, LevelSelection.unlockLevels);
		Assert.Equal(3, levelComplete.timeBonusAssigned);
		// The sum, 2350, is also the level score text and the amount both saved totals grow by.
		Assert.Equal(150 + 4 * 150 + 4 * 150 + 1000, LevelSelection.levelScore);
		Assert.Equal(money + LevelSelection.levelScore, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(score + LevelSelection.levelScore, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("LEVEL SCORE:2350", Get<GUIText>("levelScoreTxt").text);
		Do("wait 1.1", "tap leader", "tap leader", "tap achvmnt", "tap more", "tap f_b");
		string shown = output.ToString();
		Assert.Contains("Ad actions for page LEVELCOMPLETE", shown);
		Assert.Contains("Leaderboard LEADERBOARD_ID: best score " + PlayerPrefs.GetInt("TotalScore"), shown);
		Assert.Contains("ACHIEVEMENT_LEVEL_1", shown);
		Assert.Contains("Opens more games", shown);
		Assert.Contains("Opens the Facebook post", shown);
		// While the more-games view counts as showing, next does nothing.
		WebViewTest.ismoreGamesShowing = true;
		Do("tap next");
		WebViewTest.ismoreGamesShowing = false;
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Do("tap next", "wait 0.1");
		Assert.Equal(2, LevelSelection.clickedLevel);
		Assert.Equal("SelectGun", Scenes.ended);
		Load("LevelComplete");
		Do("tap home", "wait 0.1");
		Assert.Equal("Menu", Scenes.ended);
	}

	[Fact]
	public void LevelFailedShowsTheMoneyAndRetriesOrGoesHome()
	{
		PlayerPrefs.SetInt("TotalMoney", 700);
		LevelSelection.clickedLevel = 4;
		Load("LevelFailed");
		Do("wait 0.4");
		Assert.Equal("Total Money : 700", Get<GUIText>("totalMoney").text);
		Assert.Contains("Ad actions for page LEVELFAIL", output.ToString());
		Do("tap retry", "wait 0.1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		Load("LevelFailed");
		// Cleared so the check sees only the end that home causes.
		Scenes.ended = null;
		Do("tap home", "wait 0.1");
		Assert.Equal("Menu", Scenes.ended);
	}

	[Fact]
	public void LoadingGoesOnToTheNamedScene()
	{
		Scenes.Register();
		Loading.levelName = "LevelFailed";
		// Loading's own LoadLevel takes effect only on the frame after, hence the second
		// Host.Frame.
		Load("Loading");
		Host.Frame();
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void TheIosLoaderGivesTheSdkTheFactorysIosImplementation()
	{
		Scenes.Register();
		Assert.Same(FB.FBComponentFactory.GetComponent<FB.IOSFacebook>(), Scenes.StartFacebook());
	}

	// ---- The rules the jobs rest on ----

	static int TimeBonus(int level, int minutes, int seconds)
	{
		// levelComplete reads the level and time left from these statics when LevelComplete loads.
		LevelSelection.clickedLevel = level;
		timerClass.minuteRemaining = minutes;
		timerClass.timeRemaining = seconds;
		Load("LevelComplete");
		return levelComplete.timeBonusAssigned;
	}

	[Fact]
	public void TimeBonusFollowsEachLevelsBranches()
	{
		Scenes.Register();
		// Each level has its own cut-offs: on level 8, 1:10 left gives 3, 0:31 gives 2 and 1:00
		// gives 1.
		Assert.Equal(3, TimeBonus(1, 1, 31));
		Assert.Equal(2, TimeBonus(1, 1, 20));
		Assert.Equal(2, TimeBonus(1, 0, 30));
		Assert.Equal(1, TimeBonus(1, 1, 5));
		Assert.Equal(3, TimeBonus(2, 1, 1));
		Assert.Equal(2, TimeBonus(3, 0, 45));
		Assert.Equal(1, TimeBonus(2, 0, 30));
		Assert.Equal(3, TimeBonus(8, 1, 10));
		Assert.Equal(2, TimeBonus(8, 0, 31));
		Assert.Equal(1, TimeBonus(8, 1, 0));
		Assert.Equal(400, levelComplete.timeBonusScore);
	}

	[Fact]
	public void OnlyTheHighestLevelReachedUnlocksAnother()
	{
		Scenes.Register();
		LevelSelection.unlockLevels = 6;
		// Completing level 3 with 6 unlocked changes nothing; completing level 6 unlocks 7 and
		// saves it.
		TimeBonus(3, 1, 1);
		Assert.Equal(6, LevelSelection.unlockLevels);
		TimeBonus(6, 1, 1);
		Assert.Equal(7, LevelSelection.unlockLevels);
		Assert.Equal(7, PlayerPrefs.GetInt("unlockLevels"));
	}

	[Fact]
	public void HurtEnemiesRunShootOrAlertByLevel()
	{
		Play(1);
		ShootAt("charecter1", false);
		Do("wait 1.2");
		Assert.True(charecter2Animations.canRun);
		Assert.False(charecter2Animations.isShooting || charecter3Animations.canRun);

		Play(2);
		ShootAt("charecter2", false);
		Do("wait 1.2");
		Assert.True(charecter2Animations.isShooting && charecter3Animations.canRun);
		Assert.False(charecter4Animations.canRun);

		Play(3);
		ShootAt("charecter2", false);
		Do("wait 1.2");
		Assert.True(charecter4Animations.canRun);

		Play(5);
		ShootAt("charecter3", false);
		Do("wait 1.2");
		Assert.True(charecter4Animations.isShooting);
		Assert.Equal(90, levelScript.playerHealth);
		Assert.False(charecter2Animations.isShooting);
	}

	[Fact]
	public void AKilledEnemyAlertsTheOthersExceptCharecter4OnLevels5To10()
	{
		Play(7);
		ShootAt("charecter3", true);
		Do("wait 1");
		Assert.False(charecter2Animations.isShooting);
		Play(2);
		ShootAt("charecter3", true);
		Do("wait 1");
		Assert.True(charecter2Animations.isShooting);
		Assert.True(charecter3Animations.canRun);
	}

	[Fact]
	public void HealthStepsTheIconAndIgnoresHitsWhileHidingOrAtZero()
	{
		Play(1);
		healthBar health = Get<healthBar>("healthBar");
		GUITexture icon = Get<GUITexture>("healthBar");
		string[] steps = { "health80", "health60", "health40", "health20" };
		foreach (string step in steps)
		{
			// Each 20-point hit steps the icon down one texture.
			health.CheckForHelath(20);
			Assert.Equal(step, icon.texture.name);
		}
		// A hit while hiding is ignored, leaving 20. Then 25 takes it to -5, the second 25 is
		// ignored at or below zero, and the next frame fails the level.
		levelScript.isHiding = true;
		health.CheckForHelath(20);
		Assert.Equal(20, levelScript.playerHealth);
		levelScript.isHiding = false;
		health.CheckForHelath(25);
		health.CheckForHelath(25);
		Assert.Equal(-5, levelScript.playerHealth);
		Host.Frame();
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void OnLevel4TheFinishLineFailsOnlyWhileCharecter3Lives()
	{
		Play(4);
		// Object charecter2 carries charecter3Animations. Once it is dead, charecter3 on the
		// finish line no longer fails level 4.
		ShootAt("charecter2", true);
		Do("wait 4.1");
		Get("charecter3").transform.position = Get("finishLine").transform.position;
		Do("wait 0.1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		Play(4);
		Get("charecter3").transform.position = Get("finishLine").transform.position;
		Do("wait 0.1");
		Assert.Equal("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void ABodyHitHurtsThenKillsAndDeadEnemiesAndAnEmptyMagazineDoNothing()
	{
		Play(1);
		ShootAt("charecter1", false);
		Assert.True(charecter2Animations.isAlive);
		Assert.Equal(0, levelScript.currentTarget);
		ShootAt("charecter1", false);
		Assert.False(charecter2Animations.isAlive);
		Assert.Equal(1, levelScript.currentTarget);
		Do("wait 4.1");
		Assert.Equal(20, Get<charecter2Animations>("charecter1").cam.transform.eulerAngles.x, 1.0);
		// Shooting the dead charecter1 counts nothing. After five shots in all the magazine is
		// empty, so the head shot on charecter0 leaves it alive.
		ShootAt("charecter1", true);
		Assert.Equal(1, levelScript.currentTarget);
		Assert.Equal(0, levelComplete.headShot);
		Do("touch ShootingBtn", "touch ShootingBtn");
		ShootAt("charecter0", true);
		Assert.True(charecter1Animations.isAlive);
		Assert.Contains("Magazine empty", output.ToString());
	}

	[Fact]
	public void TouchShootingWaitsWhileTimeIsStoppedAndOneGunCannotSwitch()
	{
		Play(1);
		// Shooting while paused fires nothing. With Guncount 1, neither touch nor tap switches
		// away from the sniper.
		Do("touch PuaseButton", "touch ShootingBtn");
		Assert.Equal(5, Get<Gun>("Sniper").bullets);
		Play(1);
		SelectGun.Guncount = 1;
		Do("touch GunChangeBtn", "tap GunChangeBtn");
		Assert.True(Get("Sniper").activeInHierarchy);
	}
}
