// The scenes of the game, built in code from the game's own scripts, as the engine's scene files
// would hold them: the menu, the level selection, the loading scene and the game scenes.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each scene name is paired with the method that builds its objects. Level1 to Level5 and
	/// UnderWaterScene all share Game, so those six scenes get the same layout.
	/// </summary>
	public static void Register ()
	{
		Engine.RegisterScene ("Menu", Menu);
		Engine.RegisterScene ("SharkLevelSelection", LevelSelection);
		Engine.RegisterScene ("LoadingScene", Loading);
		foreach (string name in new[] { "Level1", "Level2", "Level3", "Level4", "Level5", "UnderWaterScene" })
			Engine.RegisterScene (name, Game);
	}

	/// <summary>
	/// The parent is attached before the position is written. Because transform.position is a world
	/// position, the object lands on the given world point even under a moved or turned parent, and
	/// its local position is worked out from that parent.
	/// </summary>
	static GameObject Make (string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.SetParent (parent.transform);
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Creates an empty, unparented marker at (x, y, z) and returns only its Transform, for script
	/// fields that take a point in the scene.
	/// </summary>
	static Transform Spot (string name, float x, float y, float z)
	{
		return Make (name, new Vector3 (x, y, z)).transform;
	}

	/// <summary>A picture on screen at viewport x and y, 100 by 50 pixels around that point.</summary>
	static GUITexture Gui (string name, float x, float y, GameObject parent = null)
	{
		GUITexture gui = Make (name, new Vector3 (x, y, 0), parent).AddComponent<GUITexture> ();
		// The inset runs from -50 to 50 across and from -25 to 25 up, so the given viewport point
		// is the picture's centre.
		gui.pixelInset = new Rect (-50, -25, 100, 50);
		return gui;
	}

	/// <summary>A UIparent whose UI elements sit in a row at height y on screen and start out of view below it.</summary>
	static UIparent Page (string name, float y, params string[] elements)
	{
		// The page object itself stays at the world origin; only its children carry screen
		// positions.
		GameObject page = Make (name, Vector3.zero);
		for (int i = 0; i < elements.Length; i++) {
			// Elements step 0.15 across from 0.2, so three elements sit at 0.2, 0.35 and 0.5. The
			// sixth, at 0.95, is the last that stays inside the viewport's 0 to 1 width.
			float x = 0.2f + 0.15f * i;
			// Each element is created at viewport y -1, below the visible 0 to 1 range. Its
			// MoveUIBase keeps that spot as _offScreen and the row height y as _onScreen.
			MoveUIBase move = Gui (elements [i], x, -1f, page).gameObject.AddComponent<MoveUIBase> ();
			move._onScreen = new Vector3 (x, y, 0);
			move._offScreen = new Vector3 (x, -1f, 0);
		}
		return page.AddComponent<UIparent> ();
	}

	/// <summary>
	/// The index is the element's place in the list given to Page, because children keep their
	/// creation order. Menu relies on this for PrevBtn (0), NextBtn (1) and for the price, buy and
	/// bubble elements (0, 1, 2).
	/// </summary>
	static GameObject Element (UIparent page, int index)
	{
		return page.transform.GetChild (index).gameObject;
	}

	/// <summary>HideWhenUnlocked with the lock marks of number 2 to 5.</summary>
	static HideWhenUnlocked Locks (string name, bool islands)
	{
		GameObject holder = Make (name, Vector3.zero);
		HideWhenUnlocked hide = holder.AddComponent<HideWhenUnlocked> ();
		hide._islands = islands;
		// Slot i holds the mark for number i + 2. For "SharkLock" this gives SharkLock_2 in slot 0
		// up to SharkLock_5 in slot 3, all children of the holder.
		hide._lockMarks = new GameObject[4];
		for (int i = 0; i < 4; i++)
			hide._lockMarks [i] = Make (name + "_" + (i + 2), Vector3.zero, holder);
		return hide;
	}

	/// <summary>
	/// Builds a pitched camera with a fly-in path and three viewing spots, then a MenuManager wired
	/// to every page, popup, shark model and panel it uses. The sound toggle, a swimming shark,
	/// bubble particles and the ads object follow.
	/// </summary>
	static void Menu ()
	{
		// Tagged MainCamera so that lookups by that tag find it; it starts 40 back and 10 up, and
		// is then pitched 15 degrees down.
		GameObject cam = Make ("Main Camera", new Vector3 (0, 10, -40), null, "MainCamera");
		cam.transform.eulerAngles = new Vector3 (15, 0, 0);
		cam.AddComponent<Camera> ();
		iTweenPath path = Make ("CameraPath", Vector3.zero).AddComponent<iTweenPath> ();
		// The path is stored under the name MenuCamIn, and its last node, (0, 0, -20), is the same
		// point as MenuSpot below.
		path.pathName = "MenuCamIn";
		path.nodes.AddRange (new[] { new Vector3 (0, 6, -32), new Vector3 (0, 2, -24), new Vector3 (0, 0, -20) });
		cam.AddComponent<CameraMenu> ()._endCameraRotation = Spot ("CameraEndRotation", 0, 0, 0);
		CameraEffect spots = cam.AddComponent<CameraEffect> ();
		spots._initialPosi = Spot ("MenuSpot", 0, 0, -20);
		// The store spot lies 40 units to the right of the menu spot, and the theme spot is 4
		// units nearer and 1 lower.
		spots._storePosi = Spot ("StoreSpot", 40, 0, -20);
		spots._themePosi = Spot ("ThemeSpot", 0, -1, -16);

		MenuManager menu = Make ("MenuManager", Vector3.zero).AddComponent<MenuManager> ();
		menu._mainCamera = cam;
		menu._bubblePanel = Make ("BubblePanel", new Vector3 (0, 0, 5));
		menu._bubblePanel.AddComponent<Renderer> ();
		menu._underWaterShark = Make ("UnderWaterShark", new Vector3 (-53.02177f, 0, 0));
		menu._skarkPlayer = new GameObject[5];
		menu._sharkVisible = new GameObject[5];
		menu._sharkTeeth = new GameObject[5];
		// Slot i of the three arrays belongs to shark i + 1. Each Surface_n has an 8 by 3 by 3
		// collider, with its mesh and teeth as children at its own position.
		for (int i = 0; i < 5; i++) {
			GameObject shark = Make ("Surface_" + (i + 1), new Vector3 (-63.02177f, 0, 0));
			shark.AddComponent<Collider> ().size = new Vector3 (8, 3, 3);
			menu._skarkPlayer [i] = shark;
			menu._sharkVisible [i] = Make ("SharkMesh_" + (i + 1), shark.transform.position, shark);
			menu._sharkVisible [i].AddComponent<SkinnedMeshRenderer> ();
			menu._sharkTeeth [i] = Make ("SharkTeeth_" + (i + 1), shark.transform.position, shark);
		}

		menu._menuPage = Page ("MenuPage", 0.3f, "PlayBtn", "SettingsBtn", "StoreBtn");
		menu._settingsPage = Page ("SettingsPage", 0.5f, "SoundButton", "SettingsBackBtn");
		menu._playGame = Page ("ThemePage", 0.3f, "SurfaceBtn", "UnderSeaBtn", "ThemeBackBtn");
		menu._storePage = Page ("StorePage", 0.3f, "StoreBackBtn");
		menu._sharkDisplay = Page ("SharkDisplayPage", 0.15f, "UnderSeaPlayBtn", "UnderSeaBackBtn");
		menu._sharkSelection = Page ("SharkSelectionPage", 0.15f, "PrevBtn", "NextBtn", "SelectionBackBtn");
		// These buttons are taken by their place in SharkSelectionPage, so reordering that page's
		// names would hand MenuManager other buttons.
		menu._prevBtn = Element (menu._sharkSelection, 0);
		menu._nextBtn = Element (menu._sharkSelection, 1);
		menu._shark1 = Page ("Shark1Info", 0.8f, "Shark1Name");
		UIparent[] info = new UIparent[4];
		GUIText[] price = new GUIText[4];
		GUITexture[] buy = new GUITexture[4], bubble = new GUITexture[4];
		// Slot i stands for shark i + 2, since shark 1 has only a name page. The elements of each
		// page are price, buy button and bubble, which are Element indexes 0, 1 and 2.
		for (int i = 0; i < 4; i++) {
			info [i] = Page ("Shark" + (i + 2) + "Info", 0.8f, "Shark" + (i + 2) + "Price", "Buy" + (i + 2) + "Btn", "Shark" + (i + 2) + "Bubble");
			// The price element already has a GUITexture from Gui and gets a GUIText as well.
			price [i] = Element (info [i], 0).AddComponent<GUIText> ();
			// Prices rise by 5000 per shark: slot 0 (shark 2) costs 5000 and slot 3 (shark 5)
			// costs 20000.
			price [i].text = ((i + 1) * 5000).ToString ();
			buy [i] = Element (info [i], 1).GetComponent<GUITexture> ();
			bubble [i] = Element (info [i], 2).GetComponent<GUITexture> ();
		}
		menu._shark2 = info [0]; menu._shark3 = info [1]; menu._shark4 = info [2]; menu._shark5 = info [3];
		menu._shark2Price = price [0]; menu._shark3Price = price [1]; menu._shark4Price = price [2]; menu._shark5Price = price [3];
		// The buy fields are numbered from 1 but belong to sharks 2 to 5, so buy1 is shark 2's
		// button.
		menu.buy1 = buy [0]; menu.buy2 = buy [1]; menu.buy3 = buy [2]; menu.buy4 = buy [3];
		menu._shark2Bubble = bubble [0]; menu._shark3Bubble = bubble [1]; menu._shark4Bubble = bubble [2]; menu._shark5Bubble = bubble [3];

		menu._cashText = Make ("CashText", new Vector3 (0.9f, 0.95f, 0)).AddComponent<GUIText> ();
		menu._sharkBougt = Gui ("BoughtPopup", 0.5f, 0.5f);
		menu._notEnoughMoney = Gui ("NoMoneyPopup", 0.5f, 0.5f);
		menu._lock = Gui ("Lock", 0.5f, 0.6f);
		menu._menuTitle = Gui ("MenuTitleImage", 0.04f, 0.85f);
		menu._menuBubble = Gui ("MenuBubble", 0.5f, 0.5f);
		menu.StorePanel = Make ("StorePanel", Vector3.zero);
		menu.MenuPanel = Make ("MenuPanel", Vector3.zero);
		menu.ThemePanel = Make ("ThemePanel", Vector3.zero);
		menu.SharkSelectionPanel = Make ("SharkSelectionPanel", Vector3.zero);
		menu.MenuTitle = Make ("MenuTitle", Vector3.zero);
		// The shark popup and the rate popup are both built and then switched off, so each starts
		// hidden.
		menu.mg_showSharkBuy = Make ("SharkPopup", Vector3.zero);
		menu.mg_showSharkBuy.SetActive (false);
		menu.mg_showRateMe = Make ("RatePopup", Vector3.zero);
		// The prompt and its RateNoDisplay are added while RatePopup is still active, and only
		// then is the popup turned off.
		GUITexture rate = Gui ("RatePrompt", 0.5f, 0.5f, menu.mg_showRateMe);
		rate.enabled = false;
		rate.gameObject.AddComponent<RateNoDisplay> ();
		menu.mg_showRateMe.SetActive (false);
		// Children below are given world position zero, so they hold a local x of -1500 under this
		// panel.
		menu.Panel_BuyShark2 = Make ("Panel_BuyShark2", new Vector3 (1500, 0, 0));
		menu.Btn_Video = Make ("VideoBtn", Vector3.zero, menu.Panel_BuyShark2);
		menu.Text_5Video = Make ("Text_5Video", Vector3.zero, menu.Panel_BuyShark2).AddComponent<UnityEngine.UI.Text> ();
		menu.Btn_VideoInStore = Make ("VideoInStoreBtn", Vector3.zero);
		menu.CanvasSelectBtn = Make ("SelectBtn", Vector3.zero);
		// Passing false leaves _islands off; the level selection builds its own marks with true.
		menu.mscript_checkSharks = Locks ("SharkLock", false);

		Make ("SharkSelection", Vector3.zero).AddComponent<SharkSelection> ();
		// The sound toggle lives on SoundButton, element 0 of the settings page, and Btn_Sound
		// points at that button's own GUITexture.
		SoundControl sound = Element (menu._settingsPage, 0).AddComponent<SoundControl> ();
		sound.Btn_Sound = sound.GetComponent<GUITexture> ();
		sound.Sound_On_Texture = new Texture ("SoundOn");
		sound.Sound_Off_Texture = new Texture ("SoundOff");

		// The shark starts at its start spot, and its end spot is 60 units to the right at the
		// same height and depth.
		SharkAnimMenu swimmer = Make ("MenuShark", new Vector3 (-30, -8, 10)).AddComponent<SharkAnimMenu> ();
		swimmer._iniPosi = Spot ("MenuSharkStart", -30, -8, 10);
		swimmer._endPosi = Spot ("MenuSharkEnd", 30, -8, 10);
		swimmer._speed = 6;
		Gui ("Background", 0, 0).gameObject.AddComponent<FullScreenGui> ();
		GameObject bubbles = Make ("Bubbles", new Vector3 (0, -5, 0));
		bubbles.AddComponent<Renderer> ();
		ParticleTexture particles = bubbles.AddComponent<ParticleTexture> ();
		// The particles target their own object, which carries the Renderer added just before,
		// with three bubble textures, a 0.5 delay and looping on.
		particles._target = bubbles;
		particles._texture = new[] { new Texture ("Bubble_1"), new Texture ("Bubble_2"), new Texture ("Bubble_3") };
		particles._delay = 0.5f;
		particles.loopAnim = true;
		GameObject ads = Make ("Ads", Vector3.zero);
		ads.AddComponent<AdsManager> ();
		ads.AddComponent<GoogleMobileAdsDemoScript> ();
	}

	/// <summary>
	/// Puts a camera at (0, 5, 0) and five island colliders in a ring of radius 60 around it. It
	/// then adds level buttons, a lock image, a back page, an unlock popup, island lock marks and
	/// up and down buttons for CameraShift.
	/// </summary>
	static void LevelSelection ()
	{
		GameObject cam = Make ("Main Camera", new Vector3 (0, 5, 0), null, "MainCamera");
		cam.AddComponent<Camera> ();
		CamLevelSelection select = cam.AddComponent<CamLevelSelection> ();
		// The islands stand 60 away at the angles that ChangeLevelView turns the camera to.
		float[] angles = { 0f, 73f, 145f, 217.5f, 289.5f };
		for (int i = 0; i < 5; i++) {
			// Degrees turn into radians, then x = 60 sin a and z = 60 cos a. Level_1 at 0 degrees
			// lands at (0, 5, 60), and Level_2 at 73 degrees lands near (57.4, 5, 17.5).
			double a = angles [i] * Math.PI / 180;
			Make ("Level_" + (i + 1), new Vector3 (60 * (float)Math.Sin (a), 5, 60 * (float)Math.Cos (a))).AddComponent<Collider> ().size = new Vector3 (20, 10, 20);
		}
		select.btn_nextLvl = Gui ("NextLevelBtn", 0.95f, 0.5f);
		select.btn_prevLvl = Gui ("PrevLevelBtn", 0.05f, 0.5f);
		select.btn_prevLvl.enabled = false;
		select._lock = Gui ("LevelLock", 0.5f, 0.6f);
		select.SelectButton = Make ("LevelSelectBtn", Vector3.zero);
		select._levelSelectUI = Page ("LevelSelectUI", 0.1f, "LevelBackBtn");
		select.mg_levelPop = Make ("UnlockLevelPopup", Vector3.zero);
		select.mscript_Levels = Locks ("IslandLock", true);
		CameraShift shift = cam.AddComponent<CameraShift> ();
		shift.btn_Up = Gui ("CameraUpBtn", 0.95f, 0.85f);
		shift.btn_Down = Gui ("CameraDownBtn", 0.95f, 0.15f);
	}

	static void Loading ()
	{
		Make ("Loading", Vector3.zero).AddComponent<LoadingScene> ();
	}

	/// <summary>A game scene: the shark swims in the plane z = -25, a sea 116 deep under the surface at y 2.58.</summary>
	static void Game ()
	{
		// The player starts at depth -20, turned 90 degrees about y so that its forward points
		// along +x.
		GameObject body = Make ("Shark", new Vector3 (0, -20, -25), null, "Player");
		body.transform.eulerAngles = new Vector3 (0, 90, 0);
		body.AddComponent<Collider> ().size = new Vector3 (4, 2, 2);
		SharkController shark = body.AddComponent<SharkController> ();
		// SharkFollow is a separate, unparented object starting at the same point; the animated
		// body, blood and mouth are children of the player.
		shark._sharkFollow = Make ("SharkFollow", body.transform.position);
		shark._sharkFollow.AddComponent<CharacterController> ();
		shark._sharkAnim = Make ("SharkBody", body.transform.position, body, "PlayerBody");
		shark._sharkAnim.AddComponent<Animator> ();
		// The aim target starts on the shark's own position.
		shark._seaFloor = Spot ("SeaFloor", 0, -114, -25);
		shark._targetDirection = Spot ("AimTarget", 0, -20, -25);
		shark._BloodEffect = Make ("Blood", body.transform.position, body);
		// Each sound object is tagged with its own name, so a lookup by that tag finds it.
		Make ("UnderWaterSound", Vector3.zero, null, "UnderWaterSound").AddComponent<AudioSource> ();
		Make ("SurfaceSound", Vector3.zero, null, "SurfaceSound").AddComponent<AudioSource> ();
		// The mouth sits 2 units along +x from the body, which is the shark's forward direction.
		GameObject mouth = Make ("Mouth", new Vector3 (2, -20, -25), body);
		mouth.AddComponent<Collider> ().size = new Vector3 (1.5f, 1.5f, 1.5f);
		mouth.AddComponent<EatFishEffect> ()._sharkCall = shark;

		GameObject school = Make ("FishSchool", new Vector3 (20, -20, -25));
		school.AddComponent<Collider> ().size = new Vector3 (8, 6, 6);
		for (int i = 0; i < 3; i++) {
			// The fish stand at x 18, 20 and 22 inside the school. Each is tagged SmallFish and
			// has its own collider besides the school's.
			GameObject fish = Make ("Fish_" + (i + 1), new Vector3 (18 + 2 * i, -20, -25), school, "SmallFish");
			fish.AddComponent<SkinnedMeshRenderer> ();
			fish.AddComponent<Collider> ();
		}
		FishGroupMovement group = school.AddComponent<FishGroupMovement> ();
		// The school starts at x 20, and its end spot is at x 30 in the shark's depth and plane.
		group._iniPosi = Spot ("SchoolStart", 20, -20, -25);
		group._endPosi = Spot ("SchoolEnd", 30, -20, -25);
		group._speed = 0.5f;

		Make ("GameManager", Vector3.zero).AddComponent<GameManagerUW> ();
		// The floor and the wall are both tagged Ground: a 1000-wide floor at y -110 and a
		// 200-tall wall at x 80.
		Make ("Floor", new Vector3 (0, -110, -25), null, "Ground").AddComponent<Collider> ().size = new Vector3 (1000, 4, 100);
		Make ("Wall", new Vector3 (80, -50, -25), null, "Ground").AddComponent<Collider> ().size = new Vector3 (4, 200, 100);

		// Boat i floats at z = 10 i and surface height 2 under its float object. PointB and LookAt
		// sit at the float's x of -40 and PointA 20 further along +x; only boat 1 starts with
		// _goToPntB true.
		for (int i = 1; i <= 2; i++) {
			float z = 10 * i;
			GameObject float_ = Make ("BoatFloat_" + i, new Vector3 (-40, 2, z));
			BoatMove boat = Make ("Boat_" + i, float_.transform.position, float_).AddComponent<BoatMove> ();
			boat._boatFloat = float_;
			boat._pointA = Spot ("PointA_" + i, -20, 2, z);
			boat._pointB = Spot ("PointB_" + i, -40, 2, z);
			boat._lookAt = Spot ("LookAt_" + i, -40, 2, z);
			boat._speed = 6;
			boat._sideWave = true;
			boat._goToPntB = i == 1;
		}
		Make ("Blockade", new Vector3 (10, 2, 0)).AddComponent<BlockadeScript> ();

		// The four points form a 10 by 10 square at height 2: (40, -25), (50, -25), (50, -15) and
		// (40, -15) in x and z, and the runner starts on the first.
		GameObject runner = Make ("Runner", new Vector3 (40, 2, -25));
		runner.AddComponent<Animator> ();
		RunnerScript run = runner.AddComponent<RunnerScript> ();
		run._pnt1 = Spot ("RunPoint1", 40, 2, -25);
		run._pnt2 = Spot ("RunPoint2", 50, 2, -25);
		run._pnt3 = Spot ("RunPoint3", 50, 2, -15);
		run._pnt4 = Spot ("RunPoint4", 40, 2, -15);
		run._speed = 5;
		Make ("TestDown", new Vector3 (0, 50, 50)).AddComponent<TestDown> ();
	}
}
