/*
 * Holds the static instance other scripts use for purchases and price labels. pay acts only on ID
 * 8, which confirms resurrection through UIBuyCoins. refreshLabelByCountry waits 0.2 seconds, then
 * passes "US" to the country callback.
 */
using UnityEngine;

public class AndroidSDK : MonoBehaviour {

	public static AndroidSDK _instance;

	public UILabel[] _LabelPrice1;
	public UILabel[] _LabelPrice2;
	public UILabel[] _LabelPrice3;
	public UILabel[] _LabelPrice4;
	public UILabel[] _LabelPrice7;
	public UILabel  _LabelCarPrice;



	// Use this for initialization
	void Start () {
		// _instance stays null until Start has run.
		AndroidSDK._instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void pay(int purchaseID)
	{
		switch(purchaseID)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8://复活
			UIBuyCoins._Instance.button_Panel_Resurrection_YES_SDKCallback();
			break;
		case 9:
			break;
		case 10:
			break;
		}
	}

	public void refreshLabelByCountry()
	{
		// Invoke finds refreshLabel by its name as a string, so renaming that method stops this
		// call.
		this.Invoke("refreshLabel",0.2f);
	}

	public void refreshLabel()
	{
		this.refreshLabelByCountry_SDKCallback("US");
	}
	

	public void refreshLabelByCountry_SDKCallback(string countryCode)
	{
	}


}
