/*
 * LoadTheLevel passes the scene name straight to Application.LoadLevel.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	public static void LoadTheLevel (string sceneName) {
		Application.LoadLevel (sceneName);
	}
}
