/*
 * Runs the level-complete screen. Start raises the stored unlocked-level count for the current
 * world when the finished level was the newest one. OnEnable animates the stars and buttons and
 * pays the daily-challenge reward. Open registers the page with back navigation, adds coins and
 * records the star rating in a per-world string with one digit per level. The remaining handlers
 * route to the menu, replay, next level, sharing and purchases.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelComplte_BikeMaster : MonoBehaviour {
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public GameObject[] objectsType4;
    public GameObject[] objectsType5;
    public GameObject[] objectsType6;
    public GameObject UnlockAllBikesButton;
    /// <summary>
    /// Static star result, read by ShowStarsData; it defaults to 3.
    /// </summary>
    public static int StarCount=3;
   public CoinsStatus CoinsUpdate;
    public GameObject dailyChallangeObject;
    public Text textToShow;
    public Image StuntPic;
    float val = 200;
    public GameObject[] Lv_stars;
    public GameObject FbShare;
    public GameObject NextBtn, RetryBtn, HomeBtn;
    Sprite Spr1;
   public Toggle canShare;
     string[] BadgeNames = {"Good Job!","Exciting Drive!","You did it!" };
    /// <summary>
    /// Cap on how far Start can raise the unlocked count.
    /// </summary>
    int MaxLevelNo = 15;
    // Use this for initialization
    void Start () {
        // levelToLoad is zero-based. Example: with 4 levels unlocked, finishing levelToLoad 3
        // raises the count to 5, but only while levelToLoad + 1 is below 15.
        if (((LevelsManager.levelToLoad + 1)== PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1])) && (LevelsManager.levelToLoad + 1 < MaxLevelNo))
        {

           int unlockedLevels= PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
            unlockedLevels++;
            PlayerPrefs.SetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1],unlockedLevels);
        }
        


        // These stay hidden until activateBtns reveals them in sequence.
        NextBtn.gameObject.SetActive(false);
        HomeBtn.gameObject.SetActive(false);
        RetryBtn.gameObject.SetActive(false);

        if (RBike.obj)
        {
            RBike.obj.HideControls();
        }
	}
    void OnEnable()
    {
        
        StartCoroutine(activateBtns());



        // The unlock button pulses in an endless ping-pong loop only while some bikes are still
        // locked.
        if (UpgradeController_BM.IsAllBikesUnlocked())
            UnlockAllBikesButton.SetActive(false);
        else
        {
            UnlockAllBikesButton.SetActive(true);
            iTween.ScaleTo(UnlockAllBikesButton, iTween.Hash("scale", Vector3.one * 1.2f, "time", 1, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
        }

      
        
        GameController.savepoint = Vector3.one;

        // Clearing both flags pays this reward once per challenge run. When Open enables the page,
        // a challenge run gets this 1000 plus the 1000 that Open adds.
        if (DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            objectsType2[2].SetActive(false);
            dailyChallangeObject.SetActive(true);
            StoreManager.AddCoins(1000, false);
            DailyChallangePage_BM.isDailyChalLevelPlaying = false;
            DailyChallengeTimer.DailyChallangeActive = false;

        }

        if (Audiomanger.Obj){
            Audiomanger.Obj.Levelcompletesound();
        }
	}

    public void FreeCash() {
       
        AdsManager.Instance.ShowRewardedVideo(RewardType.FreeCash);
    }

    /// <summary>
    /// Each star pops up large and then settles, at delays 0.1/0.2, 0.4/0.5 and 0.7/0.8. The first
    /// star settles at 1.5 and the other two at 1.2.
    /// </summary>
    IEnumerator activateBtns() {
        iTween.ScaleTo(Lv_stars[0], iTween.Hash("x", 4.5f, "y", 4.5f, "time", 0.3, "delay", 0.1f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[0], iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.3, "delay", 0.2f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));

        iTween.ScaleTo(Lv_stars[1], iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.3f, "delay", 0.4f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[1], iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f, "delay", 0.5f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));

        iTween.ScaleTo(Lv_stars[2], iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.3, "delay", 0.7f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[2], iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3, "delay", 0.8f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));

        // Home and Retry appear after 0.1 s and Next appears 0.1 s later. Their pop tweens ignore
        // the time scale.
        yield return new WaitForSeconds(0.1f);
       HomeBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(HomeBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic, "ignoretimescale", true));


        RetryBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(RetryBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
       NextBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(NextBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic, "ignoretimescale", true));

    }

    public void InviteFriends() {
        
    }

    /// <summary>
    /// Picks a random badge line and pops every objectsType6 object in from ten times its scale.
    /// </summary>
    void Anim2()
    {
        textToShow.text = BadgeNames[Random.Range(0, BadgeNames.Length)];
        foreach (GameObject g in objectsType6) {
            g.SetActive(true);
            iTween.ScaleFrom(g, iTween.Hash("Scale", Vector3.one * 10, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.easeInOutBack));

        }
    }
    public void Close()
    {
        gameObject.SetActive(false);
        // Restores normal time in case the game was paused or slowed.
        Time.timeScale = 1;
    }

    public void RetryLevelEditor() {
       
        MainView.mee.gotoEditScene();
        Close();
    }
	public void Open(){
		gameObject.SetActive (true);
        // Pre-ticks the share toggle on every fifth level, for example 5, 10 or 15.
        if (LevelSelection_BikeMaster.SelectedLevel % 5 == 0&& LevelSelection_BikeMaster.SelectedLevel!=1 && canShare){
            canShare.isOn = true;
           
        }


        if (GameController.Instance) {
            GameController.Instance.Gamestatus = "Levelcomplete";
        }
        UpdatePageStatus();

        // Adds coins on every call to Open.
        StoreManager.AddCoins(1000, false);
        ShowStarsData();
    }

    void SavetheGame()
    {
        GSConfig.SaveMyDataSavedGames();
    }

    public void Replay()
    {
        Close();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void GoHome()
    {
        loading.LoadTheLevel("MainMenu");
        GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = false;
    }
    public void MoreGames() {
        AdsManager.Instance.ShowMoreGames();
    }

    public void UnlockAllBikes()
    {
        Purchaser.Instance.BuyProductID(11);
    }

    public void NextLevel()
    {
        
        AllMenuController_BikeMaster.startwithPage = 1;

        // A ticked share toggle resets the collected stars to 0 before going back to the menu.
        if (canShare.isOn) {
            GameController.starsCollected = 0;
        }
        loading.LoadTheLevel("MainMenu");
        GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = true;
        Debug.Log("next  button clicked....");

    }

    public void Shareit()
    {

        FacebookHandler.Instance.Share();
    }
    public void ShareImg()
    {

        Debug.Log(">>>> Share Fb Image Here.....");
    }

    public void Publish()
    {
		LevelParser.mee.saveToServer(false);
    }

    public void backClose() {
        // The menu only loads if the status is already Levelcomplete. The status is then set to
        // Levelcomplete either way.
        if (GameController.Instance.Gamestatus == "Levelcomplete") { loading.LoadTheLevel("MainMenu"); }
        GameController.Instance.Gamestatus = "Levelcomplete";
        BS_Menu.isNextLevelClicked = true;
    }


    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
        // Removing the handler before adding it keeps repeated calls from subscribing twice.
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;
        // This is a substring check, so a name that appears inside an already registered name is
        // not appended.
        if (!BackNavController.pageNavigationStr.Contains(name)) {
            BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;
            BackNavController.Instance.Checklist(gameObject);
            Debug.Log(" add this Name " + name);
        }
        Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
    }

    void OnDestroy() {
        BackNavController.backfunctionEvent -= checkBack;
    }

    void checkBack() {
        if (gameObject.activeSelf) {
        }
    }



    /// <summary>
    /// Hides all stars, then shows StarCount of them, capped at 3. It writes that rating as a digit
    /// at index levelToLoad of the world's stored string and saves the rebuilt string. The 3-star
    /// branch overwrites the digit, while the lower branches only raise it. Example: stored "310",
    /// levelToLoad 1 and StarCount 2 give "320".
    /// </summary>
    public void ShowStarsData() {

        for (int i = 0; i < Lv_stars.Length; i++)
        {
            Lv_stars[i].SetActive(false);
        }
        string newLevelStars= "";
        Debug.Log("StarCount:======" + StarCount);
        if (StarCount >= 3)
        {
            
            char[] levelStars = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1]).ToCharArray();
            // The star digit is written and the stars are shown only for a valid level index.
            if (LevelsManager.levelToLoad >= 0)
            {
                levelStars[LevelsManager.levelToLoad] = '3';

                for (int i = 0; i < 3; i++)
                {
                    Lv_stars[i].SetActive(true);
                }
            }
             newLevelStars = "";
            for (int k = 0; k < levelStars.Length; k++)
            {
                newLevelStars = newLevelStars + levelStars[k];

            }

            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], newLevelStars);
        }
        else if(StarCount >=2){
            char[] levelStars = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();
            // int.Parse needs the stored character to be a digit.
            int previousStars = int.Parse(levelStars[LevelsManager.levelToLoad].ToString());
            if (previousStars < 2)
            {
                levelStars[LevelsManager.levelToLoad] = '2';
            }
            for (int i = 0; i < 2; i++)
            {
                Lv_stars[i].SetActive(true);
            }
             newLevelStars = "";
            for (int k = 0; k < levelStars.Length; k++)
            {
                newLevelStars = newLevelStars + levelStars[k];

            }

            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], newLevelStars);
        }

        else
        {
            char[] levelStars = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();

            // Unlike the 2-star branch, this one checks the index is inside the string before
            // reading it.
            if (LevelsManager.levelToLoad >= 0 && levelStars.Length > LevelsManager.levelToLoad)
            {
                int previousStars = int.Parse(levelStars[LevelsManager.levelToLoad].ToString());
                if (previousStars < 1)
                {
                    levelStars[LevelsManager.levelToLoad] = '1';
                }
            }
            
             newLevelStars = "";
            for (int k = 0; k <levelStars.Length; k++)
            {
                newLevelStars = newLevelStars + levelStars[k];

            }

            for (int i = 0; i < 1; i++)
            {
                Lv_stars[i].SetActive(true);
            }

            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], newLevelStars);
        }

    }

    

    
}
