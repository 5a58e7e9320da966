/*
 * Switches the game between menu, garage, play, pause and game over. Each button handler sets
 * GameState.m_currentState and then calls UI_change. UI_change shows the panels for that state
 * and, depending on the state, resets the HUD counters, revives the car or refreshes the music
 * label.
 */
using UnityEngine;

public class UIEvent : MonoBehaviour {
	public static UIEvent m_UIevent;
	public Transform _TargetCar;
	public GameObject menuPanel;
	public GameObject garagePanel;
	public GameObject hudPanel;
	public GameObject pausePanel;
	public GameObject gameOverPanel;

	void Awake () {
		m_UIevent = this;
	}

	// 按当前游戏状态显示界面
	public void UI_change(){
		GameState._currentState state = GameState.m_currentState;
		menuPanel.SetActive(state == GameState._currentState.Normal);
		garagePanel.SetActive(state == GameState._currentState.SelectCar);
		// The HUD stays visible under the pause panel; Dead hides it.
		hudPanel.SetActive(state == GameState._currentState.GameStart || state == GameState._currentState.GameRestart || state == GameState._currentState.Pause);
		pausePanel.SetActive(state == GameState._currentState.Pause);
		gameOverPanel.SetActive(state == GameState._currentState.Dead);
		switch(state){
		case GameState._currentState.GameStart:
			// Setting 3 starts UIHUD's countdown. The score only grows once the countdown is back
			// at -1.
			UIHUD._UIHUD._Score = 0;
			UIHUD._UIHUD._Coins = 0;
			UIHUD._UIHUD._TimeCounterNum = 3;
			break;
		case GameState._currentState.GameRestart:
			_TargetCar.GetComponent<CarControl>().resetCarForRevive();
			UIHUD._UIHUD._TimeCounterNum = 3;
			break;
		case GameState._currentState.Pause:
			pausePanel.GetComponent<gamePause>().changeMusicLabel();
			break;
		}
	}

	public void button_SelectCar(){
		GameState.m_currentState = GameState._currentState.SelectCar;
		_TargetCar.GetComponent<CarControl>().resetCarForSelect();
		UI_change();
	}

	public void button_Start(){
		// DestroyAnything must run before RoadbothEvent, because it removes every gold-tagged
		// object and would also remove the fresh lap-one coins if they were laid first.
		produceAICar.getInstance().destroyAll();
		produceProps.getInstance().destroyAll();
		produceAICar.getInstance().setModeLevel(1);
		JoyEvent.m_joyevent.DestroyAnything();
		JoyEvent.m_joyevent.Reset();
		_TargetCar.GetComponent<Rigidbody>().useGravity = false;
		_TargetCar.GetComponent<Rigidbody>().isKinematic = true;
		RoadBoth.m_roadboth.ResetCarPos();
		GameState.m_currentState = GameState._currentState.GameStart;
		RoadBoth.m_roadboth.RoadbothEvent();
		UI_change();
		// Checks achievement 24 against the best distance saved from earlier runs.
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
	}

	public void button_Pause(){
		// A timeScale of 0 stops FixedUpdate, which freezes spawning, lap changes and scoring.
		Time.timeScale = 0;
		GameState.m_currentState = GameState._currentState.Pause;
		soundControl.getInstance().pauseAllSound();
		UI_change();
	}

	public void button_MainMenu(){
		GameState.m_currentState = GameState._currentState.Normal;
		UI_change();
	}
}
