/*
 * SelectWorld stores the world number, hides this page, then opens the menu's level selection
 * page.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour {
	public static int selectedWorld = 1;

	public void Open () {
		gameObject.SetActive (true);
	}

	// World buttons: 1 or 2.
	public void SelectWorld (int world) {
		selectedWorld = world;
		gameObject.SetActive (false);
		Menu_BikeMaster.instance.lvlSelection.Open ();
	}
}
