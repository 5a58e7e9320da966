/*
 * Handles collectables. RoadBoth calls InstantiateGoldAndManget for each new lap, and for lap 1 on
 * a new game; it lays coins and keeps one magnet on the car. button_Start clears everything with
 * DestroyAnything, then Reset.
 */
using UnityEngine;

public class JoyEvent : MonoBehaviour {
	public static JoyEvent m_joyevent;
	// 磁铁吸金币中
	public static bool isadd;
	// 护盾开启
	public static bool UseSheild;
	public GameObject goldPrefab;
	public GameObject magnetPrefab;
	private GameObject magnet;

	void Awake () {
		m_joyevent = this;
	}

	// 在这一圈赛道上放金币, 并给车装上磁铁
	public void InstantiateGoldAndManget(int bothTimes){
		// Lap 2 gives z from 2600 to 4900: 24 rows of five coins, 5 apart, each row in a random
		// lane at x -5, 0 or 5.
		for(int z=(bothTimes - 1) * 2500 + 100;z<bothTimes * 2500;z+=100){
			int lane = Random.Range(1,4);
			for(int i=0;i<5;i++){
				Instantiate(goldPrefab,new Vector3(lane * 5 - 10,0.7f,z + i * 5),Quaternion.identity);
			}
		}
		if(magnet == null){
			Transform car = UIEvent.m_UIevent._TargetCar;
			magnet = (GameObject)Instantiate(magnetPrefab,car.position,Quaternion.identity);
			magnet.transform.parent = car;
		}
	}

	public void Recordgold(){
		UIHUD._UIHUD._Coins++;
		soundControl.getInstance().playGetCoinSound();
	}

	public void DestroyAnything(){
		GameObject[] golds = GameObject.FindGameObjectsWithTag("gold");
		for(int i=0;i<golds.Length;i++){
			Destroy(golds[i]);
		}
		Destroy(magnet);
		magnet = null;
	}

	public void Reset(){
		isadd = false;
		UseSheild = false;
	}
}
