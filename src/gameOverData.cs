/*
 * Drives the game-over panel: the first FixedUpdate after the panel is activated runs
 * initGameOverUI, which records achievements, picks which revive button to show and captures the
 * final score and coins. FixedUpdate then counts the score label up toward that score and reveals
 * the menu buttons when it gets there. The revive path runs from button_Repair to
 * panel_Rebirth_Buy or panel_Rebirth_Yes, which clears the road, sets GameRestart and hides the
 * panel through closedGameOverSecond. closedGameOverUI persists rank, coins and distance and
 * resets the revive count. Both close methods clear isStart so the next activation reinitializes.
 */
using UnityEngine;
using System.Xml.Serialization;
using DLLTest;

public class gameOverData : MonoBehaviour {
	/// <summary>
	/// 	gameover 界面的 UILabel 分数 ，最好成绩和金币数
	/// </summary>
	public UILabel m_Score;	

	public UILabel m_BestScore;

	public UILabel m_Coins;

	public UISprite m_newBestScore;
	/// <summary>
	/// 	复活界面
	/// </summary>
	public GameObject m_Rebirth;

	public UILabel m_money;

	public UIButton[] m_buyYes;

	// 复活按钮
	public UIButton m_ButtonRepair;

	public UIButton m_NewGame;

	public UIButton m_MainMenu;

	public UIButton m_Store;

	public UIButton _mRebirth;

	public UIButton m_Video1;
	/// <summary>
	/// 	分数用于动态添加效果
	/// </summary>
	private int m_ScoreValue;

	/// <summary>
	/// Seconds since counting began, used as the Lerp factor in valueShow; Mathf.Lerp clamps it to
	/// 0–1, so with a score of 500 the label reads 250 at 0.5 s and reaches 500 after about one
	/// second.
	/// </summary>
	private float startTime;

	private bool isShow;

	/// <summary>
	/// Makes initGameOverUI run once per activation; both close methods set it back to false.
	/// </summary>
	private bool isStart;

	public Transform player;

	public GameObject[] select_car_UI;

	private string carName = string.Empty;

	public GameObject UIGoldNotEnough;

	public static gameOverData _gameovedata;

	private float currentTime;

	/// <summary>
	/// Time.time at the previous game over, starting at 0, so the first interval sent to
	/// achievement 26 is the time since startup.
	/// </summary>
	private float beforeTime;

	/// <summary>
	/// 每120秒进行广告代币增加
	/// </summary>
	private float video_Time = 120;

	private bool isVideoPlay = true;

	/// <summary>
	/// Returns null until Start has run on the panel.
	/// </summary>
	public static gameOverData getInstance(){
		return _gameovedata;
	}

	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
		_gameovedata = this;

