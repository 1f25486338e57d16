/*
 * Fills a strip of sub-type icons for whichever object category is picked, and slides that strip
 * off screen when themes open or testing mode starts. Start clones the template image gob total-1
 * times under the same parent and adds each clone to items. AssignTextures waits a short delay,
 * then gives slots 0 to total-1 their sprite, object name and sub-index. Because only one clone is
 * added while total is 2, items needs one entry before Start runs. The handlers subscribed in
 * Start are removed in OnDisable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class InventoryObjTypeList : MonoBehaviour
{
    /// <summary>
    /// Template image; clones go under its parent so they share its layout.
    /// </summary>
    public Image gob;
    public GameObject ListObject;


    public static bool isOpen;
	public List<Image> items;
    public INVObjTypes[] ObjImagesArr;
    /// <summary>
    /// Extra distance past the screen height, so the hidden strip sits fully out of view.
    /// </summary>
    int slideValue = 130;

    /// <summary>
    /// Slot i takes name i, so only the first total names are used.
    /// </summary>
    string[] objectNames = { "BoxBiglThin", "BoxSmallThin", "Curve90", "One4CircleSmall",
        "One4Circle", "Ramp", "InsideCurve", "SmallCone", "HalfCircle", "BoxAngle", "BoxSmallThick",
                        "BoxBiglThick", "HalfRamp", "BigCone", "CurveConeSmall", "CurveConeLong" ,
        "CircleRotater" ,"circle" , "Booster", "bomb"};

    /// <summary>
    /// Number of sub-type slots; AssignTextures indexes items, ObjImages and objectNames from 0 to
    /// total-1.
    /// </summary>
    int total = 2;

    /// <summary>
    /// Static handle set in Start; it points to the last instance that started.
    /// </summary>
    public static InventoryObjTypeList mee = null;


	// Use this for initialization
	void Start () {
        mee = this;
		for (int i = 0; i < total-1; i++) {
			Image img =Instantiate( gob);

            img.transform.parent = gob.transform.parent;
            img.name = gob.name + i;
            img.transform.localScale = Vector3.one;
			items.Add (img);
		}
        ThemesList.isThemesOpenEvent += HideInventorySubList;

        MainView.IsTestingModeEvent += TestingOpened;
        MainView.IsEditorModeEvent += EditorOpened;
	}



    void OnDisable()
    {
        ThemesList.isThemesOpenEvent -= HideInventorySubList;
        MainView.IsTestingModeEvent -= TestingOpened;
        MainView.IsEditorModeEvent -= EditorOpened;
    }


	/// <summary>
	/// Coroutine. _index picks the category row in ObjImagesArr, and that row needs at least total
	/// sprites.
	/// </summary>
	public IEnumerator AssignTextures (int _index, float delay=0.2f)
	{
		yield return new WaitForSeconds (delay);

			Debug.Log ("assignTextures to sub types of objects");
			int index = 0;
			while (index<total) {
				items [index].overrideSprite = ObjImagesArr [_index].ObjImages [index];
				items [index].GetComponent<InventoryObject> ().objectName = objectNames [index];
				items[index].GetComponent<InventoryObject>().objSubIndex = index;
				index++;
			}

	}

    public void HideInventorySubList()
    {
        // Moves the strip out of view, slideValue above the top of the screen.
        iTween.MoveTo(ListObject, iTween.Hash("y", Screen.height + slideValue, "time", 0.5f));
	}


    void TestingOpened()
    {
        HideInventorySubList();
    }

    void EditorOpened()
    {


    }

	#region sub types of objects Available
	/// <summary>
	/// One category's sub-type sprites, serialized so the array can be filled per category.
	/// </summary>
	[System.Serializable]
    public class INVObjTypes
    {
        public Sprite[] ObjImages;
    }
	#endregion
}
