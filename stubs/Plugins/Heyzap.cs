// Stand-in for the Heyzap ad service (no ads are served): fetch makes a tag available and reports
// "available"; show reports "show", for the rewarded ad "incentivized_result_complete", then
// "hide", and uses the ad up. With ADS_NO_FILL set, noFill makes fetch report "fetched_failed".
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static bool noFill = Environment.GetEnvironmentVariable("ADS_NO_FILL") != null;

	public static void start(string publisherId, int options)
	{
	}
}

public class HZAd<T>
{
	public delegate void AdDisplayListener(string adState, string adTag);

	static AdDisplayListener listener;
	static readonly HashSet<string> available = new HashSet<string>();

	public static void setDisplayListener(AdDisplayListener displayListener)
	{
		listener = displayListener;
	}

	public static void fetch(string tag)
	{
		if (HeyzapAds.noFill)
		{
			Report("fetched_failed", tag);
			return;
		}
		available.Add(tag);
		Report("available", tag);
	}

	public static bool isAvailable(string tag)
	{
		return available.Contains(tag);
	}

	public static void show(string tag)
	{
		if (!available.Remove(tag))
		{
			Report("failed", tag);
			return;
		}
		Console.WriteLine("ad: " + typeof(T).Name + " shown");
		Report("show", tag);
		if (typeof(T) == typeof(HZIncentivizedAd))
			Report("incentivized_result_complete", tag);
		Report("hide", tag);
	}

	static void Report(string state, string tag)
	{
		if (listener != null)
			listener(state, tag);
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd>
{
}

public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
{
}
