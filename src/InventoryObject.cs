/*
 * Sets a shared flag when a sub-type icon is chosen, switches the inventory list to hint text, and
 * advances the tutorial when help mode is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryObject : MonoBehaviour {

	public Inventory inventoryRef;
	public InventoryList inventoryListRef;

	public string objectName;

	public int objSubIndex;

	public InventoryObjectBase inventoryObjBaseRef;

    /// <summary>
    /// Static, so it is one flag shared by all instances.
    /// </summary>
    public static bool objectSelected = false;


	public void selectObject() {

		objectSelected = true;
        Debug.Log("objectSelected  "+objectSelected);

		inventoryListRef.OnlyShowHintText();
    
        //for Tutorial
        if ((Tutorialhelp.Obj) && Tutorialhelp.HelpMode)
        {
            Tutorialhelp.Helpcount++;
            Tutorialhelp.Obj.Nexthelp();


        }

	}

}
