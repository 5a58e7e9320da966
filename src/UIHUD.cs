/*
 * Each fixed step, adds the car's forward progress to the score while in GameStart with no
 * countdown running, and steps the 3-2-1 countdown that UIEvent starts by setting _TimeCounterNum.
 * At zero it plays the last cue, gives control back to the car, unfreezes its rigidbody and turns
 * GameRestart into GameStart. Update copies the values into the labels.
 */
using UnityEngine;

public class UIHUD : MonoBehaviour {
	public static UIHUD _UIHUD;
	public float _Score;
	public int _Coins;
	// 倒计时 3-2-1, 没有倒计时为 -1
	public int _TimeCounterNum = -1;
	public UILabel scoreLabel;
	public UILabel coinsLabel;
	public UILabel timeCounterLabel;
	public UILabel reviveNumLabel;
	public GameObject speedUpSign;
	public GameObject redAlert;
	public GameObject[] barAlerts;
	private int shownCounterNum = -1;
	private float counterTime;
	private float lastZ;

	void Awake () {
		_UIHUD = this;
	}

	void Start () {
		refreshReviveNum();
	}

	void FixedUpdate () {
		Transform car = UIEvent.m_UIevent._TargetCar;
		if(GameState.m_currentState == GameState._currentState.GameStart && _TimeCounterNum == -1){
			// Only forward gain counts, so backward moves and resets add 0. lastZ updates every
			// step, so distance covered while not scoring is never added later.
			_Score += Mathf.Max(0,car.position.z - lastZ);
		}
		lastZ = car.position.z;

		if(_TimeCounterNum > 0){
			if(shownCounterNum != _TimeCounterNum){
				shownCounterNum = _TimeCounterNum;
				counterTime = 0;
				// The cue argument runs 1, 2, 3 for counts 3, 2, 1, then 4 at zero.
				soundControl.getInstance().playOneTwoThree(4 - _TimeCounterNum);
			}
			counterTime += Time.deltaTime;
			if(counterTime >= 1){
				_TimeCounterNum--;
			}
			if(_TimeCounterNum == 0){
				soundControl.getInstance().playOneTwoThree(4);
				_TimeCounterNum = -1;
				shownCounterNum = -1;
				car.GetComponent<CarControl>()._IsControllable = true;
				car.GetComponent<Rigidbody>().isKinematic = false;
				if(GameState.m_currentState == GameState._currentState.GameRestart){
					GameState.m_currentState = GameState._currentState.GameStart;
				}
			}
		}
	}

	void Update () {
		scoreLabel.text = ((int)_Score).ToString();
		coinsLabel.text = _Coins.ToString();
		timeCounterLabel.text = _TimeCounterNum > 0 ? _TimeCounterNum.ToString() : "";
	}

	public void showSpeedUp(){
		speedUpSign.SetActive(true);
		Invoke("hideSpeedUp",1);
	}

	void hideSpeedUp(){
		speedUpSign.SetActive(false);
	}

	public void showRedAlert(){
		redAlert.SetActive(true);
	}

	public void hideRedAlert(){
		redAlert.SetActive(false);
	}

	public void showBarAlert(int index){
		barAlerts[index].SetActive(true);
	}

	public void hideBarAlert(){
		for(int i=0;i<barAlerts.Length;i++){
			barAlerts[i].SetActive(false);
		}
	}

	public void refreshReviveNum(){
		reviveNumLabel.text = Gameinfo.m_gameinfo.Load_joynum(2).ToString();
	}
}
