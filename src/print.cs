using UnityEngine;

public class print : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float angle = Mathf.Atan(0);
        print(angle);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
}
