/*
 * Takes a life on each AI collision during GameStart and on each Triggervent call. At zero lives
 * it stops the car, records where it hit, switches to Dead and has UIEvent show the game-over
 * panel.
 */
using UnityEngine;

public class ImpactEvent : MonoBehaviour {
	public static ImpactEvent m_impactevent;
	// 撞车的位置, 复活时从这里继续
	public Vector3 _impactpos;

	void Awake () {
		m_impactevent = this;
	}

	void OnCollisionEnter(Collision other){
		if(other.collider.tag == "AI" && GameState.m_currentState == GameState._currentState.GameStart){
			Triggervent(true);
		}
	}

	// byCar: true 撞 AI 车, false 撞护栏
	public void Triggervent(bool byCar){
		CarControl car = GetComponent<CarControl>();
		car._CarLife--;
		soundControl.getInstance().playCarHurtSound();
		if(car._CarLife <= 0){
			_impactpos = transform.position;
			car._CarVelocity = 0;
			rigidbody.velocity = Vector3.zero;
			rigidbody.isKinematic = true;
			GameState.m_currentState = GameState._currentState.Dead;
			UIEvent.m_UIevent.UI_change();
		}
	}
}
