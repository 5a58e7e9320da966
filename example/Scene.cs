// The game's scene, built in code: what Unity's scene file and prefabs hold. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds every object the game needs, once, and then answers the console. Buttons are kept by name
/// with their handlers so Click can run them, and labels are kept in creation order so Show can
/// print the visible ones.
/// </summary>
public class Scene
{
	/// <summary>
	/// Program uses this when it gets no argument, and BuildScene hands it to the httptest
	/// component on the menu.
	/// </summary>
	public const string VersionUrl = "http://127.0.0.1:8080/GameCenter/checkVersion?gameId=10101&channelName=default";

	/// <summary>
	/// These are the roots of the player car, the object holding the game's managers, and the UI.
	/// ui must be assigned before Panel is called.
	/// </summary>
	public GameObject car, game, ui;
	// The buttons: a name each, and the handlers a click calls in order.
	readonly Dictionary<string, KeyValuePair<GameObject, Action[]>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action[]>>();
	/// <summary>
	/// Holds every label made through Label, in creation order; Show prints those that are active
	/// in the hierarchy.
	/// </summary>
	readonly List<UILabel> labels = new List<UILabel>();

	public static Scene Build(string versionUrl)
	{
		Scene s = new Scene();
		s.BuildScene(versionUrl);
		return s;
	}

