// Stand-ins for the studio's ad and analytics wrappers DMAD and AdsCalling. Ad services are not
// rebuilt here: each call is written to the log and kept, so that a host or test can see what the
// game asked for. A rewarded video is never watched by this stand-in; only a test reports one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DMAD
{
    public static DMAD Instance { get; private set; } = new DMAD();

    public readonly List<string> Events = new List<string>();
    public bool MoreFunShown;
    public bool VideoAsked;

    /// <summary>
    /// Run when a rewarded video has been watched to the end.
    /// </summary>
    public Action RewardBasedVideoWatched;

    public static void Reset()
    {
        Instance = new DMAD();
    }

    public void LogEvent(string eventName)
    {
        Debug.Log("DMAD event: " + eventName);
        Events.Add(eventName);
    }

    public void ShowCustomMoreFun()
    {
        Debug.Log("DMAD more-fun panel shown");
        MoreFunShown = true;
    }

    public void HideCustomMoreFun()
    {
        Debug.Log("DMAD more-fun panel hidden");
        MoreFunShown = false;
    }

    public string ShowRateUs()
    {
        return "https://store.example/rate-us";
    }

    public string ShowMoreFun()
    {
        return "https://store.example/more-fun";
    }

    public void ShowRewardBasedVideo()
    {
        Debug.Log("DMAD rewarded video asked for");
        VideoAsked = true;
    }

    /// <summary>
    /// A test's report that the video the game asked for was watched to the end.
    /// </summary>
    public void ReportVideoWatched()
    {
        if (VideoAsked)
        {
            VideoAsked = false;
            RewardBasedVideoWatched?.Invoke();
        }
    }
}

public class AdsCalling
{
    public static AdsCalling Instance { get; private set; } = new AdsCalling();

    public readonly List<string> Asked = new List<string>();

    public static void Reset()
    {
        Instance = new AdsCalling();
    }

    public void ShowInterstitial()
    {
        Debug.Log("AdsCalling interstitial asked for");
        Asked.Add("Interstitial");
    }

    public void ShowCrossPromotion()
    {
        Debug.Log("AdsCalling cross promotion asked for");
        Asked.Add("CrossPromotion");
    }
}
