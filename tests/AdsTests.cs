/*
 * Tests the ad manager through the game host. Each test sets which networks AdNetwork reports as
 * ready, or the result Unity Ads returns, then starts a level and calls showAd or showHintAd on
 * MyAdsScr.instance. The network that served the ad is the last Host.log line starting with "ad:".
 * A rewarded ad's effect shows in the help block's text, which must stay empty unless the answer
 * was shown.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>MyAdsScr tries Unity Ads, then AdColony, then AdMob; a finished rewarded ad shows the answer.</summary>
public class AdsTests : GameTest
{
	static string Answer()
	{
		return Find("ui/help_block/txt").GetComponent<Text>().text;
	}

	[Fact]
	public void OneAdsObjectIsKeptAcrossScenes()
	{
		Launch();
		MyAdsScr ads = MyAdsScr.instance;
		// After scene 0 reloads and two frames run, the same instance must still be in
		// MyAdsScr.instance, and only one MyAdsScr may exist.
		Host.LoadScene(0);
		Host.Frames(2);
		Assert.Same(ads, MyAdsScr.instance);
		Assert.Single(Object.FindObjectsOfType(typeof(MyAdsScr)));
	}

	[Theory]
	[InlineData(true, true, "ad: Unity Ads video")]
	[InlineData(false, true, "ad: AdColony YOUR_ADCOLONY_SKIP_ZONE_ID")]
	[InlineData(false, false, "ad: AdMob interstitial")]
	public void AnInterstitialComesFromTheFirstNetworkThatHasOne(bool unityAds, bool adColony, string shown)
	{
		AdNetwork.unityAds = unityAds;
		AdNetwork.adColony = adColony;
		Play(20);
		MyAdsScr.instance.showAd();
		Assert.Equal(shown, Host.log.FindLast(l => l.StartsWith("ad:")));
	}

	[Fact]
	public void ShowingAdsAddsNoMoreRewardHandlers()
	{
		Play(20);
		// The listener count is taken before and after two showAd calls, so any handler added on
		// each call makes the counts differ.
		int handlers = AdColony.Ads.rewardListeners;
		MyAdsScr.instance.showAd();
		MyAdsScr.instance.showAd();
		Assert.Equal(handlers, AdColony.Ads.rewardListeners);
	}

	[Theory]
	[InlineData(2, "ad: AdColony YOUR_ADCOLONY_HINT_ZONE_ID")]
	[InlineData(1, "ad: AdMob rewarded video")]
	public void AFinishedRewardedAdFromAnyNetworkShowsTheAnswer(int hints, string shown)
	{
		AdNetwork.unityAds = false;
		Play(46);
		// One hint call must log AdMob and two calls must log AdColony; either way the text must
		// equal the localized help_46.
		for (int i = 0; i < hints; i++) MyAdsScr.instance.showHintAd();
		Assert.Equal(shown, Host.log.FindLast(l => l.StartsWith("ad:")));
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_46"), Answer());
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "The ad was skipped before reaching the end.")]
	[InlineData(ShowResult.Failed, "error: The ad failed to be shown.")]
	public void ASkippedOrFailedRewardedAdLogsAndShowsNoAnswer(ShowResult result, string logged)
	{
		AdNetwork.unityAdsResult = result;
		Play(46);
		MyAdsScr.instance.showHintAd();
		Assert.Contains(logged, Host.log);
		Assert.Equal("", Answer());
	}
}
