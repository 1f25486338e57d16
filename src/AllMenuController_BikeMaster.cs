using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour {
	// 1 opens the level selection when the menu scene starts.
	public static int startwithPage;

	void Start () {
		// Runs after the menu's Start, which hides the menu.
		Invoke ("OpenPage", 0);
	}

	void OpenPage () {
		if (startwithPage == 1)
			Menu_BikeMaster.instance.OpenLevelSelection ();
		else
			Menu_BikeMaster.instance.Open ();
		startwithPage = 0;
	}
}
