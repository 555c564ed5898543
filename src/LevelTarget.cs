using UnityEngine;

/// <summary>
/// The level's seconds allowed and number of targets, set by the scene.
/// </summary>
public class LevelTarget : MonoBehaviour {
	public int seconds = 120;
	public int targets = 4;
	public static int TargetTime;
	public static int TargetCount;

	void Awake () {
		TargetTime = seconds;
		TargetCount = targets;
	}
}
