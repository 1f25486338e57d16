using UnityEngine;

/// <summary>
/// The level editor's help: shows one step at a time, Helpcount being the step.
/// </summary>
public class Tutorialhelp : MonoBehaviour {
	public static Tutorialhelp Obj;
	public static bool HelpMode;
	public static int Helpcount;
	public GameObject[] steps;

	void Awake () {
		Obj = this;
	}

	void Start () {
		HelpMode = true;
		Helpcount = 0;
		Nexthelp ();
	}

	public void Nexthelp () {
		for (int i = 0; i < steps.Length; i++)
			steps[i].SetActive (i == Helpcount);
		if (Helpcount >= steps.Length)
			HelpMode = false;
	}
}
