/*
 * Places the road pieces once at Start. During play, each time the car passes the end of the
 * current 2500-long lap, every piece shifts 2500 ahead, that lap's gold is laid, and the AI level
 * and car speed rise. RoadbothEvent returns the pieces to lap one.
 */
using UnityEngine;

public class RoadBoth : MonoBehaviour {
	public static RoadBoth m_roadboth;
	// 赛道, 辅道和隧道的预制体, 一圈 2500 米
	public GameObject[] roadPrefabs;
	public int _bothTimes = 1;

	void Awake () {
		m_roadboth = this;
	}

	void Start () {
		for(int i=0;i<roadPrefabs.Length;i++){
			Instantiate(roadPrefabs[i]);
		}
		GameState.m_currentState = GameState._currentState.Setup;
	}

	void FixedUpdate () {
		Transform car = UIEvent.m_UIevent._TargetCar;
		if(GameState.m_currentState == GameState._currentState.GameStart && car.position.z > _bothTimes * 2500){
			_bothTimes++;
			moveRoad(2500);
			JoyEvent.m_joyevent.InstantiateGoldAndManget(_bothTimes);
			produceAICar.getInstance().setModeLevel(_bothTimes);
			car.GetComponent<CarControl>().speedUp();
		}
	}

	public void RoadbothEvent(){
		// From lap 4 this moves the pieces by (1 - 4) * 2500 = -7500, back to their first
		// positions.
		moveRoad((1 - _bothTimes) * 2500);
		_bothTimes = 1;
		JoyEvent.m_joyevent.InstantiateGoldAndManget(1);
	}

	public void ResetCarPos(){
		UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().resetCarForPlay();
	}

	void moveRoad(float distance){
		OBJBuild road = OBJBuild.m_roadbuild;
		for(int i=0;i<5;i++){
			road.roadArr_main[i].position += Vector3.forward * distance;
			road.roadArr_assistant[i].position += Vector3.forward * distance;
			road.road500M[i].position += Vector3.forward * distance;
		}
	}
}
