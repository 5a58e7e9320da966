/*
 * On start, runs a coroutine that loads scene index 1 asynchronously, resuming once loading
 * completes.
 */
using UnityEngine;
using System.Collections;

public class sencetest : MonoBehaviour {
    public GameObject test;
	// Use this for initialization
	void Start () {
        StartCoroutine(changesence());
	}
	
    IEnumerator changesence()
    {
        yield return Application.LoadLevelAsync(1);

    }
}
