using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level tile. The creator fills its list and skins; UpdateSprite dresses every tile of it.
/// </summary>
public class LevelSObject : MonoBehaviour {
	public Text lvlNumber;
	public int isLock;	// 1 locked, 0 open
	public GameObject lockIcon;
	public LevelButtonsCreator_BM creator;

	public void UpdateSprite () {
		for (int i = 0; i < creator.lvlButtons.Count; i++) {
			LevelSObject tile = creator.lvlButtons[i];
			tile.GetComponent<Image> ().overrideSprite = creator._sprits[i];
			tile.lockIcon.SetActive (tile.isLock == 1);
		}
	}

	public void SelectLevel () {
		if (isLock == 1)
			return;
		LevelSelection_BikeMaster.SelectedLevel = int.Parse (lvlNumber.text);
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		loading.LoadTheLevel ("GamePlay");
	}
}
