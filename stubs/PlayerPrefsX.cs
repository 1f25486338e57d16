// Stand-in for PlayerPrefsX, an outside helper script: stores an int array as one PlayerPrefs string.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(",", values)); }

	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved == "" ? new int[0] : System.Array.ConvertAll(saved.Split(','), int.Parse);
	}
}
