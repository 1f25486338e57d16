using UnityEngine;

/// <summary>
/// The level editor's view: switches between editing and testing the level.
/// </summary>
public class MainView : MonoBehaviour {
	public static MainView mee;
	public static event System.Action IsTestingModeEvent;
	public static event System.Action IsEditorModeEvent;

	void Awake () {
		mee = this;
	}

	public void gotoEditScene () {
		if (IsEditorModeEvent != null)
			IsEditorModeEvent ();
	}

	public void gotoTestScene () {
		if (IsTestingModeEvent != null)
			IsTestingModeEvent ();
	}
}