	void BuildScene(string versionUrl)
	{
		// The car starts kinematic. UIHUD turns isKinematic off when a countdown ends, and
		// ImpactEvent turns it back on when the last life is lost.
		car = new GameObject("Car") { tag = "Player" };
		car.transform.position = new Vector3(0, 0, 10);
		car.AddComponent<Rigidbody>().isKinematic = true;
		car.AddComponent<BoxCollider>().size = new Vector3(2, 3, 4);
		GameObject model = Child(car, "Model"), speedline = Child(car, "SpeedLine");
		speedline.AddComponent<MeshRenderer>();
		speedline.AddComponent<texiao>();
		CarControl control = car.AddComponent<CarControl>();
		control._CarName = "Police";
		control._CarModel = model.transform;
		control.n2oMaterial = new GameObject[] { Child(model, "N2OLeft"), Child(model, "N2ORight") };
		foreach (GameObject n2o in control.n2oMaterial)
			n2o.AddComponent<MeshRenderer>();
		control.speedline = speedline;
		control.shadow = Child(car, "Shadow");
		control.deng = Child(car, "Light");
		control.N2O = Child(car, "N2O");
		control._sheild = Child(car, "Shield");
		// ImpactEvent reads CarControl from its own object, so it must sit on the car's
		// GameObject.
		car.AddComponent<ImpactEvent>();

		// Components go on the prefab before Instantiate so that the copy carries CameraCenter
		// with dis already set.
		GameObject cameraCenter = Engine.Prefab("CameraCenter");
		cameraCenter.AddComponent<CameraCenter>().dis = 5;
		UnityEngine.Object.Instantiate(cameraCenter);
		new GameObject("Main Camera").AddComponent<SmoothFollow>();

		game = new GameObject("Game");
		game.AddComponent<Gameinfo>();
		soundControl sound = game.AddComponent<soundControl>();
		// Every public AudioClip field of soundControl gets a blank clip named after the field, so
		// a newly added clip field is filled without changing this code.
		foreach (FieldInfo clip in typeof(soundControl).GetFields())
			if (clip.FieldType == typeof(AudioClip))
				clip.SetValue(sound, new AudioClip(clip.Name, 1));
		game.AddComponent<OBJBuild>();
		List<GameObject> road = new List<GameObject>();
		// Each pass adds three pieces, fifteen in all. For i = 2 they are GP_MOTO2_saidao_02 at x
		// -10, z 1000, then GP_MOTO2_saidao_02_1 at x 10, z 1000, then GP_MOTO2_suidao_02 at x 0,
		// z 1200. RoadBoth.moveRoad likewise moves five entries in each of three OBJBuild arrays.
		for (int i = 0; i < 5; i++)
		{
			road.Add(Piece("GP_MOTO2_saidao_0" + i, -10, i * 500));
			road.Add(Piece("GP_MOTO2_saidao_0" + i + "_1", 10, i * 500));
			road.Add(Piece("GP_MOTO2_suidao_0" + i, 0, 1000 + i * 100));
		}
		game.AddComponent<RoadBoth>().roadPrefabs = road.ToArray();
		produceProps props = game.AddComponent<produceProps>();
		// Area gives each collider a length and gives its propsAreaDestroy.m_distance the same
		// value, for example 75 for the first speed-up area.
		props.speedUpPrefabs = new GameObject[] { Area("SpeedUpArea", "speedUPArea", 75), Area("SpeedUpArea", "speedUPArea", 100), Area("SpeedUpArea", "speedUPArea", 125), Area("SpeedUpArea", "speedUPArea", 150) };
		props.slowDownPrefabs = new GameObject[] { Area("SlowDownArea", "slowDownArea", 70), Area("SlowDownArea", "slowDownArea", 80), Area("SlowDownArea", "slowDownArea", 90), Area("SlowDownArea", "slowDownArea", 100) };
		props.obstaclePrefabs = new GameObject[] { Area("ObstacleArea", "obstacleArea", 125), Area("ObstacleArea", "obstacleArea", 125) };
		// produceAICar searches for the AI tag when culling and clearing cars, and ImpactEvent
		// checks it on collision. The Rigidbody is needed because newCars sets the velocity of
		// every copy.
		GameObject aiCar = Engine.Prefab("AICar");
		aiCar.tag = "AI";
		aiCar.AddComponent<BoxCollider>().size = new Vector3(2, 3, 4);
		aiCar.AddComponent<Rigidbody>();
		aiCar.AddComponent<MeshRenderer>();
		game.AddComponent<produceAICar>().aiCarPrefab = aiCar;
		JoyEvent joy = game.AddComponent<JoyEvent>();
		// The gold tag lets JoyEvent.DestroyAnything find every placed coin.
		joy.goldPrefab = Engine.Prefab("Gold");
		joy.goldPrefab.tag = "gold";
		joy.goldPrefab.AddComponent<BoxCollider>().isTrigger = true;
		joy.goldPrefab.AddComponent<MeshRenderer>();
		joy.goldPrefab.AddComponent<testGold>();
		joy.magnetPrefab = Engine.Prefab("Magnet");
		// JoyEvent instantiates one copy and parents it to the car, so this trigger box travels
		// with the car.
		BoxCollider magnetBox = joy.magnetPrefab.AddComponent<BoxCollider>();
		magnetBox.isTrigger = true;
		magnetBox.size = new Vector3(24, 3, 16);
		joy.magnetPrefab.AddComponent<test>();
		joy.magnetPrefab.AddComponent<goldsMove>();
		game.AddComponent<UIBuyCoins>();
		game.AddComponent<AndroidSDK>();
		game.AddComponent<GUIshow>();

		ui = new GameObject("UI Root");
		ui.transform.position = new Vector3(0, 1000, 0);
		UIEvent uiEvent = ui.AddComponent<UIEvent>();
		uiEvent._TargetCar = car.transform;
		UIHUD hud = ui.AddComponent<UIHUD>();
		// Panel creates each panel hidden, and UIEvent.UI_change later shows only the panels that
		// match the game state.
		GameObject menu = uiEvent.menuPanel = Panel("Menu"), garage = uiEvent.garagePanel = Panel("Garage");
		GameObject hudPanel = uiEvent.hudPanel = Panel("HUD"), pause = uiEvent.pausePanel = Panel("Pause");
		GameObject over = uiEvent.gameOverPanel = Panel("GameOver");

		httptest version = menu.AddComponent<httptest>();
		version.myurl = versionUrl;
		version.txt = Label(menu, "Version", "");
		Button(menu, "SelectCar", uiEvent.button_SelectCar);
		Button(menu, "Download", version.SwitchVesion);
		Button(menu, "Siren", sound.PlayOrClosePoliceCarBybtn);
		// The dialog starts hidden, so Click reports QuitNo as not shown until the Quit button
		// opens it. QuitYes is only a label with a sprite and a collider, not a registered button,
		// so clicking that name goes to the ad test screen.
		GameObject quit = Child(menu, "QuitDialog");
		quit.SetActive(false);
		QuitEnter quitEnter = quit.AddComponent<QuitEnter>();
		quitEnter.b_yes = Label(quit, "QuitYes", "Yes");
		quitEnter.s_yes = quitEnter.b_yes.gameObject.AddComponent<UISprite>();
		quitEnter.s_yes.localSize = new Vector2(200, 60);
		quitEnter.bc_yes = quitEnter.b_yes.gameObject.AddComponent<BoxCollider>();
		Button(menu, "Quit", () => quit.SetActive(true));
		Button(quit, "QuitNo", () => quit.SetActive(false));

		Button(garage, "Start", uiEvent.button_Start);
		Button(garage, "Back", uiEvent.button_MainMenu);

		hud.scoreLabel = Label(hudPanel, "Score", "0");
		hud.coinsLabel = Label(hudPanel, "Coins", "0");
		hud.timeCounterLabel = Label(hudPanel, "Countdown", "");
		hud.reviveNumLabel = Label(hudPanel, "Revives", "0");
		hud.speedUpSign = Sign(hudPanel, "SpeedUp", "SPEED UP");
		hud.redAlert = Sign(hudPanel, "RedAlert", "RAIL");
		// UIHUD.showBarAlert indexes this array: 0 is left, 1 middle, 2 right.
		hud.barAlerts = new GameObject[] { Sign(hudPanel, "BarAlertLeft", "BLOCKED"), Sign(hudPanel, "BarAlertMiddle", "BLOCKED"), Sign(hudPanel, "BarAlertRight", "BLOCKED") };
		Button(hudPanel, "Pause", uiEvent.button_Pause);

		gamePause paused = pause.AddComponent<gamePause>();
		paused.label_onOff = Label(pause, "Music", "开");
		paused.gamePauseUI = pause;
		paused.player = car.transform;
		// Resume and Restart each run two handlers in this order. If the first throws, Click stops
		// and the second does not run.
		Button(pause, "Resume", paused.Button_Resume, paused.pause_closedGameOverUI);
		Button(pause, "Restart", paused.Button_Restart, paused.pause_closedGameOverUI);
		Button(pause, "MusicOnOff", paused.Button_MusicOffOn);

		gameOverData data = over.AddComponent<gameOverData>();
		data.m_Score = Label(over, "FinalScore", "0");
		data.m_BestScore = Label(over, "BestScore", "0");
		data.m_Coins = Label(over, "FinalCoins", "0");
		data.m_newBestScore = Sign(over, "NewBestScore", "NEW BEST").AddComponent<UISprite>();
		// The revive buttons sit under this hidden parent, so Click reports them as not shown
		// until Rebirth is activated.
		GameObject rebirth = data.m_Rebirth = Child(over, "Rebirth");
		rebirth.SetActive(false);
		data.m_money = Label(rebirth, "RevivePrice", "2500");
		data.m_buyYes = new UIButton[] { Button(rebirth, "ReviveYes", data.panel_Rebirth_Yes), Button(rebirth, "ReviveBuy", data.panel_Rebirth_Buy) };
		Button(rebirth, "PayRevive", () => AndroidSDK._instance.pay(8));
		Button(rebirth, "ReviveClose", data.panel_Rebirth_closed);
		data.m_ButtonRepair = Button(over, "Repair", data.button_Repair);
		data._mRebirth = Child(over, "RebirthUsed").AddComponent<UIButton>();
		// Handlers run left to right. closedGameOverUI runs first; for MainMenu and Store,
		// UIEvent's handler runs last and sets the new state and switches panels.
		data.m_NewGame = Button(over, "NewGame", data.closedGameOverUI, data.button_NewGame);
		data.m_MainMenu = Button(over, "MainMenu", data.closedGameOverUI, data.button_MainMenu, uiEvent.button_MainMenu);
		data.m_Store = Button(over, "Store", data.closedGameOverUI, data.button_Store, uiEvent.button_SelectCar);
		data.m_Video1 = Button(over, "Video", data.button_Video1);
		// These four start hidden, so Click answers "not shown" for them until they are activated.
		foreach (UIButton shownLater in new UIButton[] { data.m_NewGame, data.m_MainMenu, data.m_Store, data.m_Video1 })
			shownLater.gameObject.SetActive(false);
		GameObject notEnough = data.UIGoldNotEnough = Sign(over, "GoldNotEnough", "not enough gold");
		Button(notEnough, "GoldOK", () => notEnough.SetActive(false));

		// The developers' corner, off the road.
		GameObject dev = new GameObject("Dev");
		// Dev sits at x 100, beside the lanes. Child places each child at its parent's position,
		// so the Cubes and DevCar start at (100, 0, 0).
		dev.transform.position = new Vector3(100, 0, 0);
		dev.AddComponent<print>();
		dev.AddComponent<sencetest>();
		for (int i = 0; i < 3; i++)
			Child(dev, "Cube");
		SuperRename rename = dev.AddComponent<SuperRename>();
		rename.Currentstring = "Cube";
		rename.WanttochangeString = "Road";
		rename.Objnum = 3;
		rename.isstart = true;
		Autobothobjinsence copies = dev.AddComponent<Autobothobjinsence>();
		copies.obj = Engine.Prefab("Marker");
		copies.wantBothNum = 2;
		copies.obj2objDistance = 10;
		copies.isstart = true;
		GameObject devCar = Child(dev, "DevCar");
		devCar.AddComponent<Rigidbody>();
		devCar.AddComponent<BoxCollider>();
		devCar.AddComponent<RunEvent>();
		devCar.AddComponent<CheckCollideDirection>();
		devCar.AddComponent<testTRI>();
		GameObject npc = Child(dev, "Npc");
		npc.tag = "npc";
		npc.transform.localPosition = new Vector3(0, 0, 60);
		BoxCollider npcBox = npc.AddComponent<BoxCollider>();
		npcBox.isTrigger = true;
		npcBox.size = new Vector3(1, 1, 4);
	}

