/*
 * Names the PlayerPrefs keys for coins, daily bonus and per-world level data; AddCoins adds to the
 * saved coin total, starting from 0 when none is saved, so 0 plus 50 gives 50.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public static string SavedGameCoins = "SavedGameCoins";
	public static string DailyBonusData = "DailyBonusData";
	public static string DailyBonusIndex = "DailyBonusIndex";
	public static string FreeCoinsCount = "FreeCoinsCount";
	// One key a world: the unlock counts that LevelButtonsCreator_BM reads.
	public static string[] LevelsData = { PlayerPrefManager.levels_Wa_Unlocked, PlayerPrefManager.levels_Wb_Unlocked };
	public static string[] LevelStarsData = { "LevelStars_Wa", "LevelStars_Wb" };

	public static void AddCoins (int coins, bool showAnimation) {
		PlayerPrefs.SetInt (SavedGameCoins, PlayerPrefs.GetInt (SavedGameCoins) + coins);
	}
}
