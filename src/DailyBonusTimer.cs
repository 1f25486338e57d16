using UnityEngine;

public class DailyBonusTimer : MonoBehaviour {
	static string ClaimTime = "DailyBonusClaimTime";

	/// <summary>
	/// Whole days since the last claim, 1 when none is saved. A claim is saved when above 0.
	/// </summary>
	public static int CheckDailyCoins () {
		int days = 1;
		if (PlayerPrefs.HasKey (ClaimTime))
			days = (int)(System.DateTime.Now - new System.DateTime (long.Parse (PlayerPrefs.GetString (ClaimTime)))).TotalDays;
		if (days > 0)
			PlayerPrefs.SetString (ClaimTime, "" + System.DateTime.Now.Ticks);
		return days;
	}
}
