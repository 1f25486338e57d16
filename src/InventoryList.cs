/*
 * OnlyShowHintText hides the list panel and shows the hint text object instead.
 */
using UnityEngine;

public class InventoryList : MonoBehaviour {
	public static string objectNameToCreate;
	public GameObject listPanel;
	public GameObject hintText;

	public void OnlyShowHintText () {
		listPanel.SetActive (false);
		hintText.SetActive (true);
	}
}
