/// <summary>
/// Game services config: the leaderboard and one achievement for each of the levels 1 to 10.
/// The ids are placeholders.
/// </summary>
public class GSConfig {
	public const string LB_1 = "LEADERBOARD_ID";
	public static string[] levelAchievements = {
		"ACHIEVEMENT_LEVEL_1", "ACHIEVEMENT_LEVEL_2", "ACHIEVEMENT_LEVEL_3", "ACHIEVEMENT_LEVEL_4", "ACHIEVEMENT_LEVEL_5",
		"ACHIEVEMENT_LEVEL_6", "ACHIEVEMENT_LEVEL_7", "ACHIEVEMENT_LEVEL_8", "ACHIEVEMENT_LEVEL_9", "ACHIEVEMENT_LEVEL_10"
	};

	// Every level below unlockLevels has been completed.
	public static void checkAchievments () {
		for (int level = 1; level < LevelSelection.unlockLevels && level <= levelAchievements.Length; level++)
			PlayGameServices.unlockAchievement(levelAchievements[level - 1]);
	}
}
