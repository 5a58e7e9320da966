using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene as the game's start does, then plays it with frames, touches, tilts and clicks.
public class GameTests : IDisposable
{
	const string ServerDown = "http://127.0.0.1:9/GameCenter/checkVersion?gameId=10101&channelName=default";
	readonly StringWriter output = new StringWriter();
	Scene scene;

	public GameTests()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(2);
		GameState.m_currentState = GameState._currentState.none;
		QuitEnter.quitTime = 0;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
	}

	void Start(string versionUrl = ServerDown)
	{
		scene = Scene.Build(versionUrl);
		Engine.Run(2);
	}

	// A run past its countdown, the middle lane kept free of traffic.
	void Drive()
	{
		Start();
		produceAICar.getInstance().specailLocation = 2;
		Click("SelectCar");
		Click("Start");
		Engine.Run(160);
	}

	void Click(string button)
	{
		Assert.Equal(button + " clicked", scene.Click(button));
	}

	CarControl Car { get { return scene.car.GetComponent<CarControl>(); } }

	// An AI car put right in front of the player's car.
	void Crash()
	{
		GameObject.FindGameObjectsWithTag("AI")[0].transform.position = scene.car.transform.position + new Vector3(0, 0, 3);
		Engine.Run(1);
		Assert.Equal(GameState._currentState.Dead, GameState.m_currentState);
	}

	bool Playing(string clip)
	{
		return Array.Exists(scene.game.GetComponents<AudioSource>(), a => a.clip.name == clip && a.isPlaying);
	}

	[Fact]
	public void StartUpReachesTheMenuWithTheRoadLaid()
	{
		Start();
		Assert.Equal(GameState._currentState.Normal, GameState.m_currentState);
		Assert.Equal(1400, OBJBuild.m_roadbuild.road500M[4].position.z);
		Assert.Contains("buttons: SelectCar Download Siren Quit", scene.Show());
	}

	[Fact]
	public void GarageTurnsTheCar()
	{
		Start();
		Click("SelectCar");
		Engine.Run(10);
		Assert.Equal(GameState._currentState.SelectCar, GameState.m_currentState);
		Assert.Equal(290, scene.car.transform.eulerAngles.y, 0);
		Click("Back");
		Assert.Equal(GameState._currentState.Normal, GameState.m_currentState);
	}

	[Fact]
	public void RunCountsDownThenAnswersTouchAndTilt()
	{
		Start();
		produceAICar.getInstance().specailLocation = 2;
		Click("SelectCar");
		Click("Start");
		Engine.Run(1);
		Assert.Contains("Countdown: 3", scene.Show());
		Input.touchCount = 1;
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Run(75);
		Assert.Equal(new Vector3(0, 0, 10), scene.car.transform.position);
		Assert.Contains("Countdown: 2", scene.Show());
		Input.acceleration = Vector3.zero;
		Engine.Run(85);
		Assert.True(Car._IsControllable);
		Assert.True(scene.car.transform.position.z > 10);
		Engine.Run(700);
		Assert.Equal(Car._MinSpeed[0] + Car._SpeedDelta, Car._CarVelocity, 3);
		Assert.True(UIHUD._UIHUD._Score > 500);
		Input.touchCount = 0;
		Engine.Run(10);
		Assert.Equal(Car._MinSpeed[0] + Car._SpeedDelta - 10 * Car._Deceleration, Car._CarVelocity, 3);
		produceAICar.getInstance().destroyAll();
		Input.acceleration = new Vector3(0.2f, 0, 0);
		Engine.Run(45);
		Assert.InRange(scene.car.transform.position.x, 5, 6.5f);
		Assert.Contains("RedAlert: RAIL", scene.Show());
	}

	[Fact]
	public void NewRoadCycleRaisesTheSpeedLevel()
	{
		Drive();
		scene.car.transform.position = new Vector3(0, 0, 2499);
		Engine.Run(5);
		Assert.Equal(2, RoadBoth.m_roadboth._bothTimes);
		Assert.Equal(1, Car._CurSpeedLevel);
		Assert.Equal(2500, GameObject.Find("GP_MOTO2_saidao_00(Clone)").transform.position.z);
		Assert.Contains("SpeedUp: SPEED UP", scene.Show());
		Engine.Run(60);
		Assert.DoesNotContain("SpeedUp", scene.Show());
		Assert.Equal(Car._MinSpeed[1], Car._CurMinSpeed);
	}

	[Fact]
	public void TrafficKeepsAheadAndCrashesEndTheRun()
	{
		Drive();
		float z = scene.car.transform.position.z;
		GameObject[] traffic = GameObject.FindGameObjectsWithTag("AI");
		Assert.NotEmpty(traffic);
		Assert.All(traffic, ai => Assert.InRange(ai.transform.position.z, z - 20, z + 600));
		Assert.All(traffic, ai => Assert.NotEqual(0, ai.transform.position.x));
		Crash();
		Assert.Contains("FinalScore", scene.Show());

		Engine.Run(60);
		Click("NewGame");
		Engine.Run(1);
		Assert.All(GameObject.FindGameObjectsWithTag("AI"), ai => Assert.True(ai.transform.position.z > 50));
		Engine.Run(160);
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Run(20);
		Assert.Equal(GameState._currentState.Dead, GameState.m_currentState);
		Assert.Equal(1, Gameinfo.m_gameinfo.achievement_IsSucces[11]);
	}

	[Fact]
	public void ClosePassBoostsTheCar()
	{
		Drive();
		GameObject.FindGameObjectsWithTag("AI")[0].transform.position = scene.car.transform.position + new Vector3(2.3f, 0, 0);
		Engine.Run(3);
		Assert.Contains("right hit", output.ToString());
		Assert.True(Car.speedline.activeSelf);
		Assert.True(scene.car.GetComponent<Rigidbody>().velocity.z > Car._CarVelocity);
		Assert.Equal(new Color(1, 1, 0), Car.n2oMaterial[0].GetComponent<MeshRenderer>().materials[0].color);
	}

	[Fact]
	public void PropsAreaHoldsItsLaneFreeUntilPassed()
	{
		Drive();
		scene.car.transform.position = new Vector3(0, 0, 2501);
		Engine.Run(2);
		GameObject area = produceProps.getInstance().target ?? GameObject.Find("SpeedUpArea(Clone)") ?? GameObject.Find("SlowDownArea(Clone)");
		int lane = produceAICar.getInstance().specailLocation;
		Assert.Equal(lane * 5 - 10, area.transform.position.x);
		Assert.All(GameObject.FindGameObjectsWithTag("AI"), ai => Assert.NotEqual(lane * 5 - 10, ai.transform.position.x));
		scene.car.transform.position = area.transform.position;
		Engine.Run(1);
		Assert.Equal(1, Gameinfo.m_gameinfo.achievement_IsSucces[12]);
		scene.car.transform.position = area.transform.position + new Vector3(0, 0, area.GetComponent<propsAreaDestroy>().m_distance + 10);
		Engine.Run(2);
		Assert.False(area);
		Assert.Equal(0, produceAICar.getInstance().specailLocation);
	}

	[Fact]
	public void MagnetPullsInTheGold()
	{
		Drive();
		int golds = GameObject.FindGameObjectsWithTag("gold").Length;
		Assert.Equal(scene.car.transform, GameObject.Find("Magnet(Clone)").transform.parent);
		Engine.Run(200);
		Assert.True(JoyEvent.isadd);
		Assert.InRange(UIHUD._UIHUD._Coins, 5, golds);
		Assert.Equal(golds - UIHUD._UIHUD._Coins, GameObject.FindGameObjectsWithTag("gold").Length);
		Assert.Contains("Coins: " + UIHUD._UIHUD._Coins, scene.Show());
	}

	[Fact]
	public void PauseMenuStopsTimeAndKeepsTheMusicSetting()
	{
		Drive();
		Click("Pause");
		float z = scene.car.transform.position.z;
		Engine.Run(20);
		Assert.Equal(z, scene.car.transform.position.z);
		Click("Resume");
		Assert.True(Playing("policCar"));
		Click("Pause");
		Assert.Contains("Music: 开", scene.Show());
		Click("MusicOnOff");
		Assert.Equal(1, Gameinfo.m_gameinfo.Load_SwitchSound());
		Click("Resume");
		Engine.Run(5);
		Assert.True(scene.car.transform.position.z > z);
		Click("Pause");
		Assert.Contains("Music: 关", scene.Show());
		float distance = scene.car.transform.position.z;
		Click("Restart");
		Engine.Run(1);
		Assert.Equal(GameState._currentState.GameStart, GameState.m_currentState);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(10, scene.car.transform.position.z);
		Assert.Contains("Countdown: 3", scene.Show());
		Assert.Equal(distance, Gameinfo.m_gameinfo.LoadMaxDistance());
	}

	[Fact]
	public void SoundsFollowTheEngineSirenAndPause()
	{
		Start();
		Click("Siren");
		Assert.Equal(0, PlayerPrefs.GetInt("POLICECAR"));
		Click("SelectCar");
		Click("Start");
		Assert.False(Playing("policCar"));
		Engine.Run(160);
		Assert.True(Playing("carWait"));
		Input.touchCount = 1;
		Engine.Run(1);
		Assert.True(Playing("carSpeedUp"));
		Assert.False(Playing("carWait"));
		Click("Pause");
		Assert.False(Playing("carSpeedUp"));
		Click("Resume");
		Assert.True(Playing("carSpeedUp"));
		Input.touchCount = 0;
		Engine.Run(1);
		Click("Pause");
		Click("Resume");
		Assert.False(Playing("carSpeedUp"));
	}

	[Fact]
	public void GameOverCountsUpAndSavesTheRun()
	{
		Drive();
		Engine.Run(100);
		Crash();
		int score = (int)UIHUD._UIHUD._Score, coins = UIHUD._UIHUD._Coins;
		float z = scene.car.transform.position.z;
		Engine.Run(25);
		Assert.InRange(int.Parse(scene.Show().Split("FinalScore: ")[1].Split('\n')[0]), 1, score - 1);
		Engine.Run(40);
		Assert.Contains("FinalScore: " + score, scene.Show());
		Assert.Contains("NewBestScore: NEW BEST", scene.Show());
		Assert.Equal(score, Gameinfo.m_gameinfo.LoadScore_onematch());
		Click("NewGame");
		Assert.Equal(coins, Gameinfo.m_gameinfo.LoadMoney());
		Assert.Equal(score, PlayerPrefs.GetInt("RankScore0"));
		Assert.Equal("Police", PlayerPrefs.GetString("RankCar0"));
		Assert.Equal(z, Gameinfo.m_gameinfo.LoadMaxDistance());
	}

	[Fact]
	public void ReviveFromStockGoesOnFromTheCrash()
	{
		PlayerPrefs.SetInt("Joy2", 1);
		Drive();
		Crash();
		float z = scene.car.transform.position.z;
		Click("Repair");
		Click("ReviveYes");
		Assert.Equal(GameState._currentState.GameRestart, GameState.m_currentState);
		Assert.Equal(0, Gameinfo.m_gameinfo.Load_joynum(2));
		Assert.Equal(z, scene.car.transform.position.z);
		Engine.Run(1);
		Assert.All(GameObject.FindGameObjectsWithTag("AI"), ai => Assert.True(ai.transform.position.z > z + 40));
		Engine.Run(160);
		Assert.Equal(GameState._currentState.GameStart, GameState.m_currentState);
		Assert.True(scene.car.transform.position.z > z);
		Crash();
		Engine.Run(60);
		Assert.DoesNotContain("Repair", scene.Show());
	}

	[Fact]
	public void ReviveIsBoughtOnlyWithEnoughGold()
	{
		PlayerPrefs.SetInt("MoneyDate", 2499);
		Drive();
		Crash();
		Click("Repair");
		Assert.Contains("buttons: ReviveBuy PayRevive", scene.Show());
		Click("ReviveBuy");
		Assert.Contains("GoldNotEnough: not enough gold", scene.Show());
		Assert.Equal(GameState._currentState.Dead, GameState.m_currentState);
		Gameinfo.m_gameinfo.SaveMoney(1);
		Click("ReviveBuy");
		Assert.Equal(GameState._currentState.GameRestart, GameState.m_currentState);
		Assert.Equal(0, Gameinfo.m_gameinfo.LoadMoney());
	}

	[Fact]
	public void PayReviveRevives()
	{
		Drive();
		Crash();
		Click("Repair");
		Click("PayRevive");
		Assert.Equal(GameState._currentState.GameRestart, GameState.m_currentState);
		Assert.Equal(1, Gameinfo.m_gameinfo.achievement_IsSucces[7]);
	}

	[Fact]
	public void RewardVideoDoublesTheCoins()
	{
		Drive();
		Engine.Run(100);
		Crash();
		int coins = UIHUD._UIHUD._Coins;
		Assert.True(coins > 0);
		Engine.Run(60);
		Click("Video");
		Assert.Contains("FinalCoins: " + coins * 2, scene.Show());
		Assert.Equal(coins, Gameinfo.m_gameinfo.LoadMoney());
		Assert.DoesNotContain("Video", scene.Show());
	}

	[Fact]
	public void GameOverLeadsToNewGameMenuAndStore()
	{
		Drive();
		Crash();
		Engine.Run(60);
		Click("NewGame");
		Assert.Equal(GameState._currentState.GameStart, GameState.m_currentState);
		Assert.Equal(0, UIHUD._UIHUD._Score);
		Engine.Run(160);
		Crash();
		Engine.Run(60);
		Click("MainMenu");
		Assert.Equal(GameState._currentState.Normal, GameState.m_currentState);
		Click("SelectCar");
		Click("Start");
		Engine.Run(160);
		Crash();
		Engine.Run(60);
		Click("Store");
		Assert.Equal(GameState._currentState.SelectCar, GameState.m_currentState);
		Assert.Contains("buttons: Start Back", scene.Show());
	}

	[Fact]
	public void AchievementUnlocksAtItsTargetOnce()
	{
		Start();
		SwitchAchevement.achevement(14, 9999);
		Assert.Equal(0, Gameinfo.m_gameinfo.achievement_IsSucces[14]);
		SwitchAchevement.achevement(14, 10000);
		SwitchAchevement.achevement(14);
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement14"));
		Assert.Equal(2, output.ToString().Split("achievement 14 unlocked").Length);
	}

	[Fact]
	public void CameraFollowsTheCar()
	{
		Drive();
		Engine.Run(50);
		Transform center = GameObject.Find("CameraCenter(Clone)").transform, camera = GameObject.Find("Main Camera").transform;
		Assert.InRange(center.position.z - scene.car.transform.position.z, 4, 5);
		Assert.Equal(center.position.z - 20, camera.position.z, 0);
		Assert.Equal(0, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void VersionCheckShowsTheVersionAndOpensTheDownload()
	{
		Task.Run(() => GameCenter.Main(new[] { "18094" }));
		for (int i = 0; i < 100 && new HttpClient().GetAsync("http://127.0.0.1:18094/").ContinueWith(t => t.IsFaulted).Result; i++)
			Thread.Sleep(50);
		Start("http://127.0.0.1:18094/GameCenter/checkVersion?gameId=10101&channelName=default");
		for (int i = 0; i < 100 && !scene.Show().Contains("Version: ("); i++)
			Engine.Step();
		Assert.Contains("Version: (1.0.2)", scene.Show());
		Click("Download");
		Assert.Contains("OpenURL http://127.0.0.1:8080/download/moto-1.0.2.apk", output.ToString());
		Assert.DoesNotContain("error", output.ToString());
	}

	[Fact]
	public void VersionCheckWithTheServerDownLogsError()
	{
		Start();
		for (int i = 0; i < 100 && !output.ToString().Contains("error"); i++)
			Engine.Step();
		Assert.Contains("error", output.ToString());
		Assert.Contains("Version: \n", scene.Show());
	}

	[Fact]
	public void QuitDialogCountsDownBeforeYes()
	{
		Start();
		Click("Quit");
		Engine.Run(1);
		Assert.Contains("QuitYes: 3", scene.Show());
		Engine.Run(50);
		Assert.Contains("QuitYes: 2", scene.Show());
		Engine.Run(100);
		Assert.Contains("QuitYes: Yes", scene.Show());
		Assert.Equal(new Vector3(200, 60, 0), GameObject.Find("QuitYes").GetComponent<BoxCollider>().size);
	}

	[Fact]
	public void AdTestScreenButtonsShowAds()
	{
		Start();
		scene.Click("down-left");
		scene.Click("Rate");
		Engine.Run(1);
		Assert.Contains("banner shown at 3,80", output.ToString());
		Assert.Contains("rate page shown", output.ToString());
	}

	[Fact]
	public void SpeedLineTextureStripAdvances()
	{
		Start();
		Material strip = Car.speedline.GetComponent<Renderer>().material;
		Engine.Run(10);
		Assert.Equal(0.2f, strip.mainTextureScale.x);
		float offset = strip.mainTextureOffset.x;
		Engine.Run(20);
		Assert.Equal(Mathf.Repeat(offset + 0.4f, 1), strip.mainTextureOffset.x, 3);
	}

	[Fact]
	public void DevScriptsRunInTheirCorner()
	{
		Drive();
		Assert.Contains("0\nLoadLevelAsync 1\n", output.ToString());
		Assert.NotNull(GameObject.Find("Road2"));
		Assert.Null(GameObject.Find("Cube"));
		Assert.NotNull(GameObject.Find("Marker(Clone)"));
		Engine.Run(100);
		Assert.True(GameObject.Find("DevCar").transform.position.z > 60);
		Assert.Contains("DOWN~~~~", output.ToString());
		Assert.Contains("kkk", output.ToString());
	}
}
