/*
 * Static entry point through which a paid revive resumes play via gameOverData.
 */
using UnityEngine;

public class UIBuyCoins : MonoBehaviour {
	public static UIBuyCoins _Instance;

	void Awake () {
		_Instance = this;
	}

	// 支付复活成功后继续游戏
	public void button_Panel_Resurrection_YES_SDKCallback(){
		gameOverData.getInstance().panel_Rebirth_Yes();
	}
}
