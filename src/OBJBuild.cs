/*
 * While the game state is Setup, each frame looks up the spawned track objects by name and caches
 * them in three parallel five-slot arrays. It then switches the state to Normal and refreshes the
 * UI. Start stores the instance in a static field so other scripts can reach it.
 */
using UnityEngine;

public class OBJBuild : MonoBehaviour {
	public static OBJBuild m_roadbuild;
	private bool isRoadsetting ;
	[HideInInspector]
	public Transform[] roadArr_main = new Transform[5];
	[HideInInspector]
	public Transform[] roadArr_assistant = new Transform[5];
	[HideInInspector]
	public Transform[] road500M = new Transform[5];
	public Vector3 showTime_scale = new Vector3(1,1,1);
	public Vector3 playTime_scale = new Vector3(1.2f,1.2f,1.2f);
	void Start () {
		m_roadbuild = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameState.m_currentState == GameState._currentState.Setup&&!isRoadsetting){
			SelcetOBJ();
		}
	}
	
	
	void SelcetOBJ(){
		// Slot 4 is filled last in the loop, so a non-null value there means the lookup has
		// already run.
		if(roadArr_assistant[4] == null){
			for(int i=0;i<roadArr_main.Length;i++){
				// For i = 2 the names looked up are "GP_MOTO2_saidao_02(Clone)" and
				// "GP_MOTO2_saidao_02_1(Clone)".
				roadArr_main[i] = GameObject.Find("GP_MOTO2_saidao_0"+i+"(Clone)").transform;
				roadArr_assistant[i] = GameObject.Find("GP_MOTO2_saidao_0"+i+"_1(Clone)").transform;
				
				road500M[i] = GameObject.Find("GP_MOTO2_suidao_0"+i+"(Clone)").transform;
			}
		}
		// Leaving Setup here stops Update from calling this again.
		GameState.m_currentState = GameState._currentState.Normal;
		UIEvent.m_UIevent.UI_change();
	}
}
