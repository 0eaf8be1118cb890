/*
 * Builds each scene's objects in code and registers the builders in build order. Register fills
 * Engine.Scenes, whose list index is the scene's build number. Application.LoadLevel picks a
 * builder by name or index, and Engine runs it after it has destroyed the previous scene's unkept
 * objects and set loadedLevelName. Small helpers create a named object at a position, optionally
 * under a parent, and add one component to it. Each builder then fills the scripts' public fields
 * from those objects. All fifteen level scenes share one builder, which checks the loaded name for
 * the one difference.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, in build order: each builder creates the objects that the scripts Find, under those
/// names and tags, and sets the fields that a Unity scene would set. GUI pictures are laid out in
/// viewport units so that no clickable rect holds another's centre; UI elements sit under a
/// canvas whose centre is the screen's.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Clearing first keeps a second Register from appending a second copy of every scene.
		Engine.Scenes.Clear();
		Add("Menu", Menu);
		Add("Loading", Loading);
		Add("CrocsSelectD", CrocsSelect);
		Add("LevelSelection", LevelSelect);
		// The order fixes the indexes: Menu 0, Loading 1, CrocsSelectD 2, LevelSelection 3, Level1
		// to Level15 at 4 to 18, LevelComplete 19, LevelFail 20, SelectMe 21, GameWin 22.
		// Inserting a scene shifts every index after it.
		for (int level = 1; level <= 15; level++) Add("Level" + level, Level);
		Add("LevelComplete", LevelComplete);
		Add("LevelFail", LevelFail);
		Add("SelectMe", SelectMe);
		Add("GameWin", GameWin);
	}

	/// <summary>
	/// A list keeps the order; a repeated name could be reached only by index, since the name
	/// lookup takes the first match.
	/// </summary>
	static void Add(string name, System.Action build) { Engine.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, System.Action>(name, build)); }

	static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		// The position is set after parenting, so x, y and z are an offset from the parent, or
		// world coordinates when there is no parent.
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T With<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component, new()
	{
		// With never passes a z, so every component built through it sits at z 0 relative to its
		// parent.
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	static GUITexture Tex(string name, float x, float y, Transform parent = null)
	{
		GUITexture texture = With<GUITexture>(name, parent, x, y);
		// The inset starts at the position itself, so the viewport point is the rect's lower-left
		// corner. For example, Tex at (0.85, 0.1) covers pixels 1088 to 1152 by 80 to 144 and is
		// clicked at (1120, 112).
		texture.pixelInset = new Rect(0f, 0f, 64f, 64f);
		return texture;
	}

	static GUIText Label(string name, float x, float y) { return With<GUIText>(name, null, x, y); }
	static Image Picture(string name, Transform parent, float x, float y) { return With<Image>(name, parent, x, y); }
	static Text Words(string name, Transform parent, float x = 0f, float y = 0f) { return With<Text>(name, parent, x, y); }
	/// <summary>
	/// Each call makes a new bare Canvas object at pixel (640, 400), and each builder calls it at
	/// most once.
	/// </summary>
	static Transform Canvas() { return Obj("Canvas", null, 640f, 400f).transform; }

	static GameObject Camera()
	{
		GameObject camera = Obj("Main Camera", null, 0f, 1f, -10f);
		// The MainCamera tag is what Look uses to find this object and report its position.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static Text[] PriceTexts(Transform popup)
	{
		// With i from 1 to 4, Price1 to Price4 sit at local x -300, -100, 100 and 300 under the
		// popup.
		return Enumerable.Range(1, 4).Select(i => Words("Price" + i, popup, -500f + 200f * i, 0f)).ToArray();
	}

	static void Menu()
	{
		GameObject camera = Camera();
		Transform canvas = Canvas();
		var menu = With<MenuHandler>("MenuHandler");
		menu.MyCamera = camera;
		// CamPosMain matches the camera's starting point, and CamPosSet and CamPosStore lie 8
		// units to either side of it.
		menu.CamPosMain = Obj("CamPosMain", null, 0f, 1f, -10f).transform;
		menu.CamPosSet = Obj("CamPosSet", null, 8f, 1f, -10f).transform;
		menu.CamPosStore = Obj("CamPosStore", null, -8f, 1f, -10f).transform;
		// The buttons start off screen; the menu tweens them in.
		menu.Play_Btn = Picture("PlayButton", canvas, 0f, -550f);
		// From a canvas at y 400, local y -550 and -570 put these buttons 150 and 170 pixels below
		// the screen, and local 550 puts the leaderboard and achievements buttons 150 above it.
		menu.Sett_Btn = Picture("SettingsButton", canvas, -200f, -570f);
		menu.Store_Btn = Picture("StoreButton", canvas, 200f, -570f);
		menu.Moregames_Btn = Picture("MoreGamesButton", canvas, 200f, -570f);
		menu.LeadBtn = Picture("LeaderboardButton", canvas, -100f, 550f);
		menu.Achv_Btn = Picture("AchievementsButton", canvas, 100f, 550f);
		menu.Gplus_Btn = Picture("SignInButton", canvas, 500f, 430f);
		// The sign-in text is a child of the sign-in button, so it moves with it.
		menu.playGamesSignInText = Words("SignInText", menu.Gplus_Btn.transform);
		menu.SettingsPopup = Picture("SettingsPopup", canvas, 0f, -800f).gameObject;
		// SoundOnOff sits on the settings popup itself; its two pictures are children 60 pixels to
		// either side of the popup's centre.
		var sound = menu.SettingsPopup.AddComponent<SoundOnOff>();
		sound.onTexture = Picture("SoundOn", menu.SettingsPopup.transform, -60f, 0f);
		sound.OffTexture = Picture("SoundOff", menu.SettingsPopup.transform, 60f, 0f);
		menu.StorePopup = Picture("StorePopup", canvas, 0f, -800f).gameObject;
		menu.Pricetexts = PriceTexts(menu.StorePopup.transform);
		// ButtonActHandler gets its own object, as in the CrocsSelect, LevelComplete and LevelFail
		// builders.
		With<ButtonActHandler>("ButtonActHandler");
	}

	static void Loading()
	{
		Camera();
		var loading = With<Loading>("Loading");
		loading.BG = Tex("BG", 0f, 0f);
		loading.Loader = Tex("Loader", 0.4f, 0.1f);
		// Four plain textures named LoaderFrame1 to LoaderFrame4 supply the loader's frames.
		loading.LoaderImg = Enumerable.Range(1, 4).Select(i => new Texture { name = "LoaderFrame" + i }).ToArray();
		loading.LoaderColor = Color.white;
		loading.TaskText = Label("TaskText", 0.3f, 0.5f);
		// TaskTextManager sits on the same object as the TaskText GUIText.
		loading.TaskText.gameObject.AddComponent<TaskTextManager>();
		loading.taskTitle = Label("taskTitle", 0.3f, 0.6f);
	}

	static void CrocsSelect()
	{
		GameObject camera = Camera();
		// Five camera spots sit at x 10, 20, 30, 40 and 50, as many as there are entries in
		// CrocCost below.
		camera.AddComponent<CamForTS>().Truck_CamPos = Enumerable.Range(1, 5).Select(i => Obj("CrocSpot" + i, null, 10f * i, 2f, -6f)).ToArray();
		Transform canvas = Canvas();
		var select = With<CrocodileSelect>("CrocodileSelect");
		select.CrocCost = new[] { 0, 1200, 2000, 3000, 5000 };
		select.Cash_Avail = Words("CashText", canvas, 500f, 350f);
		select.Btn_Buy = Picture("Btn_Buy", canvas, 300f, -300f).gameObject;
		Words("BuyPrice", select.Btn_Buy.transform);
		// The four video buttons share one position, and each gets a child count text named after
		// it, such as Btn_3VideoCount.
		GameObject[] videos = new[] { 3, 5, 10, 15 }.Select(n => Picture("Btn_" + n + "Video", canvas, -300f, -300f).gameObject).ToArray();
		select.Btn_3Video = videos[0];
		select.Btn_5Video = videos[1];
		select.Btn_10Video = videos[2];
		select.Btn_15Video = videos[3];
		select.Text_UpgradeVideoCount = videos.Select(v => Words(v.name + "Count", v.transform)).ToArray();
		select.Or_Image = Picture("Or_Image", canvas, 0f, -300f).gameObject;
		select.preBtn = Picture("PrevCrocButton", canvas, -550f, 0f).gameObject;
		select.nexBtn = Picture("NextCrocButton", canvas, 550f, 0f).gameObject;
		select.Play_BtnToGame = Picture("PlayButton", canvas, 0f, -300f).gameObject;
		GameObject popup = Picture("StorePopup", canvas, 0f, -800f).gameObject;
		// This scene's store popup carries StorePageInSelect and gets its own four price texts
		// from the same helper Menu uses.
		popup.AddComponent<StorePageInSelect>().Pricetexts = PriceTexts(popup.transform);
		With<ButtonActHandler>("ButtonActHandler");
	}

	static void LevelSelect()
	{
		// LevelSelection slides the object it sits on, so it sits on the camera, as CamForTS does.
		GameObject camera = Camera();
		var select = camera.AddComponent<LevelSelection>();
		select.PrevButton = Tex("PrevButton", 0.02f, 0.45f);
		select.NextButton = Tex("NextButton", 0.9f, 0.45f);
		select.HiddenSelector = Tex("HiddenSelector", 0.19f, 0.2f);
		select.Continue = Tex("Continue", 0.35f, 0.02f);
		select.LevelLock = Tex("LevelLock", 0.45f, 0.4f);
		select.Title = Tex("Title", 0.3f, 0.9f);
		select.Back = Tex("Back", 0.02f, 0.88f);
		select.Strip = Tex("Strip", 0f, 0.85f);
		// There is one anchor per level scene, 10 units apart along -x, from LevelAnchor1 at x 0
		// to LevelAnchor15 at x -140.
		select.L = Enumerable.Range(1, 15).Select(i => Obj("LevelAnchor" + i, null, -10f * (i - 1), 1f, -10f).transform).ToArray();
		select.CamPos = camera.transform;
		// The cash text needs a canvas, which is made inline here; LevelSelectShow gets its own
		// object.
		With<LevelSelectShow>("LevelSelectShow").Cash_Avail = Words("CashText", Canvas(), 500f, 350f);
	}

	static void Level()
	{
		// GameManager comes first, so that its Start sets "Level" before the others read it.
		GameObject managerObject = Obj("GameManager");
		var manager = managerObject.AddComponent<GameManager>();
		manager.LevelTarget = 3;
		managerObject.AddComponent<TimeManager>().TimeSkin = new GUISkin();
		var pause = managerObject.AddComponent<PauseGame>();

		// The builder keeps no reference to these HUD objects, so only lookups by name can reach
		// them.
		Label("CounterText", 0.1f, 0.95f);
		Label("ScoreHUD", 0.3f, 0.95f);
		Label("TimerText", 0.5f, 0.95f);
		Label("ScorePop", 0.5f, 0.4f);
		Label("TaskText", 0.2f, 0.5f);
		Tex("TaskPatch", 0.2f, 0.5f);
		Tex("TaskClose", 0.76f, 0.5f);
		Tex("CounterIcon", 0.08f, 0.93f);
		Tex("ScoreIcon", 0.28f, 0.93f);
		Tex("TimerIcon", 0.48f, 0.93f);
		// Controlls holds the attack and navigation pictures and HealthBarObjs holds the three
		// health pictures, so each group forms one subtree under its parent.
		Transform controls = Obj("Controlls").transform;
		Tex("AttackButn", 0.85f, 0.1f, controls);
		Tex("Navigation", 0.05f, 0.1f, controls);
		Transform health = Obj("HealthBarObjs").transform;
		Tex("HealthBarFrame", 0.02f, 0.85f, health);
		Tex("HealthBarFill", 0.02f, 0.85f, health);
		Tex("HealthCroc", 0.02f, 0.8f, health);
		// loadedLevelName already names the scene being built when the builder runs, so this test
		// separates Level1 from the other fourteen.
		if (Application.loadedLevelName == "Level1")
		{
			// Only the first level has the help popup; Controller finds it there.
			Transform help = Obj("HelpObjects").transform;
			Tex("HelpPop", 0.17f, 0.25f, help);
			Tex("HelpOk", 0.45f, 0.32f, help);
		}
		Tex("PauseHUD", 0.94f, 0.92f);
		pause.Resume = Tex("Resume", 0.4f, 0.6f);
		pause.Restart = Tex("Restart", 0.47f, 0.6f);
		pause.HomePause = Tex("HomePause", 0.55f, 0.6f);
		pause.PauseBoard = Tex("PauseBoard", 0.22f, 0.3f);
		pause.PauseTitle = Tex("PauseTitle", 0.4f, 0.75f);
		pause.PauseStrip = Tex("PauseStrip", 0.22f, 0.7f);
		manager.WishBoard = Obj("WishBoard");
		// The congratulations pictures are children of WishBoard, which stays at the origin, so
		// their viewport positions hold as given.
		manager.CongratsBoard = Tex("CongratsBoard", 0.2f, 0.2f, manager.WishBoard.transform);
		manager.NextButton = Tex("NextButton", 0.5f, 0.2f, manager.WishBoard.transform);
		With<ParticleSystem>("BloodParticle");

		// Ground, Water and the crate are bare tagged objects; the crate's Rigidbody only stores
		// velocity from AddForce, and nothing moves it.
		Obj("Ground", null, 0f, -0.5f, 0f).tag = "Ground";
		Obj("Water", null, 0f, -1f, 40f).tag = "Water";
		GameObject crate = Obj("Crate", null, 3f, 0f, 3f);
		crate.tag = "Objects";
		crate.AddComponent<Rigidbody>();

		GameObject croc = Obj("Croc");
		croc.tag = "Player";
		croc.AddComponent<Controller>();
		var clips = croc.AddComponent<Animation>();
		// Lengths are in seconds, and Animation advances clip time by deltaTime, so at timeScale 1
		// a 1 s clip stops after 60 frames unless wrapMode is Loop.
		clips.AddClip("idle", 2f);
		clips.AddClip("walk", 1f);
		clips.AddClip("swim", 1.2f);
		clips.AddClip("biteHigh", 1f);
		clips.AddClip("getHit", 0.5f);
		clips.AddClip("deathcrok", 1.5f);
		croc.AddComponent<AudioSource>();
		// The croc and every Person carry a Collider, so a trigger command can name any of them as
		// the other object.
		croc.AddComponent<Collider>();
		// These anchors sit 1 and 3 units above the croc, and NewCamPos also sits 6 units behind
		// it.
		Obj("ShooterTarget", croc.transform, 0f, 1f, 0f);
		Obj("CamLookAt", croc.transform, 0f, 1f, 0f);
		Obj("NewCamPos", croc.transform, 0f, 3f, -6f);

		Person("Man", "EnemyMale", 4f, 6f);
		Person("Woman", "EnemyFeMale", -4f, 8f);
		// The shooter stands out of its 20-unit range, so driving toward it wakes it.
		GameObject shooterObject = Person("Shooter", "EnemyMale", 0f, 30f);
		var shooter = shooterObject.AddComponent<Shooter>();
		shooter.SpawnPoint = Obj("SpawnPoint", shooterObject.transform, 0f, 1.5f, 1f).transform;
		// Person adds no Animation, so the shooter's Shoot clip is the only animation among the
		// people.
		shooterObject.AddComponent<Animation>().AddClip("Shoot", 2f);

		// The level's camera is created last and gets SmooothCamera; Look finds it by its
		// MainCamera tag.
		Camera().AddComponent<SmooothCamera>();
	}

	static GameObject Person(string name, string tag, float x, float z)
	{
		GameObject person = Obj(name, null, x, 0f, z);
		// Here the tag is EnemyMale or EnemyFeMale, and the shooter reuses EnemyMale.
		person.tag = tag;
		person.AddComponent<Enemy>();
		person.AddComponent<Collider>();
		return person;
	}

	static void LevelComplete()
	{
		Camera();
		Transform canvas = Canvas();
		var complete = With<LevelComplete>("LevelComplete");
		complete.Title_C = Picture("Title", canvas, 0f, 600f);
		// Title starts 200 pixels above the top edge, and everything at local -900 sits 500 below
		// the bottom, so Look marks them off screen until they move.
		complete.Board_C = Picture("Board", canvas, 0f, -900f);
		complete.NextButton_C = Picture("NextButton", canvas, 0f, -900f);
		complete.Mgames_C = Picture("MoreGamesButton", canvas, 280f, -900f);
		complete.Home_C = Picture("HomeButton", canvas, -280f, -900f);
		complete.UnlockAllBtns_C = Picture("UnlockAllButton", canvas, 550f, -900f);
		complete.FreeCoinsBtn_C = Picture("FreeCoinsButton", canvas, -550f, -900f);
		complete.ShareBtn_C = Picture("ShareButton", canvas, 0f, -900f);
		Transform board = complete.Board_C.transform;
		// The three score texts are children of the board, 80 pixels apart, so they travel with
		// it.
		complete.LevelScore_C = Words("LevelScore", board, 0f, 80f);
		complete.BonusScore_C = Words("BonusScore", board, 0f, 0f);
		complete.TotalScore_C = Words("TotalScore", board, 0f, -80f);
		complete.Cash_Avail = Words("CashText", canvas, 500f, 350f);
		With<ButtonActHandler>("ButtonActHandler");
	}

	static void LevelFail()
	{
		Camera();
		Transform canvas = Canvas();
		var fail = With<LevelFail>("LevelFail");
		// The layout follows LevelComplete without Next and Share, and RetryButton takes the
		// board's centre.
		fail.Title_C = Picture("Title", canvas, 0f, 600f);
		fail.Board_C = Picture("Board", canvas, 0f, -900f);
		fail.RetryButton_C = Picture("RetryButton", canvas, 0f, -900f);
		fail.Mgames_C = Picture("MoreGamesButton", canvas, 250f, -900f);
		fail.Home_C = Picture("HomeButton", canvas, -250f, -900f);
		fail.UnlockAllBtns_C = Picture("UnlockAllButton", canvas, 250f, -900f);
		fail.FreeCoinsBtn_C = Picture("FreeCoinsButton", canvas, -250f, -900f);
		fail.Cash_Avail = Words("CashText", canvas, 500f, 350f);
		With<ButtonActHandler>("ButtonActHandler");
	}

	static void SelectMe()
	{
		GameObject camera = Camera();
		var select = camera.AddComponent<SelectMe>();
		select.PrevButton = Tex("PrevButton", 0.02f, 0.45f);
		select.NextButton = Tex("NextButton", 0.93f, 0.45f);
		select.BuyButn = Tex("BuyButn", 0.44f, 0.05f);
		select.Back = Tex("Back", 0.02f, 0.88f);
		select.Store = Tex("Store", 0.9f, 0.88f);
		select.Lock = Tex("Lock", 0.45f, 0.4f);
		select.MoneyPatch = Tex("MoneyPatch", 0.72f, 0.9f);
		select.Title = Tex("Title", 0.3f, 0.9f);
		select.HiddenSelector = Tex("HiddenSelector", 0.19f, 0.2f);
		// Five camera spots 10 units apart along -x run from Pos1 at x 0 to Pos5 at x -40.
		Transform[] spots = Enumerable.Range(1, 5).Select(i => Obj("Pos" + i, null, -10f * (i - 1), 1f, -10f).transform).ToArray();
		select.Pos1 = spots[0];
		select.Pos2 = spots[1];
		select.Pos3 = spots[2];
		select.Pos4 = spots[3];
		select.Pos5 = spots[4];
		// MyCamera is the Camera component on this same object, which also carries SelectMe.
		select.MyCamera = camera.GetComponent<Camera>();
		// Select and Buy are bare named textures; Look prints a picture's texture name in brackets
		// when one is set.
		select.Select = new Texture2D { name = "Select" };
		select.Buy = new Texture2D { name = "Buy" };
		select.MoneyAvail = Label("MoneyAvail", 0.75f, 0.93f);
		select.PriceLable = Label("PriceLable", 0.45f, 0.15f);
	}

	static void GameWin()
	{
		Camera();
		var win = With<GameWin>("GameWin");
		// Off screen at first; the results screen tweens them in.
		win.Board = Tex("Board", 0.2f, -0.8f);
		// Board at viewport y -0.8 spans pixel y -640 to -576, wholly below the screen, and Title
		// at 1.3 starts at y 1040, above it, so Where reports both off screen.
		win.Title = Tex("Title", 0.25f, 1.3f);
		win.Home = Tex("Home", 0.205f, -0.5f);
		win.Achieve = Tex("Achieve", 0.35f, -0.5f);
		win.LBoard = Tex("LBoard", 0.5f, -0.5f);
		win.Share = Tex("Share", 0.65f, -0.5f);
		win.MGames = Tex("MGames", 0.79f, -0.5f);
		// The three score labels are 0.05 of the height apart, which is 40 pixels on the 800-pixel
		// screen.
		win.ScoreText = Label("ScoreText", 0.4f, 0.5f);
		win.TotalScore = Label("TotalScore", 0.4f, 0.45f);
		win.BonusScore = Label("BonusScore", 0.4f, 0.4f);
	}
}
