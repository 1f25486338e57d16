/*
 * Keeps the last-awakened bike in obj; HideControls deactivates its controls object.
 */
using UnityEngine;

public class RBike : MonoBehaviour {
	public static RBike obj;
	public GameObject controls;

	void Awake () {
		obj = this;
	}

	public void HideControls () {
		controls.SetActive (false);
	}
}
