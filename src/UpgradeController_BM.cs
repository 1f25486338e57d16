using UnityEngine;

public class UpgradeController_BM : MonoBehaviour {
	// Set only by the purchase of product 11.
	static string AllBikesUnlocked = "AllBikesUnlocked";

	public static bool IsAllBikesUnlocked () {
		return PlayerPrefs.GetInt (AllBikesUnlocked) == 1;
	}
}
