/*
 * Fetches a version-check response at startup, splits the text on double quotes, and shows field
 * 11 in parentheses on the label. SwitchVesion opens field 19 as a URL.
 */
using UnityEngine;
using System.Collections;
 
public class httptest : MonoBehaviour {
	public string myurl = "http://203.0.113.10:8080/GameCenter/checkVersion?gameId=10101&channelName=default" ;
	private WWW mywww;
	public string[] mystring;
	public static httptest m_httptest;
	public UILabel txt;
	void Awake(){
		m_httptest = this;

	}
	// Use this for initialization
	void Start () {
		StartCoroutine (ConnectSever()) ;
	}
	 
	void Update () {
		 
	}
	 
	/// <summary>
	/// On error the response is only logged and mystring is never set, so fields 11 and 19 exist
	/// only after a successful reply.
	/// </summary>
	IEnumerator ConnectSever(){
		mywww = new WWW (myurl);
		while(!mywww.isDone){
			yield return mywww;
		}
		if (mywww.error != null) {
			Debug.Log("error") ;
		} else {

									mystring=mywww.text.Split('"');
									txt.text="("+mystring[11]+")";

		}
	}
	IEnumerator DownDATe(){
		WWW newwww=new WWW(mystring[19]);
		while(!newwww.isDone){
			Debug.Log(newwww.progress) ;
			yield return newwww;
		}
	}
	public void SwitchVesion(){

		Application.OpenURL(mystring[19]);


	}
}
