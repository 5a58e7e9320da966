/*
 * Spawns AI traffic during GameStart. Each fixed step, newCars fills the stretch from 50 to 500
 * ahead of the player, and cars more than 20 behind are destroyed. destroyAll resets nextZ to 0,
 * so the next fill starts 50 ahead again.
 */
using UnityEngine;

public class produceAICar : MonoBehaviour {
	public GameObject aiCarPrefab;
	public float aiSpeed = 30;
	// 道具区所在的车道, AI 不往这里跑, 0 = 没有
	public int specailLocation;
	private int modeLevel = 1;
	private float nextZ;
	private static produceAICar _produceAICar;

	public static produceAICar getInstance(){
		return _produceAICar;
	}

	void Awake () {
		_produceAICar = this;
	}

	void FixedUpdate () {
		if(GameState.m_currentState == GameState._currentState.GameStart){
			newCars();
			GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
			for(int i=0;i<cars.Length;i++){
				if(cars[i].transform.position.z < UIEvent.m_UIevent._TargetCar.position.z - 20){
					Destroy(cars[i]);
				}
			}
		}
	}

	public void setModeLevel(int level){
		modeLevel = level;
	}

	// 在玩家前方 500 米内补满 AI 车
	public void newCars(){
		float playerZ = UIEvent.m_UIevent._TargetCar.position.z;
		nextZ = Mathf.Max(nextZ,playerZ + 50);
		while(nextZ < playerZ + 500){
			int lane = Random.Range(1,4);
			// A lane equal to specailLocation is drawn again without advancing nextZ.
			if(lane != specailLocation){
				GameObject car = (GameObject)Instantiate(aiCarPrefab,new Vector3(lane * 5 - 10,0,nextZ),Quaternion.identity);
				car.GetComponent<Rigidbody>().velocity = Vector3.forward * aiSpeed;
				// The gap shrinks with the level: level 1 gives 80, level 3 gives 60, and from
				// level 7 on it stays at 20.
				nextZ += Mathf.Max(20,90 - 10 * modeLevel);
			}
		}
	}

	public void destroyAll(){
		GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
		for(int i=0;i<cars.Length;i++){
			Destroy(cars[i]);
		}
		nextZ = 0;
	}
}
