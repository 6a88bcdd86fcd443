// Stand-in for the AdMob ad network (not the ad network itself): no ad is fetched or shown. It
// records whether a banner shows, and a rewarded video reports its reward at once.
using System;

public static class AdMob
{
	public static bool bannerShown;

	public static void RequestBanner()
	{
		bannerShown = true;
	}

	public static void HideBanner()
	{
		bannerShown = false;
	}

	public static void ShowRewardedVideo(Action rewarded)
	{
		rewarded();
	}
}
