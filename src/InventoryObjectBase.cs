/*
 * Acts as a category button. Opening it records the object name to create, moves the sub-type
 * strip to half a screen width above this button, and tweens it down to 0.18 screen width below.
 * It then loads this category's sprites through AssignTextures using id.
 */
using UnityEngine;
using UnityEngine.UI;


public class InventoryObjectBase : MonoBehaviour {

	public string objectName;

    public GameObject InvSubObjList;

    public InventoryObjTypeList InvObjTypeListRef;

    public int id;



	// Use this for initialization
	void Start () {
		
	}
	

	public void OpenSubTypes () {

        InventoryList.objectNameToCreate = objectName;

        // Stops any running tween so the new slide starts from the reset position.
        iTween.Stop(InvSubObjList);

        InvSubObjList.transform.position =  transform.position - Vector3.down * Screen.width*0.5f;

        iTween.MoveTo(InvSubObjList, iTween.Hash("position", transform.position + Vector3.down * (Screen.width * 0.18f), "time", 0.5f));


        StartCoroutine(InvObjTypeListRef.AssignTextures(id));

	}

    public void selectObjectName()
    {
        InventoryList.objectNameToCreate = objectName;
    }


    

    public void CloseSubTypes() {

        InvSubObjList.transform.position =  transform.position + Vector3.up * (Screen.width * 0.50f);

	}


}