		player = UIEvent.m_UIevent._TargetCar;
	}
	
	void FixedUpdate () {
		// game over initialize
		if(gameObject.activeSelf && !isStart){
			initGameOverUI();

			isStart = true;
		}

		if(isShow){
			startTime += Time.deltaTime;

			valueShow();

			// Counting stops only when the label text equals the captured score exactly, and
			// buttonShow runs once at that point.
			if(int.Parse(m_Score.text) == m_ScoreValue){
				isShow = false;

				startTime = 0;

				buttonShow();
			}
		}

		// While isVideoPlay is false, the coin label is kept at double the coins and video_Time
		// counts down; at zero it is reset to 120 and the flag is set back to true.
		if(!isVideoPlay){
			m_Coins.text = (UIHUD._UIHUD._Coins * 2).ToString();
			video_Time -= Time.fixedTime;
			if(video_Time <= 0){
				video_Time = 120;
				isVideoPlay = true;
			}
		}
	}

	/// <summary>
	/// 	Inits the game over UI.
	/// </summary>
	public void initGameOverUI(){
		currentTime = Time.time;
		SwitchAchevement.achevement(26,currentTime-beforeTime);
		beforeTime = currentTime;

		SwitchAchevement.achevement(0);
		SwitchAchevement.achevement(21,player.transform.position.z);

		// rebirthCount above zero means the player already revived this run, so the repair button
		// stays hidden; closedGameOverUI resets the count to 0.
		if(Gameinfo.m_gameinfo.rebirthCount > 0){
			disableButton();
		}else{
			showRepairButton();
		}

		isShow = true;

		// The cast truncates the HUD score, so 123.9 becomes 123.
		m_ScoreValue = (int)UIHUD._UIHUD._Score;

		// 得到最好分数
		m_BestScore.text = Gameinfo.m_gameinfo.LoadScore_onematch().ToString();

		// 得到金币数
		m_Coins.text = UIHUD._UIHUD._Coins.ToString();
		SwitchAchevement.achevement(14,m_ScoreValue);
		soundControl.getInstance().closePoliceCarSound();
	}

	public void button_Repair(){
		m_Rebirth.SetActive(true);
		// If a revive item is owned, the free-use button [0] is shown; otherwise the buy button
		// [1] and its price label are shown.
		if(Gameinfo.m_gameinfo.Load_joynum(2) > 0){
			m_buyYes[0].gameObject.SetActive(true);
			m_buyYes[1].gameObject.SetActive(false);
			m_money.gameObject.SetActive(false);
		}else{
			m_buyYes[0].gameObject.SetActive(false);
			m_buyYes[1].gameObject.SetActive(true);
			m_money.gameObject.SetActive(true);
		}
	}

	public void button_NewGame(){
		RiseSdk.Instance.ShowAd("custom");
		//角色重置
		produceAICar.getInstance().destroyAll();

		produceProps.getInstance().destroyAll();

		produceAICar.getInstance().setModeLevel(1);

		//角色初始化
		JoyEvent.m_joyevent.DestroyAnything();

		JoyEvent.m_joyevent.Reset();

		// A kinematic body with no gravity is not moved by physics, so the car stays still while
		// the road and its position are reset.
		player.GetComponent<Rigidbody>().useGravity = false;

		player.GetComponent<Rigidbody>().isKinematic = true;

		RoadBoth.m_roadboth.ResetCarPos();

		GameState.m_currentState = GameState._currentState.GameStart;

		RoadBoth.m_roadboth.RoadbothEvent();

		UIEvent.m_UIevent.UI_change();

		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());

        // On Android only, calls newGame on the current Unity activity through the Java bridge.
        if(Application.platform == RuntimePlatform.Android){
            AndroidJavaClass UnityPlayer= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity= UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            Debug.Log("Unity");
            //这里调用android插件
            activity.Call("newGame");
        }
	}

	public void button_Video1(){
		// The handler is subscribed just before the ad is shown and removes itself on its first
		// callback, whether or not the ad succeeded.
		RiseSdkListener.OnRewardAdEvent += OnGameOverSuccess;
		RiseSdk.Instance.ShowRewardAd(100);
	}

	private void OnGameOverSuccess(bool success,int tag){
		RiseSdkListener.OnRewardAdEvent -= OnGameOverSuccess;
		if(success){
			int coin = UIHUD._UIHUD._Coins;
			// Coins 30 shows 60 on the label and adds 30 to the saved MoneyDate value;
			// closedGameOverUI later saves the label's value through SaveMoney.
			m_Coins.text = (coin * 2).ToString();
			MyUtilities.SaveAndGetGameData("MoneyDate",(PlayerPrefs.GetInt("MoneyDate") + coin),DLLTest.MYTypeof.intType);
			m_Video1.gameObject.SetActive(false);
		}
	}

	public void button_MainMenu(){
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
	}

	public void button_Store(){
		produceAICar.getInstance().setModeLevel(1);

		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
	}

	public void panel_Rebirth_Yes(){
		// Achievement 7 is triggered only if it has not been achieved yet.
		if(Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0){
			SwitchAchevement.achevement(7);
		}
		// Raising the count makes the next game over hide the repair button.
		Gameinfo.m_gameinfo.rebirthCount ++;
		//撤销所有车和道具
		produceAICar.getInstance().destroyAll();

		produceProps.getInstance().destroyAll();
		//停止玩家的运动
		JoyEvent.m_joyevent.DestroyAnything();

		player.GetComponent<Rigidbody>().useGravity = false;

		player.GetComponent<Rigidbody>().isKinematic = true;

		UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().shadow.SetActive(true);

		// Game Restart state.
		GameState.m_currentState = GameState._currentState.GameRestart;

		// UI then change，
		UIEvent.m_UIevent.UI_change();

		// Hides the panel without the rank, money and distance saving that closedGameOverUI does,
		// and leaves rebirthCount as it is.
		closedGameOverSecond();

		// Instantiate Gold after and newcars
		JoyEvent.m_joyevent.InstantiateGoldAndManget(RoadBoth.m_roadboth._bothTimes);

		// On the buy path this runs after Save_BuyJoy(2, 2500).
		Gameinfo.m_gameinfo.Save_UseJoy(2);

		UIHUD._UIHUD.refreshReviveNum();

		produceAICar.getInstance().newCars();

		JoyEvent.m_joyevent.Reset();

		// 重新开启警车音效
		soundControl.getInstance().playPoliceCarSound();
	}

	public void panel_Rebirth_Buy(){
		// Needs at least 2500 money; otherwise only the not-enough-gold panel is shown and nothing
		// is spent.
		if(Gameinfo.m_gameinfo.LoadMoney() >= 2500){
			Gameinfo.m_gameinfo.Save_BuyJoy(2,2500);
			panel_Rebirth_Yes();
		}else{
			UIGoldNotEnough.SetActive(true);
		}
	}

	public void panel_Rebirth_closed(){
		m_Rebirth.SetActive(false);
	}

	private void valueShow(){
		m_Score.text = Mathf.RoundToInt(Mathf.Lerp(0,m_ScoreValue,startTime)).ToString();

		// Once the counting label passes the best, the full final score is saved and the best
		// label follows the count on every tick. For example, with a best of 300 and a score of
		// 500, the best label climbs from 301 up to 500.
		if(int.Parse(m_Score.text) > int.Parse(m_BestScore.text)){
			if(!m_newBestScore.gameObject.activeSelf){
				m_newBestScore.gameObject.SetActive(true);
			}
			Gameinfo.m_gameinfo.SaveScore_onematch(m_ScoreValue);
			m_BestScore.text = m_Score.text;
		}
	}

	private void buttonShow(){
		m_NewGame.gameObject.SetActive(true);
		m_Video1.gameObject.SetActive(true);
		m_MainMenu.gameObject.SetActive(true);
		m_Store.gameObject.SetActive(true);
	}

	private void disableButton(){
		m_ButtonRepair.gameObject.SetActive(false);
	}

	private void showRepairButton(){
		_mRebirth.gameObject.SetActive(false);
		m_ButtonRepair.gameObject.SetActive(true);
	}

	/// <summary>
	/// Coins are saved from the label text, so a doubled reward shown there is what gets stored.
	/// Unlike closedGameOverSecond, this does not deactivate the panel itself.
	/// </summary>
	public void closedGameOverUI(){
		Gameinfo.m_gameinfo.Save_GameRanks(m_ScoreValue,UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarName);

		Gameinfo.m_gameinfo.SaveMoney(int.Parse(m_Coins.text));

		Gameinfo.m_gameinfo.Savedistance(player.transform.position.z);

		showRepairButton();
		m_NewGame.gameObject.SetActive(false);
		m_Video1.gameObject.SetActive(false);
		m_MainMenu.gameObject.SetActive(false);
		m_Store.gameObject.SetActive(false);
		m_Rebirth.gameObject.SetActive(false);
		m_newBestScore.gameObject.SetActive(false);
		Gameinfo.m_gameinfo.rebirthCount = 0;
		isStart = false;
		produceProps.getInstance().isObstacle = false;

		UIHUD._UIHUD.hideBarAlert();
	}
	public void closedGameOverSecond(){
		m_NewGame.gameObject.SetActive(false);
		m_Video1.gameObject.SetActive(false);
		m_MainMenu.gameObject.SetActive(false);
		m_Store.gameObject.SetActive(false);
		m_Rebirth.gameObject.SetActive(false);
		m_newBestScore.gameObject.SetActive(false);
		gameObject.SetActive (false);
		isStart = false;
		produceProps.getInstance().isObstacle = false;
		UIHUD._UIHUD.hideBarAlert();
	}

	private void newRank(){
	}
}
