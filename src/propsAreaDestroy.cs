/*
 * While the game is in its start state, each physics step tracks the target car and removes this
 * prop once the car is far enough ahead; hitting the player triggers achievement 12.
 */
using UnityEngine;

public class propsAreaDestroy : MonoBehaviour {
	public Transform player;
	public float m_distance;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(GameState.m_currentState==GameState._currentState.GameStart)
		{
			player = UIEvent.m_UIevent._TargetCar;
			// With m_distance 20, removal happens once the car's z is at least 30 beyond this
			// prop's z.
			if(player.transform.position.z-transform.position.z-10>=m_distance)
			{
				produceAICar.getInstance().specailLocation=0;
				Destroy(this.gameObject);
			}
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag=="Player")
		{
			SwitchAchevement.achevement(12);
		}
	}
}
