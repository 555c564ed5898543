using UnityEngine;
using System.Collections;

/// <summary>
/// The level's flow, on the object "LevelScript": health, kills and hiding for this level, and the
/// way out to the level-complete or level-failed screen.
/// </summary>
public class levelScript : MonoBehaviour {
	public static int playerHealth;
	public static int currentTarget;
	public static bool isHiding;

	void Start () {
		playerHealth = 100;
		currentTarget = 0;
		isHiding = false;
		levelComplete.headShot = 0;
	}

	// Each kill sends this; the check waits out the 2-second kill close-up.
	IEnumerator WaitForLevelComplete () {
		yield return new WaitForSeconds(2);
		if (currentTarget >= LevelTarget.TargetCount) {
			Time.timeScale = 1;
			Application.LoadLevel("LevelComplete");
		}
	}

	void LevelFailedBeforePopup () {
		Time.timeScale = 1;
		Application.LoadLevel("LevelFailed");
	}
}
