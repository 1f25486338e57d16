/*
 * When enabled, builds the level tiles for the selected world. It maps each level to a theme
 * sprite through an order table and clones the tile template at fixed horizontal spacing. Tiles
 * past the stored unlocked count are locked, and the slider is moved to the latest unlocked level.
 * The template itself is level one and is always kept, so disabling destroys only the clones.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelButtonsCreator_BM : MonoBehaviour {
    public SliderControllerNew sliderScriptRef;
    public GameObject tile;
    public Sprite[] _sprits;
    public Sprite[] themsSkins;
    public Sprite[] themsSkins_W2;
    float currentLevelDistance;
  public  float spaceBetween = 5;
    int total_W1 = 15;
    int total_W2 = 15;
    public List<LevelSObject> lvlButtons = new List<LevelSObject>();
    /// <summary>
    /// This table has 16 entries but only the first total_W1 (15) are read.
    /// </summary>
    int[] spritesOrder_W1 = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 1, 2, 3, 4,5};
    int[] spritesOrder_W2 = { 4, 4, 2, 3, 2, 2, 4, 2, 2, 6, 6, 0, 2, 1, 3, 5 };
    int totalLvls = 1;

    void OnEnable() {

        if (SelectWorld_BM.selectedWorld == 1)
        {
            _sprits = new Sprite[total_W1];
            Debug.Log("total_W1" + total_W1);
            for (int i = 0; i < total_W1; i++)
            {
                _sprits[i] = themsSkins[spritesOrder_W1[i]];
            }
            CreateTiles(total_W1);

            // Furthest left the slider may go. Example: 15 levels at spacing 5 gives 14 * -5 =
            // -70.
            sliderScriptRef.maxLeft = Mathf.Round((total_W1 - 1) * (spaceBetween * -1));
        }
        else if (SelectWorld_BM.selectedWorld == 2) {
            _sprits = new Sprite[total_W2];
            for (int i = 0; i < total_W2; i++)
            {
                _sprits[i] = themsSkins_W2[spritesOrder_W2[i]];
            }
            CreateTiles(total_W2);
            sliderScriptRef.maxLeft = Mathf.Round((total_W2 - 1) * (spaceBetween * -1));
        }
    }
    void CreateTiles(int total)
    {

        totalLvls = 1;
       // The generic key only applies when the world is neither 1 nor 2; otherwise the value is
       // replaced below. The default is 1.
       int LevelsStatus = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, totalLvls);

        //for Each World Levels data Restore
        if (SelectWorld_BM.selectedWorld == 1)
        {
            LevelsStatus = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, totalLvls);
        }

        else  if (SelectWorld_BM.selectedWorld == 2)
        {
            LevelsStatus = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, totalLvls);
        }

		  // The template tile is level one and is always unlocked.
		  lvlButtons.Add(tile.GetComponent<LevelSObject>());
        tile.GetComponent<LevelSObject>().isLock = 0;



        // Starts at 1 because the template already covers level one.
        for (int i = 1; i < total; i++)
        {
            GameObject obj = Instantiate(tile);

            obj.transform.SetParent(transform);

            Vector3 pos = obj.transform.localPosition;
           

            pos.x += i * spaceBetween;

            obj.transform.localPosition = pos;

			obj.GetComponent<LevelSObject>().lvlNumber.text = "" + (i+1);


			// Example: with LevelsStatus 3, i = 1 and 2 (levels 2 and 3) are unlocked and level 4
			// onwards is locked.
			if (i < LevelsStatus) {
				obj.GetComponent<LevelSObject> ().isLock = 0;
			} else {
				obj.GetComponent<LevelSObject> ().isLock = 1;
			}
			lvlButtons.Add (obj.GetComponent<LevelSObject> ());
        }


        sliderScriptRef.isReady = true;

        // Puts the latest unlocked tile at the slider origin. Example: LevelsStatus 3 at spacing 5
        // gives x = -10.
        currentLevelDistance = -spaceBetween * (LevelsStatus - 1);

        Vector3 sliderPos = sliderScriptRef.Slider.transform.position;
        sliderPos.x = currentLevelDistance;
        sliderScriptRef.Slider.transform.position = sliderPos;

        lvlButtons[0].UpdateSprite();
    }

    public void DestroyLevels()
    {
        // The template is kept rather than destroyed, so only its tween is stopped.
        iTween.Stop(lvlButtons[0].gameObject);
        // Index 0 is the template, so destroying starts at 1.
        for (int i = 1; i < lvlButtons.Count; i++)
        {
            Destroy(lvlButtons[i].gameObject);
        }

        lvlButtons.Clear();

        _sprits = null;
    }

    void OnDisable()
    {
        DestroyLevels();

    }

}
