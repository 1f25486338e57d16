/*
 * Keeps the last-awakened instance in Obj, and plays its fail or complete AudioSource on request.
 */
using UnityEngine;

public class Audiomanger : MonoBehaviour {
	public static Audiomanger Obj;
	public AudioSource failSound;
	public AudioSource completeSound;

	void Awake () {
		Obj = this;
	}

	public void Levelfailsound () {
		failSound.Play ();
	}

	public void Levelcompletesound () {
		completeSound.Play ();
	}
}
