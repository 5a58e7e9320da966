// Stand-in for the Android ad plug-in: each call writes what it would show.
using System;

public static class UseAndroidMethod
{
	public static void DisPlayBannerWithPosition(int gravity, int position)
	{
		Console.WriteLine("banner shown at " + gravity + "," + position);
	}

	public static void DisplayInterstitial()
	{
		Console.WriteLine("interstitial shown");
	}

	public static void HideBanner()
	{
		Console.WriteLine("banner hidden");
	}

	public static void Rate()
	{
		Console.WriteLine("rate page shown");
	}
}
