/*
 * Wraps the rewarded-video calls of the GoogleMobileAdsDemoScript singleton so that a fully
 * watched ad revives the player. Start requests a video. ShowVideo either points the ad's reward
 * and close callbacks at this object and plays the ad, or asks for a new one and shows a toast.
 * The isRecievedReward flag, set by the reward callback, decides in the close callback whether the
 * player is revived or told the video was canceled; in both cases the next video is requested.
 */
using UnityEngine;
using MoreMountains.Tools;

public class AdmobVideo : Singleton<AdmobVideo>
{
    bool isRecievedReward = false;
    void Awake()
    {
        DontDestroyOnLoad(this);

        // DontDestroyOnLoad keeps this object across scene loads, so a scene that brings its own
        // copy would hold two; the newcomer destroys itself.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        RequestVideo();
    }

    public void Init()
    {
        print("Init AdmobVideo");
    }

    public void RequestVideo()
    {
        if (!Singleton<GoogleMobileAdsDemoScript>.Instance.IsRewardReady())
        {
            Singleton<GoogleMobileAdsDemoScript>.Instance.RequestVideo();
        }
        print("Request AdmobVideo");
    }

    public void ShowVideo()
    {
        if (Singleton<GoogleMobileAdsDemoScript>.Instance.IsRewardReady())
        {
            Singleton<GoogleMobileAdsDemoScript>.Instance.RemoveAllAction();
            Singleton<GoogleMobileAdsDemoScript>.Instance.OnAdRewarded = HandleRewardedVideo;
            Singleton<GoogleMobileAdsDemoScript>.Instance.OnAdClosed = HandleClosedVideo;
            Singleton<GoogleMobileAdsDemoScript>.Instance.ShowVideoReward();
        }
        else
        {
            RequestVideo();
            Singleton<Toast>.Instance.ShowText("Video not ready!");
        }
    }

    void HandleRewardedVideo()
    {
        isRecievedReward = true;
    }

    void HandleClosedVideo()
    {
        if (!isRecievedReward)
        {
            RequestVideo();
            Singleton<Toast>.Instance.ShowText("Video was canceled!");
        }
        else
        {
            RequestVideo();
            isRecievedReward = false;
            Singleton<DialogRevivePlayer>.Instance.RevivePlayer();
        }
    }
}
