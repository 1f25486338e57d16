using UnityEngine;

/// <summary>
/// The level selection page. Its child LevelButtonsCreator_BM builds the tiles when it is shown.
/// </summary>
public class LevelSelection_BikeMaster : MonoBehaviour {
	// The selected level's number, from 1.
	public static int SelectedLevel = 1;

	public void Open () {
		gameObject.SetActive (true);
	}
}
