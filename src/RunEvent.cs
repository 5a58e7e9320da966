/*
 * In GameStart state, each physics step schedules Carrun two seconds later. Carrun enables gravity
 * and sets the velocity to world forward times _enginePower.
 */
using UnityEngine;

public class RunEvent : MonoBehaviour {
	public float _enginePower = 50;
	public Transform Carbody;
	public Transform mass;

	void Start () {

	}
	
	void Update () {
	}
	
	void FixedUpdate(){
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			Invoke("Carrun",2);
		}
	}

	void Carrun(){
		rigidbody.useGravity = true;
		float _horizontal = Input.GetAxis("Horizontal");
		rigidbody.velocity = Vector3.forward*_enginePower;
	}
	
	void OnCollisionEnter(Collision other){
		print("Aaaa");
		if(other.collider.tag == "AI"){
			// With zero power, every later Carrun sets the velocity to zero, which holds the car
			// still.
			_enginePower = 0;
		}
	}
}
