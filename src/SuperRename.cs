/*
 * When isstart is ticked, drawing gizmos starts a coroutine that renames Objnum objects from
 * Currentstring to WanttochangeString plus 0, 1 and so on.
 */
using UnityEngine;
using System.Collections;

public class SuperRename : MonoBehaviour {
	public string Currentstring;
	public string WanttochangeString;
	public int Objnum;
	
	public bool isstart;
	
	void OnDrawGizmos(){
		if(isstart){
			isstart = false;
			StartCoroutine(Rename());
		}
	}
	
	IEnumerator Rename(){
		for (int i = 0; i < Objnum; i++) {
			string newname = WanttochangeString + i.ToString ();
			// A renamed object no longer matches, so the next Find reaches another one.
			GameObject.Find (Currentstring).name = newname;
			yield return newname;
		}
		isstart = false;
	}
}
