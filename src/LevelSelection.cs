using UnityEngine;

/// <summary>
/// The chosen level and progress. The level-selection screen that sets clickedLevel is not part of
/// these sources.
/// </summary>
public class LevelSelection : MonoBehaviour {
	public static int clickedLevel;
	public static int unlockLevels;
	public static int levelScore;
}
