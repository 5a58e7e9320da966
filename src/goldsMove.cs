/*
 * Sets JoyEvent.isadd as the isMove flag on the testGold component of any gold-tagged collider
 * entering the trigger.
 */
using UnityEngine;

public class goldsMove : MonoBehaviour {
	public goldsMove(){
	}

	// Use this for initialization
	void Start () {
	}

	void FixedUpdate () {
	}

	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "gold"){
			other.collider.gameObject.GetComponent<testGold>().isMove = JoyEvent.isadd;
		}
	}
}
