/*
 * Names the PlayerPrefs keys for unlocked levels; getIntVal reads the int saved under a key,
 * giving defaultValue when none is saved.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour {
	public static string levelsUnlocked = "LevelsUnlocked";
	public static string levels_Wa_Unlocked = "Levels_Wa_Unlocked";
	public static string levels_Wb_Unlocked = "Levels_Wb_Unlocked";

	public static int getIntVal (string key, int defaultValue) {
		return PlayerPrefs.GetInt (key, defaultValue);
	}
}
