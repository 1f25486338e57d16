using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes of the example, with taps and time as the start gives them. The engine's state is
// static, so the tests of this one class run one at a time.
public class GameTests
{
	/// <summary>
	/// The constructor resets saved prefs, the sign-in and every static selection to world 1, level
	/// 1 and menu page 0, then loads MainMenu last. The scene code therefore reads the reset values
	/// rather than whatever the previous test left behind.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		// Logging out here lets the leaderboard test begin signed out, so its sign-in path
		// actually runs.
		PlayGameServicesHandler.Instance.Logout();
		SelectWorld_BM.selectedWorld = 1;
		LevelSelection_BikeMaster.SelectedLevel = 1;
		LevelsManager.levelToLoad = 0;
		LevelComplte_BikeMaster.StarCount = 3;
		AllMenuController_BikeMaster.startwithPage = 0;
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		BackNavController.pageNavigationStr = "";
		Scenes.Register();
		Load("MainMenu");
	}

	/// <summary>
	/// Each scene load is followed by Scenes.Pass, so callers can assert on a freshly loaded scene
	/// without an extra step.
	/// </summary>
	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Scenes.Pass();
	}

	/// <summary>
	/// Script lines run in the given order. They take the forms used below: "wait seconds",
	/// "finish", "Type.Method arg" and "Type#n.Method".
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Scenes.Run(line);
	}

	/// <summary>
	/// Uses First, so a call throws InvalidOperationException when no live object of type T exists.
	/// </summary>
	static T Find<T>() { return Scenes.Live().OfType<T>().First(); }
	static LevelSObject[] Tiles() { return Scenes.Live().OfType<LevelSObject>().ToArray(); }
	/// <summary>
	/// Requires activeInHierarchy, so an object whose own flag is on but whose parent is inactive
	/// still counts as hidden.
	/// </summary>
	static bool Shown(string name) { return GameObject.all.Any(g => g.name == name && g.activeInHierarchy); }
	static int Coins() { return PlayerPrefs.GetInt(StoreManager.SavedGameCoins); }
	/// <summary>
	/// Entry 0 of the level and star keys is what the tests read while world 1 is selected.
	/// </summary>
	static int Unlocked() { return PlayerPrefs.GetInt(StoreManager.LevelsData[0]); }
	static string Stars() { return PlayerPrefs.GetString(StoreManager.LevelStarsData[0]); }

	[Fact]
	public void MainMenuWritesDefaultsOpensTheMenuAndTheDailyBonus()
	{
		// A default of -1 separates a written 0 from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.SavedGameCoins, -1));
		Assert.Equal(30, PlayerPrefsX.GetIntArray(StoreManager.DailyBonusData).Length);
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.DailyBonusIndex, -1));
		Assert.All(StoreManager.LevelsData, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
		// The star string holds one digit per level, so 15 zeros match the 15 tiles.
		Assert.All(StoreManager.LevelStarsData, key => Assert.Equal("000000000000000", PlayerPrefs.GetString(key)));
		Assert.True(Find<Menu_BikeMaster>().isMenuOpen());
		// The daily bonus page appears between 7.4 and 7.5 seconds after the menu loads.
		Run("wait 7.4");
		Assert.False(Shown("DailyBonusPage"));
		Run("wait 0.1");
		Assert.True(Shown("DailyBonusPage"));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.DailyBonusIndex));

		// The index is set after DeleteAll so it exists when MainMenu writes its defaults. The
		// mark lands at position 3, one past the saved 2, just as the first half moved the index
		// from 0 to 1.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(StoreManager.DailyBonusIndex, 2);
		Load("MainMenu");
		Run("wait 7.5");
		Assert.Equal(new[] { 0, 0, 0, 1 }, PlayerPrefsX.GetIntArray(StoreManager.DailyBonusData).Take(4));
	}

	[Fact]
	public void MenuOpensItsPagesTheWorldsLevelsAndTheEditor()
	{
		Run("Menu_BikeMaster.OpenWorldSelection false");
		Assert.True(Shown("SelectWorld"));
		Assert.False(Find<Menu_BikeMaster>().isMenuOpen());
		Run("SelectWorld_BM.SelectWorld 2");
		Assert.False(Shown("SelectWorld"));
		// World 2 also builds 15 tiles, and its first tile takes skin 4 of that world's set.
		Assert.Equal(15, Tiles().Length);
		Assert.Same(Find<LevelButtonsCreator_BM>().themsSkins_W2[4], Tiles()[0].GetComponent<Image>().overrideSprite);
		Run("Menu_BikeMaster.OpenSettings", "Menu_BikeMaster.OpenUserLevels", "Menu_BikeMaster.OpenLogInPop");
		Assert.True(Shown("Settings") && Shown("UserLevels") && Shown("LogIn"));
		Run("Menu_BikeMaster.GotoScene");
		Assert.Equal("LevelEditor", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsShowTheUnlockedLevelsWithTheirSkins()
	{
		// With 3 levels unlocked, tiles 1 to 3 are open and tiles 4 to 15 show the lock icon.
		PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 3);
		Run("Menu_BikeMaster.OpenLevelSelection");
		LevelSObject[] tiles = Tiles();
		Sprite[] skins = Find<LevelButtonsCreator_BM>().themsSkins;
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal("" + (i + 1), tiles[i].lvlNumber.text);
			Assert.Equal(i < 3 ? 0 : 1, tiles[i].isLock);
			Assert.Equal(i >= 3, tiles[i].lockIcon.activeSelf);
			// Skins repeat every 10 tiles, so tile 11 (i = 10) reuses skin 0.
			Assert.Same(skins[i % 10], tiles[i].GetComponent<Image>().overrideSprite);
		}
		SliderControllerNew slider = Find<SliderControllerNew>();
		Assert.Equal(-70, slider.maxLeft);
		Assert.Equal(-10, slider.Slider.transform.position.x);
		Find<LevelSelection_BikeMaster>().gameObject.SetActive(false);
		// Once the page is hidden, only one live tile remains.
		Assert.Single(Tiles());
		// Reopened, the slider is no longer at the origin, and the tiles keep their spacing on it.
		Find<LevelSelection_BikeMaster>().gameObject.SetActive(true);
		Assert.Equal(Enumerable.Range(0, 15).Select(i => i * 5f), Tiles().Select(t => t.transform.localPosition.x));
	}

	[Fact]
	public void AnOpenTilePlaysItsLevelAndTheFinishCompletesIt()
	{
		// By default only level 1 is unlocked, so tile 2 stays on MainMenu.
		Run("Menu_BikeMaster.OpenLevelSelection", "LevelSObject#2.SelectLevel");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("LevelSObject#1.SelectLevel");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// Tile 1 maps to the zero-based level index 0.
		Assert.Equal(0, LevelsManager.levelToLoad);
		Run("finish");
		Assert.True(Shown("LevelComplete"));
		Assert.False(Shown("Controls"));
		Assert.Equal(1000, Coins());
		// StarCount was set to 3 by the constructor, so the first digit becomes 3.
		Assert.Equal("300000000000000", Stars());
		Assert.Equal(2, Unlocked());
		Assert.False(Shown("Home") || Shown("Retry") || Shown("Next"));
		// The buttons appear in steps: Home and Retry after 0.1 s, then Next after another 0.1 s.
		Run("wait 0.1");
		Assert.True(Shown("Home") && Shown("Retry") && !Shown("Next"));
		Run("wait 0.1");
		Assert.True(Shown("Next"));
		// Level 1 is no longer the highest unlocked level, so a second finish adds neither coins
		// nor an unlock.
		Run("finish");
		Assert.Equal(1000, Coins());
		Assert.Equal(2, Unlocked());
	}

	[Fact]
	public void CompleteScreenGoesToTheNextLevelHomeOrReplays()
	{
		Load("GamePlay");
		Run("finish", "LevelComplte_BikeMaster.NextLevel");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Shown("LevelSelection"));
		Assert.Equal(0, Tiles()[1].isLock);
		Load("GamePlay");
		Run("finish", "LevelComplte_BikeMaster.GoHome");
		Assert.True(Find<Menu_BikeMaster>().isMenuOpen());
		Load("GamePlay");
		GameController played = Find<GameController>();
		// Replay reloads the scene, which yields a new GameController with isLevelCompleted
		// cleared.
		Run("finish", "LevelComplte_BikeMaster.Replay");
		Assert.NotSame(played, Find<GameController>());
		Assert.False(GameController.isLevelCompleted);
		Run("finish", "LevelComplte_BikeMaster.backClose");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FailScreenShowsAFailTextAndReplaysOrGoesHome()
	{
		Load("GamePlay");
		LevelFail_BikeMaster fail = Find<LevelFail_BikeMaster>();
		Run("LevelFail_BikeMaster.Open");
		// The text is one of four fail messages, so the test accepts any of them.
		Assert.Contains(fail.textToShow.text, new[] { "Try  again now!", "You Failed!", "Track Crash!", "Bike Busted!" });
		Run("LevelFail_BikeMaster.Replay");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotSame(fail, Find<LevelFail_BikeMaster>());
		// GoHome resets the fail counter from 3 back to 0.
		GameController.totalFails = 3;
		Run("LevelFail_BikeMaster.GoHome");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void EditorInventoryFillsTheSlotsSelectsAndHidesTheStrip()
	{
		bool editorMode = false;
		Action onEditorMode = () => editorMode = true;
		// The event is static, so the handler is removed before any assert can fail and leave it
		// attached for later tests.
		MainView.IsEditorModeEvent += onEditorMode;
		Load("LevelEditor");
		InventoryObjTypeList list = Find<InventoryObjTypeList>();
		// Subtype button #2 opens category index 1, whose first two slots are BoxBiglThin and
		// BoxSmallThin.
		Run("InventoryObjectBase#2.OpenSubTypes");
		Assert.Equal("Curves", InventoryList.objectNameToCreate);
		Assert.Null(list.items[1].overrideSprite);
		// The slot sprites are filled only after a delay, so slot 2 is still empty before this
		// wait.
		Run("wait 0.2");
		for (int i = 0; i < 2; i++)
		{
			Assert.Same(list.ObjImagesArr[1].ObjImages[i], list.items[i].overrideSprite);
			Assert.Equal(new[] { "BoxBiglThin", "BoxSmallThin" }[i], list.items[i].GetComponent<InventoryObject>().objectName);
			Assert.Equal(i, list.items[i].GetComponent<InventoryObject>().objSubIndex);
		}
		Run("InventoryObject#2.selectObject");
		Assert.True(InventoryObject.objectSelected);
		Assert.True(!Shown("Panel") && Shown("HintText"));
		Assert.True(!Shown("HelpStep1") && Shown("HelpStep2"));
		Run("ThemesList.Open");
		// Opening themes moves the strip to 130 above the screen height. Resetting it to zero
		// shows that gotoTestScene moves it there again.
		Assert.Equal(Screen.height + 130, list.ListObject.transform.position.y);
		list.ListObject.transform.position = Vector3.zero;
		Run("MainView.gotoTestScene");
		Assert.Equal(Screen.height + 130, list.ListObject.transform.position.y);
		Run("finish");
		Assert.True(Shown("LevelComplete"));
		// Retrying from the editor raises IsEditorModeEvent and hides the complete page.
		Run("LevelComplte_BikeMaster.RetryLevelEditor");
		MainView.IsEditorModeEvent -= onEditorMode;
		Assert.True(editorMode);
		Assert.False(Shown("LevelComplete"));
	}

	[Fact]
	public void StarsKeepTheBestResultAndShowTheOnesEarned()
	{
		Load("GamePlay");
		LevelComplte_BikeMaster page = Find<LevelComplte_BikeMaster>();
		PlayerPrefs.SetString(StoreManager.LevelStarsData[0], "310");
		LevelComplte_BikeMaster.StarCount = 2;
		// The best result is kept: a saved 3 against 2 earned leaves "310", yet only 2 stars are
		// shown.
		page.ShowStarsData();
		Assert.Equal("310", Stars());
		Assert.Equal(new[] { true, true, false }, page.Lv_stars.Select(s => s.activeSelf));
		LevelsManager.levelToLoad = 1;
		page.ShowStarsData();
		// Level index 1 raises its digit from 1 to 2, giving "320"; then index 2 raises 0 to 1,
		// giving "321".
		Assert.Equal("320", Stars());
		LevelComplte_BikeMaster.StarCount = 1;
		LevelsManager.levelToLoad = 2;
		page.ShowStarsData();
		Assert.Equal("321", Stars());
		Assert.Equal(new[] { true, false, false }, page.Lv_stars.Select(s => s.activeSelf));
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelBeforeTheLastUnlocksTheNext()
	{
		PlayerPrefs.SetInt(StoreManager.LevelsData[0], 15);
		LevelsManager.levelToLoad = 14;
		Load("GamePlay");
		// Index 14 is the last level, so 15 stays 15. Below, index 0 is not the highest unlocked
		// level, so 3 stays 3.
		Run("finish");
		Assert.Equal(15, Unlocked());
		PlayerPrefs.SetInt(StoreManager.LevelsData[0], 3);
		LevelsManager.levelToLoad = 0;
		Load("GamePlay");
		Run("finish");
		Assert.Equal(3, Unlocked());
	}

	[Fact]
	public void DailyChallengeBonusIsPaidOnce()
	{
		DailyChallangePage_BM.isDailyChalLevelPlaying = DailyChallengeTimer.DailyChallangeActive = true;
		Load("GamePlay");
		Run("finish");
		// The first opening pays 2000 and clears both flags. Reopening then adds only 1000, so the
		// extra amount is paid once.
		Assert.Equal(2000, Coins());
		Assert.True(Shown("DailyChallenge") && !Shown("CompleteButton3"));
		Assert.False(DailyChallangePage_BM.isDailyChalLevelPlaying || DailyChallengeTimer.DailyChallangeActive);
		Run("LevelComplte_BikeMaster.Close", "LevelComplte_BikeMaster.Open");
		Assert.Equal(3000, Coins());
	}

	[Fact]
	public void ShareIsTickedOnEveryFifthLevelOnly()
	{
		Load("GamePlay");
		Run("finish");
		Toggle share = Find<Toggle>();
		Assert.False(share.isOn);
		// Level 1 leaves the share toggle off, and level 5 turns it on when the page reopens.
		LevelSelection_BikeMaster.SelectedLevel = 5;
		Run("LevelComplte_BikeMaster.Open");
		Assert.True(share.isOn);
	}

	[Fact]
	public void FreeCoinsButtonHidesOnceFourAreClaimed()
	{
		Assert.True(Shown("TopButton6"));
		// Reopening the menu rechecks the claim count, and 4 claims hide the button.
		PlayerPrefs.SetInt(StoreManager.FreeCoinsCount, 4);
		Run("Menu_BikeMaster.Open");
		Assert.False(Shown("TopButton6"));
	}

	[Fact]
	public void SignInSwapsTheSkinsAndReplaysThePendingLeaderboardOnce()
	{
		Menu_BikeMaster menu = Find<Menu_BikeMaster>();
		TextWriter console = Console.Out;
		var log = new StringWriter();
		// Console output is captured, and the finally block restores it so that a failing assert
		// does not redirect later tests' output.
		Console.SetOut(log);
		try
		{
			Run("Menu_BikeMaster.showLBs", "wait 2");
			Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
			// Two seconds after showLBs the player is signed in, but the skin only swaps after
			// another 0.5 s.
			Assert.Same(menu.gSignSkins[0], menu.signInBtn.image.overrideSprite);
			Run("wait 0.5");
			Assert.Same(menu.gSignSkins[1], menu.signInBtn.image.overrideSprite);
			Assert.Same(menu.LeaderSkin[1], menu.LeaderBoardBtnImage.image.overrideSprite);
			// The extra 5 s gives any repeated leaderboard call time to log, so exactly one match
			// proves it runs once.
			Run("wait 5");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Single(Regex.Matches(log.ToString(), "showing leaderboard"));
	}

	[Fact]
	public void AFinishInEditorModeOnlyAdvancesTheTutorial()
	{
		Load("LevelEditor");
		// With isEditor set, the finish only moves the tutorial to count 1 and step 2, and
		// completes nothing.
		Find<LevelFinishTrigger>().isEditor = true;
		Run("finish");
		Assert.Equal(1, Tutorialhelp.Helpcount);
		Assert.True(Shown("HelpStep2"));
		Assert.False(Shown("LevelComplete") || GameController.isLevelCompleted);
	}
}
