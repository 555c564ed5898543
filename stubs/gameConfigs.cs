// Stands in for the ad and promotion framework, an ad service: a plain stand-in that prints what it
// would show or open. Nothing opens the more-games view here.
using UnityEngine;

public class gameConfigs : Object
{
	public static gameConfigs mee = new gameConfigs();

	public void runActions(string page, int level)
	{
		Debug.Log("Ad actions for page " + page + ", level " + level);
	}

	public static void moreGames() { Debug.Log("Opens more games"); }
	public static void postOnFacebook() { Debug.Log("Opens the Facebook post"); }
}

public static class LoadXML
{
	public const string INGAME_page = "INGAME";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public const string LEVELFAIL_page = "LEVELFAIL";
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing;
}
