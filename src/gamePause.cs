using UnityEngine;
public class gamePause : MonoBehaviour {
	public UILabel label_onOff;
	public GameObject gamePauseUI;
	public Transform player;
	public static gamePause m_gamepause;
	/// <summary>
	/// True pairs with the label "开" and a saved value of 0; false pairs with "关" and 1.
	/// </summary>
	private bool isOnOff=true;
	// Use this for initialization
	void Start () {
		m_gamepause = this;
	}
	void FixedUpdate(){
		if(GameState.m_currentState==GameState._currentState.GameStart){
			// The player is picked up from UIEvent's target car once the state is GameStart,
			// because Button_Restart reads its Rigidbody and position.
			if(player == null){
				player = UIEvent.m_UIevent._TargetCar;
			}
		}
	}
	// 游戏进行中Pause按钮的事件处理
	public void Button_Restart(){
		//重新开始添加弹出广告
		RiseSdk.Instance.ShowAd("custom");
		// Time.timeScale goes back to 1 so that time-scaled updates and physics run again.
		Time.timeScale = 1;
		produceAICar.getInstance().destroyAll();
        produceProps.getInstance().destroyAll();
		produceAICar.getInstance().setModeLevel(1);
		JoyEvent.m_joyevent.DestroyAnything();
		//受得力控制
		player.GetComponent<Rigidbody>().useGravity = false;
		player.GetComponent<Rigidbody>().isKinematic = true;
		// The distance is saved while the car still holds this run's z position, before
		// ResetCarPos moves it.
		Gameinfo.m_gameinfo.Savedistance(player.transform.position.z);
		//摧毁路块重新生成 玩家位置
		RoadBoth.m_roadboth.RoadbothEvent();
		RoadBoth.m_roadboth.ResetCarPos();
		//游戏状态
		GameState.m_currentState = GameState._currentState.GameStart;
		//UI变换
		UIEvent.m_UIevent.UI_change();
		JoyEvent.m_joyevent.Reset();
		// This runs after Savedistance, so the maximum distance it loads can include the run just
		// ended.
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
	}
	public void Button_Resume(){
		Time.timeScale = 1;
		GameState.m_currentState = GameState._currentState.GameStart;
		soundControl.getInstance().resumeAllSound();
	}
	//音乐暂停开关UI迷惑 关音乐 开音效
	public void Button_MusicOffOn(){
		const bool ON = true;
		// The flag flips first, and the new value goes to the sound control and picks the label
		// and saved value.
		isOnOff = !isOnOff;
        soundControl.getInstance().setAllSoundTurnOff(isOnOff);  
		switch(isOnOff){
		case false:label_onOff.text="关";Gameinfo.m_gameinfo.Save_SwitchSound(1);break;
		case ON:label_onOff.text="开";Gameinfo.m_gameinfo.Save_SwitchSound(0);break;
		}
	}
    
	public void changeMusicLabel(){
		// A stored value other than 0 or 1 leaves both the flag and the label unchanged.
		switch(Gameinfo.m_gameinfo.Load_SwitchSound()){
        case 1:isOnOff = false;label_onOff.text = "关";
			break;
        case 0:isOnOff = true;label_onOff.text = "开";
			break;
		}
	}
	//pause界面关闭
	public void pause_closedGameOverUI(){
		gamePauseUI.gameObject.SetActive(false);
		produceProps.getInstance().isObstacle = false;
		//障碍物产生完毕
		UIHUD._UIHUD.hideBarAlert();
	}
}
