using UnityEngine;

public class LevelsManager : MonoBehaviour {
	// Zero-based index of the level being played.
	public static int levelToLoad;
}
