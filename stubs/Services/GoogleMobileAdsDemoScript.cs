// Stand-in for the Google Mobile Ads script (rewarded videos and interstitials): a requested video loads at once and is watched to the end.
using System;
using MoreMountains.Tools;
using UnityEngine;

public class GoogleMobileAdsDemoScript : Singleton<GoogleMobileAdsDemoScript>
{
    public Action OnAdRewarded, OnAdClosed;
    bool rewardLoaded;

    public void RequestVideo() => rewardLoaded = true;

    public bool IsRewardReady() => rewardLoaded;

    /// <summary>Plays the loaded video, which is used up; the viewer watches to the end, so the reward comes before the close.</summary>
    public void ShowVideoReward()
    {
        if (!rewardLoaded) return;
        rewardLoaded = false;
        Debug.Log("Ad: rewarded video shown");
        OnAdRewarded?.Invoke();
        OnAdClosed?.Invoke();
    }

    public void RemoveAllAction() => OnAdRewarded = OnAdClosed = null;

    public void ShowInterstitial() => Debug.Log("Ad: interstitial shown");
}
