/*
 * In Normal state, a shared static timer drives the yes button. For three seconds the button shows
 * a red countdown and has a zero-size collider. After that it shows Yes, turns white and gets a
 * collider matching the sprite.
 */
using UnityEngine;

public class QuitEnter : MonoBehaviour {
	public UILabel b_yes;
	public UISprite s_yes;
	public BoxCollider bc_yes;
	public static float quitTime = 0;
	void Start () {
	}
	
	void Enable () {
		
	}
	
	void Update () {
		Show();
	}
	
	void Show(){
		if(GameState.m_currentState == GameState._currentState.Normal){
			if(enabled){
				quitTime+=Time.deltaTime;
				if(quitTime<3){
					// The label reads 3 while quitTime is below 1, then 2, then 1; at quitTime
					// 1.5, _time is 2.5 and shows 2.
					float _time = 4-quitTime;
					_time = Mathf.Clamp(_time,0,3f);
					b_yes.text = ((int)_time).ToString();
					s_yes.color = Color.red;
					bc_yes.size = new Vector2(0,0);
				}else{
					b_yes.text = "Yes";
					s_yes.color = Color.white;
					bc_yes.size = s_yes.localSize;
				}
			}
		}

	}
}
