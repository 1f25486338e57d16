/*
 * Open shows the page, then raises isThemesOpenEvent if anything has subscribed.
 */
using UnityEngine;

public class ThemesList : MonoBehaviour {
	public static event System.Action isThemesOpenEvent;

	public void Open () {
		gameObject.SetActive (true);
		if (isThemesOpenEvent != null)
			isThemesOpenEvent ();
	}
}
