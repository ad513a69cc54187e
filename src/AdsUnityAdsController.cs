/*
 * Shows Unity Monetization ads for the "video" and "rewardedVideo" placements through one instance
 * kept across scenes and reached by the static field. Each show call starts a coroutine that waits
 * until its placement is ready, then shows the placement content with a finish callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;

public class AdsUnityAdsController : MonoBehaviour
{
    public static AdsUnityAdsController instance;

    public AdsUnityAdsController()
    {

    }

    void Awake()
    {
        // Each Awake overwrites the static field, so a later copy replaces an earlier one.
        instance = this;
        DontDestroyOnLoad(instance);
    }

    // Use this for initialization
    void Start() {
    }
    public bool is_unityadready()
    {
        return Monetization.IsReady("video");
    }

    public void show_interestAd()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        // Polls every quarter second and keeps waiting for as long as the placement stays unready.
        while(!Monetization.IsReady("video"))
        {
            yield return new WaitForSeconds(0.25f);
        }

        ShowAdCallbacks callbacks = new ShowAdCallbacks();
        callbacks.finishCallback = HandleInterstitialResult;

        ShowAdPlacementContent ad = Monetization.GetPlacementContent("video") as ShowAdPlacementContent;

        // The cast gives null when the content is not a ShowAdPlacementContent, and then no ad is
        // shown.
        if (ad != null)
        {
            ad.Show(callbacks);
        }
    }

    /// <summary>
    /// rewardvideo calls
    /// </summary>
    /// <returns></returns>
    public bool is_unityrewardvideo_Available()
    {
        return Monetization.IsReady("rewardedVideo");
    }
    public void ShowRewardedAd()
    {
        StartCoroutine(WaitForAd());
    }

    IEnumerator WaitForAd()
    {
        // Unlike the interstitial path, this checks readiness once per frame.
        while ( ! Monetization.IsReady("rewardedVideo") )
        {
            yield return null;
        }

        ShowAdCallbacks callbacks = new ShowAdCallbacks();
        callbacks.finishCallback = HandleRewardResult;

        ShowAdPlacementContent ad = Monetization.GetPlacementContent("rewardedVideo") as ShowAdPlacementContent;

        if (ad != null)
        {
            ad.Show(callbacks);
        }
    }

    void HandleRewardResult(ShowResult result)
    {
    }
    /////end of rewardvideo

    void HandleInterstitialResult(ShowResult result)
    {
    }
}
