/*
 * Shows the level-failed screen. It sizes the named GUI objects to the screen, shows the saved
 * money total and schedules an ad. A tap then either reloads the failed level or returns to the
 * menu, in both cases by way of a loading scene.
 */
using UnityEngine;

public class levelFailed : MonoBehaviour
{
	GUITexture blackBg, bg, _achvmnt, _leader, title;
	GUIText totalMoney;
	GUITexture retry;
	GUITexture home;

	void Start ()
	{
		totalMoney = GameObject.Find ("totalMoney").guiText;
		totalMoney.fontSize = Screen.width / 45;
		retry = GameObject.Find ("retry").guiTexture;
		retry.pixelInset = new Rect (0, 0, Screen.width * 0.26f, Screen.height * 0.08f);
		home = GameObject.Find ("home").guiTexture;
		home.pixelInset = new Rect (0, 0, Screen.width * 0.23f, Screen.height * 0.08f);
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect (0, 0, Screen.width * 0.35f, Screen.height * 0.15f);
		bg = GameObject.Find ("bg").guiTexture;
		bg.pixelInset = new Rect (0, 0, Screen.width * 0.6f, Screen.height * 0.8f);
		_achvmnt = GameObject.Find ("achvmnt").guiTexture;
		_achvmnt.pixelInset = new Rect (0, 0, Screen.width * 0.105f, Screen.height * 0.07f);
		_leader = GameObject.Find ("leader").guiTexture;
		_leader.pixelInset = new Rect (0, 0, Screen.width * 0.105f, Screen.height * 0.07f);
		blackBg = GameObject.Find ("blackbg").guiTexture;
		blackBg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		// The money total is only read here; a failed level adds nothing to the saved totals.
		totalMoney.text = "Total Money : " + PlayerPrefs.GetInt ("TotalMoney").ToString ();
		// The ad runs 0.35 seconds after layout through Invoke, not inside Start.
		Invoke("LevelFailAd",0.35f);
	}
	
	void LevelFailAd()
	{
		print(" add in Level Fail");
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page,PlayerPrefs.GetInt("Level"));
	}
	
	void Update ()
	{
		// A press is handled only while the more-games view is hidden.
		if (Input.GetMouseButtonDown (0)) {
			if(!WebViewTest.ismoreGamesShowing){
				MovementControl (Input.mousePosition);
			}
		}
	}
	
	void MovementControl (Vector2 position)
	{
		if (retry.GetScreenRect ().Contains (position)) {
			Debug.Log("retry called");
			// Retry rebuilds the scene name from the level number, so level 3 loads LEVEL3 once
			// the loading scene runs.
			Loading.levelName = "LEVEL" + LevelSelection.clickedLevel;
			Application.LoadLevel("loading");
		}
		if (home.GetScreenRect ().Contains (position)) {
			Loading.levelName = "menu";
			Application.LoadLevel("Loading");
		}
	}
}
