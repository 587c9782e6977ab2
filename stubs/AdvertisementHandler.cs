// Stand-in for the ads plugin: shows no ads; it prints when ads are switched on or off.
using System;

public static class AdvertisementHandler
{
	static bool shown;

	public static void EnableAds()
	{
		if (!shown)
			Console.WriteLine("Ads: on");
		shown = true;
	}

	public static void DisableAds()
	{
		if (shown)
			Console.WriteLine("Ads: off");
		shown = false;
	}
}
