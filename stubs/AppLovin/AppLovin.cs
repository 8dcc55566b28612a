// Stand-in for the AppLovin SDK (ads and analytics), the members AppLovinManager.cs calls.
// TrackEvent records the event in the log. After LoadRewardedInterstitial an ad is ready;
// ShowRewardedInterstitial plays it for a few seconds of game time, then sends REWARDAPPROVEDINFO
// and HIDDENREWARDED, on later frames, to the listener object named by SetUnityAdListener.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;

public static class AppLovin
{
    const float AdSeconds = 3f;

    static bool ready;
    static string listener;

    /// <summary>Every event tracked since the app started, as "name key=value ...".</summary>
    public static List<string> TrackedEvents = new List<string>();

    public static void InitializeSdk() { Debug.Log("AppLovin InitializeSdk"); }

    public static void LoadRewardedInterstitial() { ready = true; }

    public static bool IsIncentInterstitialReady() { return ready; }

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void ShowRewardedInterstitial()
    {
        ready = false;
        Engine.After(AdSeconds, () => Send("REWARDAPPROVEDINFO"));
        Engine.After(AdSeconds + 0.01f, () => Send("HIDDENREWARDED"));
    }

    static void Send(string ev)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target != null) target.SendMessage("onAppLovinEventReceived", ev);
    }

    public static void TrackEvent(string name, Dictionary<string, string> attributes)
    {
        string line = name + string.Concat(attributes.Select(kv => " " + kv.Key + "=" + kv.Value));
        Debug.Log("AppLovin TrackEvent " + line);
        TrackedEvents.Add(line);
    }

    internal static void Reset()
    {
        ready = false;
        listener = null;
        TrackedEvents = new List<string>();
    }
}
