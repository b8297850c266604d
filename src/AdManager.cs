using System;
using UnityEngine;


public static class AdManager
{
	public delegate void AdManagerDelegate();
	
	static HZInterstitialAd.AdDisplayListener interstitialDisplayListener;
	static HZIncentivizedAd.AdDisplayListener incentivizedDisplayListener;

	public static bool duringGamePlayAd = false;

	static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";
	
	static HZInterstitialAd.AdDisplayListener interstialListener = delegate(string adState, string adTag) {
		if (adState.Equals("show"))
		{
			if (duringGamePlayAd)
			{
				duringGamePlayAd = false;
				if (GameController.SharedController())
				{
					GameController.SharedController().PauseGame(true);
				}
			}
		}
		if (adState.Equals("hide"))
		{
			if (InterstialShownComplete != null)
				InterstialShownComplete();
		}
		if (adState.Equals("click"))
		{
		}
		if (adState.Equals("failed"))
		{
			Debug.Log("ad failed state= " + adState);
		}
		if (adState.Equals("available"))
		{
			Debug.Log("ad fetched= " + adState);
			if (Controller.canPlayStartingAd)
			{
				ShowInterstial();
				Controller.canPlayStartingAd = false;
			}
		}
		if (adState.Equals("fetched_failed"))
		{
			Debug.Log("ad fetch failed state= " + adState);
		}
		if (adState.Equals("audio_starting"))
		{
		}
		if (adState.Equals("audio_finished"))
		{
		}
	};
	
	// incentivizedListener adds the reward
	static HZIncentivizedAd.AdDisplayListener incentivizedListener = delegate(string adState, string adTag) {
		if (adState.Equals("show"))
		{
		}
		if (adState.Equals("hide"))
		{
		}
		if (adState.Equals("click"))
		{
		}
		if (adState.Equals("failed"))
		{
			Debug.Log("heyzap failed to load");
		}
		if (adState.Equals("available"))
		{
		}
		if (adState.Equals("fetched_failed"))
		{
			Debug.Log("heyzap fetching failed");
		}
		if (adState.Equals("incentivized_result_complete"))
		{
			if (RewardedVideoSeenComplete != null)
				RewardedVideoSeenComplete();
		}
		if (adState.Equals("incentivized_result_incomplete"))
		{
		}
	};


	public static event AdManagerDelegate RewardedVideoSeenComplete;
	public static event AdManagerDelegate InterstialShownComplete;

	public static void Init()
	{
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			HeyzapAds.start(heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);
			HZIncentivizedAd.setDisplayListener(incentivizedListener);
			HZInterstitialAd.setDisplayListener(interstialListener);
			
		}
#endif
		CacheInterstial();
		CacheRewardedVideo();
	}
	
	public static void RegisterCallbacks(String name) {
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android) {
		}
#endif
	}
	
	public static void UnRegisterCallbacks() {
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android) {
		}
#endif
	}
	
	public static void RegisterRewardVideoCompletion(AdManagerDelegate del) {
		UnRegisterRewardVideoCompletion();
		RewardedVideoSeenComplete = del;
	}
	
	public static void UnRegisterRewardVideoCompletion() {
		if (RewardedVideoSeenComplete != null) {
			RewardedVideoSeenComplete = null;
		}
	}

	public static void ShowMoreApps() {

#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			Debug.Log ("Chartboost Show More Apps");
		}
#endif
	}

	public static bool IsRewardedVideoAvailable() {
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			
			bool videoAvailable = HZIncentivizedAd.isAvailable("default");
			if (!videoAvailable)
				CacheRewardedVideo();
			return videoAvailable;
			
		}
#endif
		return true;
	}

	//returns true if a video is shown
	public static bool ShowRewardedVideo() {
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (IsRewardedVideoAvailable())
			{
				HZIncentivizedAd.show("default");
				CacheRewardedVideo();
				return true;
			}
			return false;
		}
#endif
		RewardedVideoSeenComplete();
		return true;
	}

	public static void CacheRewardedVideo() {
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (!HZIncentivizedAd.isAvailable("default"))
			{
				HZIncentivizedAd.fetch("default");
			}
		}
#endif
	}

	static void CacheInterstial()
	{
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!Controller.isProVersion)
				HZInterstitialAd.fetch("default");
		}
#endif
	}

	public static void ShowInterstial(bool isForced = false) {
		Debug.Log ("Ad Show Interstial");
#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!Controller.isProVersion || isForced)
			{
				HZInterstitialAd.show("default");
				CacheInterstial();
			}
		}
#endif
	}

	public static bool IsInterstitialAvailable() {
		bool availableAd = true;

#if !UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!Controller.isProVersion && HZInterstitialAd.isAvailable("default"))
			{
				availableAd = true;
			}
			else
				availableAd = false;
		}
#endif
		
		return availableAd;
	}

	public static void GiveAward() {
		if (RewardedVideoSeenComplete != null) {
			RewardedVideoSeenComplete();
		}
	}

	private static void OnCachedVungle() {
		Debug.Log("Vungle Cached");
	}

	private static void OnViewedVungle(double timeWatched, double totalDuration) {
		Debug.Log("On Viewed Vungle timeWatched= " + timeWatched + " duration= " + totalDuration);
	}
	

}
