/*
 * Unlocks achievements, either directly or when a value reaches its id's target. Each unlock is
 * written to Gameinfo's flags and to PlayerPrefs.
 */
using UnityEngine;

public static class SwitchAchevement {
	// 达成成就并保存, 只记录一次
	public static void achevement(int id){
		if(Gameinfo.m_gameinfo.achievement_IsSucces[id] == 1){
			return;
		}
		Gameinfo.m_gameinfo.achievement_IsSucces[id] = 1;
		PlayerPrefs.SetInt("Achievement"+id,1);
		Debug.Log("achievement "+id+" unlocked");
	}

	// 数值达到目标时达成: 14 分数, 17 加速秒数, 21 距离, 24 最远距离, 26 一局秒数
	public static void achevement(int id,float value){
		// Ids without a case keep float.MaxValue, so this form never unlocks them.
		float target = float.MaxValue;
		switch(id){
		case 14:target = 10000;break;
		case 17:target = 10;break;
		case 21:target = 5000;break;
		case 24:target = 10000;break;
		case 26:target = 180;break;
		}
		if(value >= target){
			achevement(id);
		}
	}
}
