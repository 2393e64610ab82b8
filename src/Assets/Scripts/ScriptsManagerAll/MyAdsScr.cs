/*
 * A single ad manager that persists across scene loads and tries three networks in order: Unity
 * Ads, then a cached AdColony ad, then AdMob. showAd tries the "video" placement, _ad, then the
 * AdMob interstitial, and afterwards requests fresh ads. showHintAd does the same with
 * "rewardedVideo", _ad2 and AdMob rewarded video, and calls StoryUIscr.sorryHelp when none is
 * ready. A finished reward from any network calls StoryUIscr.showAnswer. Awake configures AdColony
 * and Start initializes AdMob.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using AdColony;

public class MyAdsScr : MonoBehaviour
{
    public static MyAdsScr instance;
    private string unityAdsGameId = "YOUR_UNITY_ADS_GAME_ID";
    private string[] AdcolonyzoneIds = { "YOUR_ADCOLONY_SKIP_ZONE_ID", "YOUR_ADCOLONY_HINT_ZONE_ID" };
    private string AdcolonySkipAdId = "YOUR_ADCOLONY_SKIP_ZONE_ID";
    private string AdcolonyHintAdId = "YOUR_ADCOLONY_HINT_ZONE_ID";
    private string AdcolonyAppId = "YOUR_ADCOLONY_APP_ID";

    private string AdMobAppId = "YOUR_ADMOB_APP_ID";
    private string AdMobAdId1 = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private string AdMobAdId2 = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";


    private AdColony.InterstitialAd _ad;
    private AdColony.InterstitialAd _ad2;
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private bool adcolonyListening;

    private void Awake()
    {
        // The first instance takes the static slot. Later copies destroy their GameObject and
        // return before configuring anything.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // AdColony is configured before AdcolonyRequestSkip asks it for an ad.
        AdColony.Ads.Configure(AdcolonyAppId, null, AdcolonyzoneIds);
        DontDestroyOnLoad(gameObject);
        AdcolonyRequestSkip();
    }

    void Start()
    {
        MobileAds.Initialize(AdMobAppId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Subscribed once here, since Start runs once per surviving instance.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        megaREQ();
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    public void monet()
    {
        MobileAds.Initialize(AdMobAppId);
    }

    public void showAd()
    {
        if (Advertisement.IsReady("video"))
        {
            // Without a placement ID, Show uses the default placement.
            Advertisement.Show();
        }
        else if (_ad != null)
        {
            AdColony.Ads.ShowAd(_ad);
            // The cached ad is cleared once shown. A replacement arrives through
            // OnRequestInterstitial after the request in megaREQ.
            _ad = null;
        }
        else if (interstitial.IsLoaded())
        {
            // If nothing is ready, nothing is shown, and new requests still go out below.
            interstitial.Show();
        }
        megaREQ();
    }

    public void showHintAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (_ad2 != null)
        {
            AdColony.Ads.ShowAd(_ad2);
            _ad2 = null;
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            StoryUIscr.instance.sorryHelp();
        }
        // Replacements are requested whether or not anything was shown.
        AdColony.Ads.RequestInterstitialAd(AdcolonyHintAdId, null);
        RequestRewardBasedVideo();
    }

    public void megaREQ()
    {
        AdcolonyRequestSkip();
        RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        if (interstitial != null)
        {
            // The previous AdMob interstitial is destroyed first, so each call drops any loaded
            // but unshown ad.
            interstitial.Destroy();
        }
        interstitial = new GoogleMobileAds.Api.InterstitialAd(AdMobAdId1);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


    }

    private void RequestRewardBasedVideo()
    {

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, AdMobAdId2);

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        StoryUIscr.instance.showAnswer();
    }

    private void HandleShowResult(ShowResult result)
    {
        // Only a finished Unity Ads video reveals the answer.
        switch (result)
        {
            case ShowResult.Finished:
                StoryUIscr.instance.showAnswer();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void AdcolonyRequestSkip()
    {
        // adcolonyListening keeps the handlers from being attached again on each megaREQ call.
        if (!adcolonyListening)
        {
            AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad) => {
                // An ad from any zone other than the skip zone is stored in _ad2.
                if (ad.ZoneId == AdcolonySkipAdId)
                    _ad = ad;
                else
                {
                    _ad2 = ad;
                }
            };

            AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad) => {
                AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);
            };

            AdColony.Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
            {
                // A reward from any AdColony zone reveals the answer when success is true.
                if (success)
                {
                    StoryUIscr.instance.showAnswer();
                }
            };
            adcolonyListening = true;
        }
        AdColony.Ads.RequestInterstitialAd(AdcolonySkipAdId, null);
    }
}
