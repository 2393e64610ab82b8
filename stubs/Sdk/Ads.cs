// Stand-ins for the three ad SDKs (GoogleMobileAds.Api, UnityEngine.Advertisements, AdColony): no ad service is
// reached. Every request is filled at once and a shown ad plays to its end, calling the callback that the SDK has
// for that; each shown ad is written with Debug.Log. A test can make each of them serve none (AdNetwork), or a
// Unity Ads video end skipped or failed.
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	internal static class AdNetwork
	{
		internal static bool unityAds = true, adColony = true, adMob = true;
		internal static ShowResult unityAdsResult = ShowResult.Finished;
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>
		/// Ignores the placement id and answers from one fixed flag, whereas real Unity Ads reports
		/// readiness per placement.
		/// </summary>
		public static bool IsReady(string placementId) { return AdNetwork.unityAds; }

		public static void Show() { Debug.Log("ad: Unity Ads video"); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("ad: Unity Ads " + placementId);
			showOptions.resultCallback?.Invoke(AdNetwork.unityAdsResult);
		}
	}
}

namespace AdColony
{
	public class AppOptions
	{
	}

	public class AdOptions
	{
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<string, bool, string, int> OnRewardGranted;

		internal static int rewardListeners { get { return OnRewardGranted == null ? 0 : OnRewardGranted.GetInvocationList().Length; } }

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds) { }

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (AdNetwork.adColony) OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
		}

		public static void ShowAd(InterstitialAd ad)
		{
			Debug.Log("ad: AdColony " + ad.ZoneId);
			OnRewardGranted?.Invoke(ad.ZoneId, true, "reward", 1);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Reward : EventArgs
	{
	}

	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		/// <summary>
		/// Loaded at once here, whereas real AdMob loads over the network and finishes later.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = AdNetwork.adMob; }

		public bool IsLoaded() { return loaded; }

		public void Destroy() { loaded = false; }

		public void Show()
		{
			loaded = false;
			Debug.Log("ad: AdMob interstitial");
		}
	}

	public class RewardBasedVideoAd
	{
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded;

		public static RewardBasedVideoAd Instance { get { return instance; } }

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) { loaded = AdNetwork.adMob; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			loaded = false;
			Debug.Log("ad: AdMob rewarded video");
			OnAdRewarded?.Invoke(this, new Reward());
		}
	}
}
