/*
 * Each frame, sweeps a radius-10 sphere up to 10 units along this object's forward axis and, on
 * hitting a collider tagged "gold", sets JoyEvent.isadd true.
 */
using UnityEngine;

public class test : MonoBehaviour {
    public TweenPosition tp;

	// Update is called once per frame
	void Update () {

        RaySphere();
    
	}

  
    void RaySphere()
    {
        RaycastHit hit;
        if (Physics.SphereCast(transform.position, 10, transform.TransformDirection(Vector3.forward), out hit, 10))
        {
            if (hit.collider.tag == "gold")
            {
                JoyEvent.isadd = true;
            }
        }
    }
}
