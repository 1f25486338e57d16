// The host's scenes and input: what the MainMenu, GamePlay and LevelEditor scene files would hold,
// wired as the Inspector would (art is blank placeholder sprites), and Unity's taps, time and
// trigger contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The current scene's top object, made by Build; Go hangs every object under it when no parent
	/// is given, so destroying it at the next load removes the whole scene.
	/// </summary>
	static GameObject root;

	/// <summary>
	/// Tells Application which builder makes each scene; Engine.Step calls it when a load is
	/// pending, and the order of these lines gives each scene's build index.
	/// </summary>
	public static void Register()
	{
		Application.scenes["MainMenu"] = MainMenu;
		Application.scenes["GamePlay"] = GamePlay;
		Application.scenes["LevelEditor"] = LevelEditor;
	}

	/// <summary>Lets a short time pass: a pending level load, then the new scene's Starts.</summary>
	public static void Pass()
	{
		// Two steps are needed: the first runs the pending load, which builds the scene and queues
		// its Starts, and the second runs those Starts and any zero-delay Invoke they schedule.
		Engine.Step(0);
		Engine.Step(0);
	}

	/// <summary>The scene's components, the active ones first, each kind in creation order.</summary>
	public static IEnumerable<Component> Live()
	{
		// OrderBy is stable and sorts false before true, so active components come first and each
		// group keeps its creation order; destroyed objects have already left GameObject.all.
		return GameObject.all.SelectMany(g => g.GetComponents<Component>()).OrderBy(c => !c.gameObject.activeInHierarchy);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// "wait 1.5" lets 1.5 seconds of timers run, "finish" hands the finish trigger the bike
		// body's collider as physics would on contact, and a missing number or trigger throws,
		// which Program prints.
		if (words[0] == "wait")
			Engine.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "finish")
			Live().OfType<LevelFinishTrigger>().First().gameObject.SendMessage("OnTriggerEnter2D", Live().OfType<Collider2D>().First(c => c.name == "BikeCollisionBody"));
		else if (words[0] == "show")
			Show();
		else
			Tap(words);
		// Every command ends with a pass, so a load it requested and the Starts of newly shown
		// pages are done before the next line is read.
		Pass();
	}

	// As a Button's On Click: calls a public method of the Nth component of that type.
	static void Tap(string[] words)
	{
		// For "LevelSObject#2.SelectLevel", target holds LevelSObject#2 and SelectLevel, type
		// holds LevelSObject and 2, and Skip(1) picks the second live LevelSObject by exact class
		// name; without "#N" nothing is skipped.
		string[] target = words[0].Split('.');
		string[] type = target[0].Split('#');
		Component c = Live().Where(x => x.GetType().Name == type[0]).Skip(type.Length > 1 ? int.Parse(type[1]) - 1 : 0).FirstOrDefault();
		// GetMethods lists public methods only, inherited ones included, and the first of that
		// name wins; a word without ".Method" also leaves method null.
		MethodInfo method = c?.GetType().GetMethods().FirstOrDefault(m => target.Length > 1 && m.Name == target[1]);
		if (method == null)
			throw new ArgumentException("no such component or method: " + words[0]);
		// Word i+1 fills parameter i, converted with invariant culture, so
		// "SelectWorld_BM.SelectWorld 2" passes the int 2; a missing word takes the parameter's
		// default and extra words are ignored.
		object[] args = method.GetParameters().Select((p, i) => i + 1 < words.Length ? Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
		method.Invoke(c, args);
	}

	static void Show()
	{
		// Prints the active objects, each with its Text in quotes and its Image's override sprite
		// name in brackets, then every saved pref, sorted by key.
		Console.WriteLine("scene " + Application.loadedLevelName + ": " + string.Join(", ", GameObject.all.Where(g => g.activeInHierarchy)
			.Select(g => g.name + (g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "") + (g.GetComponent<Image>()?.overrideSprite is Sprite s ? " [" + s.name + "]" : ""))));
		Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		// The parent is set before SetActive, so an object made during Build is inactive in
		// hierarchy and wakes only when the root is activated.
		g.transform.SetParent((parent ?? root).transform);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Names count from 1: Gos("Star", 3, p) makes Star1, Star2 and Star3.
	/// </summary>
	static GameObject[] Gos(string name, int count, GameObject parent)
	{
		return Enumerable.Range(1, count).Select(i => Go(name + i, parent)).ToArray();
	}

	/// <summary>
	/// Sprite names count from 0, so Art("World1Skin", 10) gives World1Skin0 to World1Skin9.
	/// </summary>
	static Sprite[] Art(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static Button Btn(string name, GameObject parent)
	{
		Button b = Add<Button>(name, parent);
		b.image = b.gameObject.AddComponent<Image>();
		return b;
	}

	static Text Label(string name, string text, GameObject parent)
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	// Each scene is built under an inactive root, then activated, as Unity loads a scene.
	static void Build(Action build)
	{
		root = new GameObject("Scene");
		// Every field is wired while the root is inactive; activating it then wakes each active
		// object, parent before children, while pages made inactive wait until opened.
		root.SetActive(false);
		build();
		root.SetActive(true);
	}

	static void MainMenu()
	{
		Build(() =>
		{
			Menu_BikeMaster menu = Add<Menu_BikeMaster>("Menu");
			GameObject m = menu.gameObject;
			menu.menuSet = Go("MenuSet", m);
			menu.objectsType1 = Gos("TopButton", 6, m);	// [5]: free coins
			menu.objectsType2 = Gos("BottomButton", 2, m);
			menu.signInBtn = Btn("SignIn", m);
			menu.LeaderBoardBtnImage = Btn("LeaderBoard", m);
			menu.achevvvvvBtnImage = Btn("Achievements", m);
			menu.gSignSkins = Art("SignIn", 2);
			menu.LeaderSkin = Art("LeaderBoard", 2);
			menu.AcheveSkin = Art("Achievements", 2);
			menu.DailyBonusPage = Go("DailyBonusPage");
			menu.Coins = Label("Coins", "0", m);

			menu.lvlSelection = Add<LevelSelection_BikeMaster>("LevelSelection", null, false);
			SliderControllerNew slider = Add<SliderControllerNew>("SliderController", menu.lvlSelection.gameObject);
			slider.Slider = Go("Slider", slider.gameObject);
			LevelButtonsCreator_BM creator = Add<LevelButtonsCreator_BM>("LevelButtons", slider.Slider);
			creator.sliderScriptRef = slider;
			creator.themsSkins = Art("World1Skin", 10);
			creator.themsSkins_W2 = Art("World2Skin", 7);
			LevelSObject tile = Add<LevelSObject>("Level", creator.gameObject);
			tile.gameObject.AddComponent<Image>();
			tile.lvlNumber = Label("Number", "1", tile.gameObject);
			tile.lockIcon = Go("Lock", tile.gameObject);
			tile.creator = creator;
			creator.tile = tile.gameObject;

			menu.selectWorldRef = Add<SelectWorld_BM>("SelectWorld", null, false);
			menu.settingsRef = Add<Settings_BikeMaster>("Settings", null, false);
			menu.userLevelsScriptRef = Add<UserLevels_BM>("UserLevels", null, false);
			menu.loginScriptRef = Add<logInPage_BM>("LogIn", null, false);
			Add<AllMenuController_BikeMaster>("AllMenuController");
			Sound();
		});
	}

	static void GamePlay()
	{
		Build(() =>
		{
			RBike bike = Add<RBike>("Bike");
			bike.controls = Go("Controls", bike.gameObject);
			Level();
			LevelFail_BikeMaster fail = Add<LevelFail_BikeMaster>("LevelFail", null, false);
			fail.objectsType1 = Gos("FailPanel", 1, fail.gameObject);
			fail.objectsType2 = Gos("FailButton", 3, fail.gameObject);
			fail.textToShow = Label("FailText", "", fail.gameObject);
			Sound();
		});
	}

	static void LevelEditor()
	{
		Build(() =>
		{
			Add<MainView>("MainView");
			Add<ThemesList>("Themes", null, false);
			InventoryList list = Add<InventoryList>("InventoryList");
			list.listPanel = Go("Panel", list.gameObject);
			// Starts hidden; OnlyShowHintText swaps it in for the list panel.
			list.hintText = Go("HintText", list.gameObject, false);

			InventoryObjTypeList types = Add<InventoryObjTypeList>("InventoryObjTypeList");
			types.ListObject = Go("SubTypeStrip", types.gameObject);
			types.gob = Add<Image>("SubType", types.ListObject);
			types.gob.gameObject.AddComponent<InventoryObject>().inventoryListRef = list;
			types.items = new List<Image> { types.gob };
			string[] names = { "Boxes", "Curves" };
			// One ObjImagesArr entry per name, in the order of names, each with two sprites, such
			// as Boxes0 and Boxes1.
			types.ObjImagesArr = names.Select(n => new InventoryObjTypeList.INVObjTypes { ObjImages = Art(n, 2) }).ToArray();
			for (int i = 0; i < names.Length; i++)
			{
				InventoryObjectBase button = Add<InventoryObjectBase>(names[i], list.listPanel);
				button.objectName = names[i];
				button.id = i;
				button.InvSubObjList = types.ListObject;
				button.InvObjTypeListRef = types;
			}

			Add<Tutorialhelp>("Tutorial").steps = Gos("HelpStep", 3, null);
			Level();
		});
	}

	// What a played level holds: in GamePlay, and in the editor's test mode.
	static void Level()
	{
		// GameController.NotifyLevelComplete opens the page wired here, so GamePlay and the
		// editor's test mode finish a level the same way.
		GameController game = Add<GameController>("GameController");
		LevelComplte_BikeMaster page = Add<LevelComplte_BikeMaster>("LevelComplete", null, false);
		game.levelCompletePage = page;
		GameObject p = page.gameObject;
		page.Lv_stars = Gos("Star", 3, p);
		page.objectsType2 = Gos("CompleteButton", 3, p);
		page.NextBtn = Go("Next", p);
		page.RetryBtn = Go("Retry", p);
		page.HomeBtn = Go("Home", p);
		page.canShare = Add<Toggle>("Share", p);
		page.UnlockAllBikesButton = Go("UnlockAllBikes", p);
		page.dailyChallangeObject = Go("DailyChallenge", p, false);
		page.textToShow = Label("Badge", "", p);
		// The "finish" command finds these two, one by type and one by name.
		Add<LevelFinishTrigger>("Finish");
		Add<Collider2D>("BikeCollisionBody");
		Add<BackNavController>("BackNav");
	}

	static void Sound()
	{
		Audiomanger sound = Add<Audiomanger>("AudioManager");
		sound.failSound = sound.gameObject.AddComponent<AudioSource>();
		sound.completeSound = sound.gameObject.AddComponent<AudioSource>();
	}
}