	/// <summary>
	/// Assigning transform.parent keeps the world position, so localPosition is zeroed afterwards
	/// to put the child exactly on its parent. Zeroing it first would leave the child at the world
	/// origin.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	/// <summary>
	/// Depends on ui having been assigned; every panel starts inactive.
	/// </summary>
	GameObject Panel(string name)
	{
		GameObject panel = Child(ui, name);
		panel.SetActive(false);
		return panel;
	}

	UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		labels.Add(label);
		return label;
	}

	GameObject Sign(GameObject parent, string name, string text)
	{
		GameObject sign = Label(parent, name, text).gameObject;
		sign.SetActive(false);
		return sign;
	}

	/// <summary>
	/// Handlers are stored in the dictionary, not on the UIButton. A repeated name replaces the
	/// earlier entry, so names must stay unique for Click and Show to reach every button.
	/// </summary>
	UIButton Button(GameObject parent, string name, params Action[] onClick)
	{
		GameObject button = Child(parent, name);
		buttons[name] = new KeyValuePair<GameObject, Action[]>(button, onClick);
		return button.AddComponent<UIButton>();
	}

	/// <summary>
	/// Positions the template itself; RoadBoth.Start instantiates each template where it stands.
	/// </summary>
	static GameObject Piece(string name, float x, float z)
	{
		GameObject piece = Engine.Prefab(name);
		piece.transform.position = new Vector3(x, 0, z);
		piece.AddComponent<MeshRenderer>();
		return piece;
	}

	static GameObject Area(string name, string tag, float length)
	{
		GameObject area = Engine.Prefab(name);
		area.tag = tag;
		area.AddComponent<BoxCollider>().size = new Vector3(4, 0.2f, length);
		area.AddComponent<MeshRenderer>();
		area.AddComponent<propsAreaDestroy>().m_distance = length;
		return area;
	}

	// A button on the screen calls its handlers (an error is reported, as the engine logs it); any other name is pressed on the ad test screen (GUI) next frame.
	public string Click(string name)
	{
		KeyValuePair<GameObject, Action[]> button;
		if (!buttons.TryGetValue(name, out button))
		{
			GUI.Click(name);
			return name + " pressed on the ad test screen";
		}
		// activeInHierarchy is false when the button or any of its parents, such as a hidden
		// panel, is inactive.
		if (!button.Key.activeInHierarchy)
			return name + " is not shown";
		try
		{
			// Handlers run in array order. An exception stops the rest, and its type and message
			// become the reply instead of ending the program.
			foreach (Action handler in button.Value)
				handler();
		}
		catch (Exception e)
		{
			return name + " clicked: " + e.GetType().Name + ": " + e.Message;
		}
		return name + " clicked";
	}

	public string Show()
	{
		CarControl control = car.GetComponent<CarControl>();
		StringBuilder text = new StringBuilder();
		text.AppendLine("state " + GameState.m_currentState + ", time " + Time.time.ToString("F2"));
		text.AppendLine("car " + car.transform.position + " heading " + car.transform.eulerAngles.y.ToString("F0") + " speed " + control._CarVelocity.ToString("F1") + " level " + control._CurSpeedLevel);
		// The score is cast to int, so 123.9 prints as 123. Money is read back from PlayerPrefs
		// through Gameinfo.
		text.AppendLine("score " + (int)UIHUD._UIHUD._Score + " coins " + UIHUD._UIHUD._Coins + " money " + Gameinfo.m_gameinfo.LoadMoney());
		List<string> sounds = new List<string>();
		foreach (AudioSource source in game.GetComponents<AudioSource>())
			if (source.isPlaying)
				sounds.Add(source.clip.name);
		text.AppendLine("sounds: " + string.Join(" ", sounds));
		foreach (UILabel label in labels)
			if (label.gameObject.activeInHierarchy)
				text.AppendLine("  " + label.name + ": " + label.text);
		List<string> shown = new List<string>();
		foreach (KeyValuePair<string, KeyValuePair<GameObject, Action[]>> button in buttons)
			if (button.Value.Key.activeInHierarchy)
				shown.Add(button.Key);
		// Append is used rather than AppendLine, so Console.WriteLine in Program adds the only
		// trailing newline.
		text.Append("buttons: " + string.Join(" ", shown));
		return text.ToString();
	}
}
