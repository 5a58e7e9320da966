/*
 * Keeps the player's lasting progress in PlayerPrefs: records, sound switch, sensitivity, item
 * counts, money, a top-ten table and achievement flags. Other scripts reach it through the static
 * m_gameinfo that Awake sets. The flags array mirrors the Achievement keys.
 */
using UnityEngine;

public class Gameinfo : MonoBehaviour {
	public static Gameinfo m_gameinfo;
	// 本局已复活次数
	public int rebirthCount;
	// 成就: 1 = 已达成
	public int[] achievement_IsSucces = new int[30];

	void Awake () {
		m_gameinfo = this;
		for(int i=0;i<achievement_IsSucces.Length;i++){
			// Keys that were never written read as 0, so every achievement starts locked.
			achievement_IsSucces[i] = PlayerPrefs.GetInt("Achievement"+i);
		}
	}

	public void Savedistance(float distance){
		if(distance > LoadMaxDistance()){
			PlayerPrefs.SetFloat("MaxDistance",distance);
		}
	}

	public float LoadMaxDistance(){
		return PlayerPrefs.GetFloat("MaxDistance");
	}

	public void SaveScore_onematch(int score){
		if(score > LoadScore_onematch()){
			PlayerPrefs.SetInt("BestScore",score);
		}
	}

	public int LoadScore_onematch(){
		return PlayerPrefs.GetInt("BestScore");
	}

	// 0 开 1 关
	public void Save_SwitchSound(int onOff){
		PlayerPrefs.SetInt("SwitchSound",onOff);
	}

	public int Load_SwitchSound(){
		return PlayerPrefs.GetInt("SwitchSound");
	}

	public int Load_sensitivityLevel(){
		return PlayerPrefs.GetInt("SensitivityLevel");
	}

	// 道具数量, 2 = 复活
	public int Load_joynum(int joyId){
		return PlayerPrefs.GetInt("Joy"+joyId);
	}

	public void Save_UseJoy(int joyId){
		// The count is clamped at 0: using an item whose count is 0 leaves it at 0.
		PlayerPrefs.SetInt("Joy"+joyId,Mathf.Clamp(Load_joynum(joyId)-1,0,int.MaxValue));
	}

	public void Save_BuyJoy(int joyId,int price){
		PlayerPrefs.SetInt("Joy"+joyId,Load_joynum(joyId)+1);
		SaveMoney(-price);
	}

	public int LoadMoney(){
		return PlayerPrefs.GetInt("MoneyDate");
	}

	/// <summary>
	/// coins is a change, not a total; Save_BuyJoy spends by passing -price.
	/// </summary>
	public void SaveMoney(int coins){
		PlayerPrefs.SetInt("MoneyDate",LoadMoney()+coins);
	}

	// 前十名, 最好的在前
	public void Save_GameRanks(int score,string carName){
		for(int i=0;i<10;i++){
			if(!PlayerPrefs.HasKey("RankScore"+i)){
				PlayerPrefs.SetInt("RankScore"+i,score);
				PlayerPrefs.SetString("RankCar"+i,carName);
				return;
			}
			if(score > PlayerPrefs.GetInt("RankScore"+i)){
				int lowerScore = PlayerPrefs.GetInt("RankScore"+i);
				string lowerCar = PlayerPrefs.GetString("RankCar"+i);
				PlayerPrefs.SetInt("RankScore"+i,score);
				PlayerPrefs.SetString("RankCar"+i,carName);
				score = lowerScore;
				carName = lowerCar;
			}
		}
	}
}
