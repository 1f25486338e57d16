/*
 * Awake stores the instance and clears isLevelCompleted; NotifyLevelComplete sets that flag and
 * opens the wired page through Instance, so a GameController must have woken first.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController Instance;
	public static bool isLevelCompleted;
	public static Vector3 savepoint;
	public static int starsCollected;
	public static int totalFails;
	public string Gamestatus;
	public LevelComplte_BikeMaster levelCompletePage;

	void Awake () {
		Instance = this;
		isLevelCompleted = false;
	}

	public static void NotifyLevelComplete (Vector3 position) {
		isLevelCompleted = true;
		Instance.levelCompletePage.Open ();
	}
}
