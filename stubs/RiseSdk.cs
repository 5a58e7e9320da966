// Stand-in for the Rise ad SDK: it writes the ad it shows; a reward video, once watched, raises OnRewardAdEvent.
using System;

public class RiseSdk
{
	public static readonly RiseSdk Instance = new RiseSdk();

	public void ShowAd(string tag)
	{
		Console.WriteLine("ad shown: " + tag);
	}

	public void ShowRewardAd(int tag)
	{
		Console.WriteLine("reward video shown: " + tag);
		if (RiseSdkListener.OnRewardAdEvent != null)
			RiseSdkListener.OnRewardAdEvent(true, tag);
	}
}

public static class RiseSdkListener
{
	public static Action<bool, int> OnRewardAdEvent;
}
