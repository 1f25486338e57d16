/*
 * Open shows the user levels page by activating its GameObject.
 */
using UnityEngine;

public class UserLevels_BM : MonoBehaviour {

	public void Open () {
		gameObject.SetActive (true);
	}
}
