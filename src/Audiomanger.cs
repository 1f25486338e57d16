using UnityEngine;

public class Audiomanger : MonoBehaviour {
	public static Audiomanger Obj;
	public AudioSource failSound;

	void Awake () {
		Obj = this;
	}

	public void Levelfailsound () {
		failSound.Play ();
	}
}
