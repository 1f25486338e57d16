/*
 * Keeps the last-awakened instance in Instance; Checklist appends each given page to openPages,
 * duplicates included, in call order.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackNavController : MonoBehaviour {
	public static string pageNavigationStr = "";
	public static event System.Action backfunctionEvent;
	public static BackNavController Instance;
	public List<GameObject> openPages = new List<GameObject> ();

	void Awake () {
		Instance = this;
	}

	public void Checklist (GameObject page) {
		openPages.Add (page);
	}
}
