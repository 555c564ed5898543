/*
 * Level_Fail sends LevelFailedBeforePopup to this object's scripts; mee keeps the instance that
 * woke last.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {
	public static LevelFail mee;

	void Awake () {
		mee = this;
	}

	public void Level_Fail () {
		SendMessage("LevelFailedBeforePopup");
	}
}
