/*
 * Logs the side from which another trigger collider entered. It compares the angle of the offset
 * with a corner angle taken from the other object's scale.
 */
using UnityEngine;

public class CheckCollideDirection : MonoBehaviour {
	
	Collider collider2 ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		Vector3 otherCarPos = other.gameObject.transform.position;
		Vector3 selfCarPos = gameObject.transform.position;
		
		Vector3 pos = selfCarPos - otherCarPos;
		
		// For example, scale x=2 and z=4 gives atan(0.5), about 0.46 rad.
		float otherRadian = Mathf.Atan(other.gameObject.transform.localScale.x/other.gameObject.transform.localScale.z);
		// With pos.z zero the ratio is infinite and the angle is π/2, so the hit counts as a side
		// hit.
		float selfBetweenOtherRadian = Mathf.Atan(Mathf.Abs(pos.x / pos.z));
		
		Debug.Log("other_radian:"+otherRadian + " selfBetweenOtherRadian:" + selfBetweenOtherRadian);
		
		// An angle smaller than the corner angle means front or back, decided by the sign of z.
		// Otherwise the sign of x gives right or left.
		if(pos.x > 0)
		{
			if(otherRadian > selfBetweenOtherRadian)
			{
				if(pos.z > 0)
				{
					Debug.Log("UP~~~~");
				}
				else
				{
					Debug.Log("DOWN~~~~");
				}
			}
			else
			{
				Debug.Log ("RIGHT");
			}
		}
		else
		{
			if(otherRadian > selfBetweenOtherRadian)
			{
				if(pos.z > 0)
				{
					Debug.Log("UP~~~~");
				}
				else
				{
					Debug.Log("DOWN~~~~");
				}
			}
			else
			{
				Debug.Log ("LEFT");
			}
		}


	}
}
