/*
 * Main menu controller. Awake writes default PlayerPrefs values for coins, the daily-bonus array
 * and index, and per-level data. Start hides the bonus page, sets the slide distance, starts a
 * repeating sign-in skin refresh and schedules the daily bonus check. Open slides two groups of
 * menu objects into place with iTween and then runs a first-launch sign-in check. Navigation
 * methods close this menu before opening the next panel, and the sign-in flags set by the
 * achievement and leaderboard buttons are used up by the next skin refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_BikeMaster : MonoBehaviour
{
	public LevelSelection_BikeMaster lvlSelection;
	public Settings_BikeMaster settingsRef;
	public UserLevels_BM userLevelsScriptRef;
	public SelectWorld_BM selectWorldRef;
	public logInPage_BM loginScriptRef;
	public GameObject menuSet;
	public GameObject[] objectsType1;	//for up and UP
	public GameObject[] objectsType2;	//for down and UP
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;

	public Button signInBtn;
	public Button LeaderBoardBtnImage;
	public Button achevvvvvBtnImage;
	public Sprite[] gSignSkins;
	public Sprite[] LeaderSkin;
	public Sprite[] AcheveSkin;
	public static bool IsMultiPlayer = false;
	public static bool goingtoFail=false;
	public GameObject DailyBonusPage;
	public static Menu_BikeMaster instance;
	
	public Text Coins;	
	/// <summary>
	/// Start replaces this with 20% of the screen height, so a 1080-pixel-tall screen slides
	/// objects 216 units.
	/// </summary>
	float moveValue = 150;
	
	public static bool signInFromLB = false;	
	public static bool signInFromAch = false;
	/// <summary>
	/// Thirty entries with only index 0 at 0. This is the default written when no daily-bonus data
	/// is saved; otherwise Awake replaces it with the saved array.
	/// </summary>
	int[] day={0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
	void Awake()
		{
		instance=this;

		if(!PlayerPrefs.HasKey(StoreManager.SavedGameCoins))
			PlayerPrefs.SetInt(StoreManager.SavedGameCoins,0);

		if(!PlayerPrefs.HasKey(StoreManager.DailyBonusData))
		{
			PlayerPrefsX.SetIntArray(StoreManager.DailyBonusData,day);
			Debug.Log("DayTemp False:="+day[DailyBonus.CurrentDay]);
		}
		else
		{
			day = PlayerPrefsX.GetIntArray(StoreManager.DailyBonusData);
			Debug.Log("DayTemp True:="+day[DailyBonus.CurrentDay]);
		}
		
		if(!PlayerPrefs.HasKey(StoreManager.DailyBonusIndex))
			PlayerPrefs.SetInt(StoreManager.DailyBonusIndex,0);

		// Only missing keys are written, so saved progress survives. Levels default to 1, and
		// stars default to a string of fifteen zeros.
		foreach(string key in StoreManager.LevelsData)
			if(!PlayerPrefs.HasKey(key))
				PlayerPrefs.SetInt(key,1);

		foreach(string key in StoreManager.LevelStarsData)
			if(!PlayerPrefs.HasKey(key))
				PlayerPrefs.SetString(key,"000000000000000");
	}
	void Start()
	{
		DailyBonusPage.SetActive(false);
		signInFromLB = false;
		signInFromAch = false;

		moveValue = Screen.height * 0.2f ;
		changeSignInSkin();
		// The menu stays visible only when BS_Menu.isFromNextscene is set.
		if(!BS_Menu.isFromNextscene)
			Close();

		Invoke("ShowDailyPage",7.5f);
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void checkAuthentication()
	{
		// The key is stored after the first call, so this sign-in attempt happens only once per
		// install.
		if(!PlayerPrefs.HasKey("PlayingForFirstTime"))
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
			PlayerPrefs.SetInt("PlayingForFirstTime",1);
		}
	}
	
	public void GotoScene()
	{
		Application.LoadLevel("LevelEditor");
	}

	public void Close ()
	{	
		gameObject.SetActive(false);
		IsMultiPlayer = false;
	}

	public void Open(float delay=0)
	{	
		gameObject.SetActive(true);

		// Once FreeCoinsCount reaches 4, the object at index 5 of the up group stays hidden.
		if(PlayerPrefs.GetInt(StoreManager.FreeCoinsCount)>=4)
			objectsType1[5].SetActive(false);

		foreach(GameObject menuObj in objectsType1)//up objs
		{
			// Stopping any running tween first keeps repeated Open calls from stacking animations
			// on the same object.
			iTween.Stop(menuObj);
			iTween.MoveFrom(menuObj,iTween.Hash("y",(menuObj.transform.position.y+moveValue),"time",2,"delay",delay));						
		}

		foreach(GameObject menuObj in objectsType2)//down objs
		{
			iTween.Stop(menuObj);
			iTween.MoveFrom(menuObj,iTween.Hash("y",(menuObj.transform.position.y-moveValue),"time",2,"delay",delay));			
		}		

		menuSet.SetActive(true);

		// The 2-second offset matches the tween time, so the sign-in check waits until the
		// slide-in finishes.
		Invoke("checkAuthentication",delay+2);
	}

	void ShowDailyPage()
	{
		if(DailyBonusTimer.CheckDailyCoins()>0)
		{
			DailyBonusPage.SetActive(true);
			int bonusIndex = PlayerPrefs.GetInt(StoreManager.DailyBonusIndex);
			// Example: a stored index of 2 becomes 3, so day[0], day[1] and day[2] are set to 0.
			bonusIndex++;
			PlayerPrefs.SetInt(StoreManager.DailyBonusIndex,bonusIndex);
			// Every day up to the new index is reset to 0 and written back to DailyBonusData.
			for(int i=0;i<bonusIndex;i++)
				day[i]=0;
			PlayerPrefsX.SetIntArray(StoreManager.DailyBonusData,day);
		}
	}
	
	public void OpenLevelSelection()
	{
		Close();
		lvlSelection.Open();
	}

	public void OpenWorldSelection(bool isMultiPlayer)
	{
		Close();
		if(!isMultiPlayer)
			selectWorldRef.Open();
		else
		{
		}
	}
	
	public void OpenLogInPop()	
	{			
		if(!FB.IsLoggedIn)		
		{			
			loginScriptRef.Open();
		}
		else
		{
			// When already logged in to Facebook, this goes straight to world selection and hides
			// the login popup if it is showing.
			instance.OpenWorldSelection(true);
			if(loginScriptRef.gameObject.activeSelf)
				loginScriptRef.Close();
		}
				
	}

	public void OpenSettings()
	{
		Close();
		settingsRef.Open();
	}

	public bool isMenuOpen()
	{
		return gameObject.activeInHierarchy;
	}

	public void showAchivs()
	{
		GSConfig.ShowAchievements();
		// When the user is not signed in, the flag makes the next skin refresh reopen the
		// achievements panel.
		if(!PlayGameServicesHandler.Instance.IsSignedIn())
			signInFromAch=true;
	}

	public void showLBs()
	{
		GSConfig.ShowLeaderBoard();
		if(!PlayGameServicesHandler.Instance.IsSignedIn())
			signInFromLB=true;
	}
	void changeSignInSkin()
	{
		// The method re-arms itself before doing its work, so it repeats every 2.5 seconds.
		Invoke("changeSignInSkin",2.5f);
		if(PlayGameServicesHandler.Instance.IsSignedIn())
		{
			signInBtn.image.overrideSprite=gSignSkins[1];
			achevvvvvBtnImage.image.overrideSprite = AcheveSkin[1];
			LeaderBoardBtnImage.image.overrideSprite = LeaderSkin[1];
		}
		else
		{
			signInBtn.image.overrideSprite=gSignSkins[0];
			achevvvvvBtnImage.image.overrideSprite = AcheveSkin[0];
			LeaderBoardBtnImage.image.overrideSprite = LeaderSkin[0];
		}

		// Each pending request is replayed once and then cleared below.
		if(signInFromAch==true)
			GSConfig.ShowAchievements();
		if(signInFromLB==true)
			GSConfig.ShowLeaderBoard();

		signInFromAch = false;
		signInFromLB = false;
	}

	public void SignInOrOut()
	{
		if(PlayGameServicesHandler.Instance.IsSignedIn())
		{
			PlayGameServicesHandler.Instance.Logout();
			changeSignInSkin();
			signInBtn.image.overrideSprite=gSignSkins[0];
		}
		else
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		}
		// Clearing the flags stops a manual sign-in or sign-out from replaying an earlier panel
		// request.
		signInFromLB = false;
		signInFromAch = false;
	}
	public static bool isAuthenticated=false;

	public void MoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
	}

	public void OpenUserLevels()
	{
		// Unlike the other navigation methods, this opens user levels without closing the menu.
		userLevelsScriptRef.Open();
		IsMultiPlayer = false;
	}

	public void ShowSavedGame()
	{
		Debug.Log("---savedgames click-----");
		GSConfig.ShowSavedGames();
	}
}
