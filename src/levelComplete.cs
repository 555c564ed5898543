/*
 * Scores a finished level and shows the results screen. Start sizes the named GUI objects to the
 * screen and unlocks the next level when the finished one was the highest reached. It then picks a
 * time multiplier from 1 to 3 from timerClass and calls updateScore. updateScore computes the
 * level score, adds it to the saved money and score totals and fills the text fields. Only after
 * that is the saved total submitted to the leaderboard, and an ad and an achievement check follow
 * on timers.
 */
using UnityEngine;

public class levelComplete : MonoBehaviour
{
	/// <summary>
	/// The score parts are static, so they stay readable after this screen is gone; headShot is
	/// read here but never assigned in this class.
	/// </summary>
	public static int timeBonusScore;
	public static int timeBonusValue;
	public static int timeBonusAssigned;
	public static int targetKilled;
	public static int targetKilledScore;
	public static int headShotAssigned;
	public static int headShotScore;
	public static int headShot;
	public static int levelBonusScore;
	GUITexture blackBg, bg, _achvmnt, _leader, title, More_BT, _f_b;
	
	GUIText timeBonusScoreTxt;
	GUIText currentTargetTxt;
	GUIText headShotTxt;
	GUIText levelBonusTxt;
	GUIText levelScoreTxt;
	GUIText moneyTxt;
	GUIText totalMoney;
	GUITexture next;
	GUITexture home;
	void Start ()
	{
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect (0, 0, Screen.width * 0.35f, Screen.height * 0.13f);
		bg = GameObject.Find ("bg").guiTexture;
		bg.pixelInset = new Rect (0, 0, Screen.width * 0.6f, Screen.height * 0.8f);
		_achvmnt = GameObject.Find ("achvmnt").guiTexture;
		_achvmnt.pixelInset = new Rect (0, 0, Screen.width * 0.105f, Screen.height * 0.07f);
		_leader = GameObject.Find ("leader").guiTexture;
		_leader.pixelInset = new Rect (0, 0, Screen.width * 0.105f, Screen.height * 0.07f);
		blackBg = GameObject.Find ("blackbg").guiTexture;
		blackBg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		timeBonusScoreTxt = GameObject.Find ("timeBonusScoreTxt").guiText;
		// Fonts scale with screen width: on a screen 900 pixels wide, each text gets size 20.
		timeBonusScoreTxt.fontSize = Screen.width / 45;
		
		currentTargetTxt = GameObject.Find ("currentTargetTxt").guiText;
		currentTargetTxt.fontSize = Screen.width / 45;
		
		headShotTxt = GameObject.Find ("headShotTxt").guiText;
		headShotTxt.fontSize = Screen.width / 45;
		
		levelBonusTxt = GameObject.Find ("levelBonusTxt").guiText;
		levelBonusTxt.fontSize = Screen.width / 45;
		
		levelScoreTxt = GameObject.Find ("levelScoreTxt").guiText;
		levelScoreTxt.fontSize = Screen.width / 45;
		
		moneyTxt = GameObject.Find ("moneyTxt").guiText;
		moneyTxt.fontSize = Screen.width / 45;
		
		totalMoney = GameObject.Find ("totalMoney").guiText;
		totalMoney.fontSize = Screen.width / 45;
		
		_f_b = GameObject.Find ("f_b").guiTexture;
		_f_b.pixelInset = new Rect (0, 0, Screen.width * 0.16f, Screen.height * 0.056f);
		 
		More_BT = GameObject.Find("more").guiTexture;
		More_BT.pixelInset = new Rect (0, 0, Screen.width * 0.17f, Screen.height * 0.1f);
		
		Debug.Log ("timeRemaining" + timerClass.timeRemaining); 
		
		next = GameObject.Find ("next").guiTexture;
		next.pixelInset = new Rect (0, 0, Screen.width * 0.26f, Screen.height * 0.08f);
		home = GameObject.Find ("home").guiTexture;
		home.pixelInset = new Rect (0, 0, Screen.width * 0.23f, Screen.height * 0.08f);
		// Replaying an older level unlocks nothing. Finishing the highest level reached, for
		// example level 4 with unlockLevels 4, raises unlockLevels to 5, saves it and adds one to
		// the saved currentLevel.
		if (LevelSelection.clickedLevel >= LevelSelection.unlockLevels) {
			LevelSelection.unlockLevels = LevelSelection.clickedLevel + 1;
			PlayerPrefs.SetInt("unlockLevels",LevelSelection.unlockLevels);
			Debug.Log ("Unlockeeeeed");
			PlayerPrefs.SetInt("currentLevel",PlayerPrefs.GetInt("currentLevel")+1);
		}
		
		// Each multiplier step is worth 50 per level number, so level 3 gives 150.
		timeBonusValue = 50 * LevelSelection.clickedLevel;
		targetKilled = levelScript.currentTarget;
		
		switch (LevelSelection.clickedLevel) {
		case 1:
			// Level 1 compares seconds only: over 30 gives 3, 16 to 30 gives 2 and anything else 1.
			if (timerClass.timeRemaining > 30) {
				timeBonusAssigned = 3;
			} else if (timerClass.timeRemaining <= 30 && timerClass.timeRemaining > 15) {
				timeBonusAssigned = 2;
			} else {
				timeBonusAssigned = 1;
			}
			updateScore();
			break;

		case 2:
			// Levels 2 and up share one rule. A multiplier of 3 needs one full minute plus some
			// seconds left, and 0:31 to 0:59 left gives 2. Anything else gives 1, including
			// exactly 1:00 left or two or more minutes left.
			if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0) {
				timeBonusAssigned = 3;
			} else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30) {
				timeBonusAssigned = 2;
			} else { 
				timeBonusAssigned = 1;
			}
			updateScore ();
			break;
		case 3: 
			if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0) {
				timeBonusAssigned = 3;
			} else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30) {
				timeBonusAssigned = 2;
			} else {
				timeBonusAssigned = 1;
			}
			updateScore ();
			break;
		default:
			if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0) {
				timeBonusAssigned = 3;
			} else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30) {
				timeBonusAssigned = 2;
			} else {
				timeBonusAssigned = 1;
			}
			updateScore();	
			break;
		}
		
		// Submitted after updateScore, so the leaderboard value already includes this level's
		// score.
		PlayGameServices.submitScore(GSConfig.LB_1, (long)PlayerPrefs.GetInt("TotalScore"));
		// The ad and the achievement check are deferred with Invoke, so they run after Start has
		// finished laying out the screen.
		Invoke("LevelComAd",0.35f);
		Invoke("acchivement",1f);
	}
	void LevelComAd()
	{
		print(" add in Level complete");
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page,PlayerPrefs.GetInt("Level"));
	}
	void acchivement()
	{				
		GSConfig.checkAchievments();
	
	}	
	/// <summary>
	/// Worked example for level 2 with multiplier 2, 5 targets and 2 head shots: time bonus 100 × 2
	/// = 200, targets 5 × 200 = 1000, head shots 2 × 200 = 400, level bonus 2000, so the level
	/// score is 3600.
	/// </summary>
	void updateScore()
	{
		timeBonusScore = timeBonusValue * timeBonusAssigned;
		targetKilledScore = targetKilled * timeBonusScore;
		
		headShotAssigned = headShot * timeBonusScore;
		headShotScore = headShotAssigned;
			
		levelBonusScore = LevelSelection.clickedLevel * 1000;
			
		LevelSelection.levelScore = timeBonusScore + headShotScore + targetKilledScore + levelBonusScore;
			
		timeBonusScoreTxt.text = string.Empty + timeBonusScore.ToString ();
		currentTargetTxt.text = string.Empty + targetKilled.ToString () + " X " + timeBonusScore.ToString () + 
			" = " + targetKilledScore.ToString ();
		headShotTxt.text = string.Empty + headShot.ToString () + " X " + timeBonusScore.ToString () + " = " + headShotScore.ToString ();
		levelBonusTxt.text = string.Empty + levelBonusScore.ToString ();
		levelScoreTxt.text = "LEVEL SCORE:" + LevelSelection.levelScore.ToString ();
			
		// The same level score is added to both saved totals, and this runs once every time the
		// scene starts.
		PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + LevelSelection.levelScore);
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + LevelSelection.levelScore);
		moneyTxt.text = string.Empty + PlayerPrefs.GetInt ("TotalScore").ToString ();
		totalMoney.text = string.Empty + PlayerPrefs.GetInt ("TotalMoney").ToString ();
		Debug.Log (PlayerPrefs.GetInt ("TotalScore") + " PlayerPrefs score");
	}

	void Update ()
	{
		// All taps are ignored while the more-games view is showing. ButtonEvent tests the mouse
		// button itself, so it reacts only on the frame of a press.
		if(!WebViewTest.ismoreGamesShowing){
		ButtonEvent ();
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		}
	}
	void ButtonEvent ()
	{

		if (_leader.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			Debug.Log ("At Leadboard");
			// When the player is not signed in, the tap only starts sign-in, and a later tap opens
			// the board.
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showLeaderboard (GSConfig.LB_1, GPGLeaderboardTimeScope.ALL_TIME);
			}
		}
		if (_achvmnt.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			Debug.Log ("At Ach");
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
				} else {
				PlayGameServices.showAchievements ();
				}
		}
		if (More_BT.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			Debug.Log ("More Game");
		 	gameConfigs.moreGames();
		}
		if (_f_b.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			Debug.Log ("Face Book");
			gameConfigs.postOnFacebook();
		}
	}	
	
	void MovementControl (Vector2 position)
	{
		// The position argument goes unused; the current mouse position is tested instead. Next
		// advances clickedLevel and goes through the Loading scene to SelectGun rather than
		// straight into the level.
		if (next.GetScreenRect ().Contains (Input.mousePosition)) {
			LevelSelection.clickedLevel++;
			Debug.Log ("next unlocked level" + LevelSelection.clickedLevel);
			 
			Loading.levelName = "SelectGun";
			Application.LoadLevel("Loading");
		}
		if (home.GetScreenRect ().Contains (Input.mousePosition)) {
			 
			Loading.levelName = "menu";
			Application.LoadLevel("Loading");
		}
	}
}
