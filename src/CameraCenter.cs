/*
 * While playing or dead, keeps the camera dis units ahead of the target car on Z, with X and Y
 * left as they are. In other states it drops the target, then takes it again from UIEvent.
 */
using UnityEngine;

public class CameraCenter : MonoBehaviour {

	public Transform _Target;
	private Transform _Transform;
	public float dis;
	// Use this for initialization
	void Start () {
		_Transform = transform;

	}
	
	void FixedUpdate () {
		if(GameState.m_currentState == GameState._currentState.GameStart ||GameState.m_currentState == GameState._currentState.Dead)
		{
			if(_Target == null)
			{
				_Target = UIEvent.m_UIevent._TargetCar;
			}else
			{
				_Transform.position = new Vector3(_Transform.position.x,_Transform.position.y,_Target.position.z + dis);
			}
		}else
		{
			_Target = null;
		}

	}
}
