// Plain stand-in for the ad service's banner: no ad is shown here; it prints what it was given.

using System;

public static class AdBannerObserver
{
	public static void Initialize(string publisherId, string testDevice, float refreshRate)
	{
		Console.WriteLine("Ad banner: publisher " + publisherId + ", test device " + testDevice + ", refresh " + refreshRate + " s");
	}
}
