using UnityEngine;
using UnityEngine.Monetization;
using Xunit;

public class AdsUnityAdsControllerTests
{
    private readonly AdsUnityAdsController ads;

    // The controller as the scene holds it, on a GameObject of its own.
    public AdsUnityAdsControllerTests()
    {
        // Player and Monetization keep static state, so each test clears it first; the frame then
        // runs the new component's Start.
        Player.Reset();
        Monetization.shown.Clear();
        ads = new GameObject().AddComponent<AdsUnityAdsController>();
        Player.Frame();
    }

    [Fact]
    public void AwakeMakesItTheInstance()
    {
        Assert.Same(ads, AdsUnityAdsController.instance);
    }

    [Fact]
    public void InterstitialWaitsForVideoAndShowsItOnce()
    {
        Assert.False(ads.is_unityadready());
        ads.show_interestAd();
        Player.Run(1f);
        Assert.Empty(Monetization.shown);
        Monetization.Load("video");
        Assert.True(ads.is_unityadready());
        Player.Run(1f);
        Assert.Equal(new[] { "video" }, Monetization.shown);
    }

    [Fact]
    public void RewardedWaitsForRewardedVideoAndShowsItOnce()
    {
        Assert.False(ads.is_unityrewardvideo_Available());
        ads.ShowRewardedAd();
        Player.Run(1f);
        Assert.Empty(Monetization.shown);
        Monetization.Load("rewardedVideo");
        Assert.True(ads.is_unityrewardvideo_Available());
        // A single frame after loading is enough for the rewarded ad, where the interstitial test
        // allows a full second.
        Player.Frame();
        Assert.Equal(new[] { "rewardedVideo" }, Monetization.shown);
    }
}
