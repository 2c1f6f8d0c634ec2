/*
 * Stand-in for the ad and exit SDK that the game calls. No ads are shown here: the host says
 * whether a video or an interstitial is loaded, and ends a started video, watched or not; only
 * then does OnVideoCallBack hear of it. Exit quits the application.
 */
using System;
using UnityEngine;

public class ASCSDKInterface
{
    static ASCSDKInterface instance;
    public static ASCSDKInterface Instance => instance ??= new ASCSDKInterface();

    /// <summary>Host side: whether a rewarded video or an interstitial is loaded.</summary>
    public bool VideoLoaded, IntersLoaded;
    /// <summary>Host side: whether the SDK has an exit dialog of its own.</summary>
    public bool SupportsExit = true;
    public bool VideoShowing { get; private set; }
    public int IntersShown { get; private set; }

    public Action<CallBackStatus> OnVideoCallBack;

    public void Init() { }
    public bool GetVideoFlag() => VideoLoaded;
    public bool GetIntersFlag() => IntersLoaded;
    public void ShowVideo() => VideoShowing = true;
    public void ShowInters() => IntersShown++;
    public bool IsSupportExit() => SupportsExit;
    public void SDKExit() => Application.Quit();

    /// <summary>Host side: the player closes the video, having watched it to the end or not.</summary>
    public void EndVideo(bool watched)
    {
        if (!VideoShowing) return;
        VideoShowing = false;
        OnVideoCallBack?.Invoke(watched ? CallBackStatus.SUCCEED : CallBackStatus.FAILURE);
    }

    /// <summary>Host side: a fresh SDK for the next run.</summary>
    public static void Reset() => instance = null;
}
