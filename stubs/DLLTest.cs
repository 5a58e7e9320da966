// Stand-in for the DLLTest helper library: it saves a game value in PlayerPrefs and hands it back.
using UnityEngine;

namespace DLLTest
{
	public enum MYTypeof { intType }

	public static class MyUtilities
	{
		public static object SaveAndGetGameData(string key, object value, MYTypeof type)
		{
			if (type == MYTypeof.intType)
				PlayerPrefs.SetInt(key, (int)value);
			return value;
		}
	}
}
