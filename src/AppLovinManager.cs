/*
 * Wraps the AppLovin SDK for a Unity scene: it sends analytics events and plays rewarded
 * interstitials, reporting the outcome through two callbacks. play copies the callbacks from an
 * AdFurikunOptions, shows the ad if one is loaded, and clears the reward flag. The SDK then sends
 * string events back to this object by its GameObject name. An approval event sets the flag, and
 * the hide event reloads the next ad and calls the success or failure callback depending on that
 * flag. Start initializes the SDK, preloads the first ad, registers the listener and logs a login
 * event.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppLovinManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake; if several instances exist, the last one to wake wins.
	/// </summary>
	public static AppLovinManager Instance = null;

	public System.Action finishedPlayingDelegate;
	public System.Action failedPlayingDelegate;

	/// <summary>
	/// Reward state for the current ad: 0 until the SDK reports approval, then 1; cleared only by
	/// play.
	/// </summary>
	int fuyoFlag = 0;

    public void TrackEventRegist(string username)
    {
        Debug.Log("AppLovinManager TrackEventLevel " + username);
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("username", username);
        AppLovin.TrackEvent("registration", eventAttributes);
    }
    public void TrackEventLogin(string username)
    {
        Debug.Log("AppLovinManager TrackEventLevel " + username);
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("username", username);
        AppLovin.TrackEvent("login", eventAttributes);
    }

    public void TrackEventLevel(string level)
    {
        Debug.Log("AppLovinManager TrackEventLevel " + level);
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("level_id", level);
        AppLovin.TrackEvent("level", eventAttributes);
    }

    public void TrackEventAchievement(string name)
    {
        Debug.Log("AppLovinManager TrackEventAchievement " + name);
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("achievement_id", name);
        AppLovin.TrackEvent("achievement", eventAttributes);
    }

    public void TrackEventInApp(string amount)
    {
        Debug.Log("AppLovinManager TrackingPurchasesEvent " + amount);
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("amount", "");
        eventAttributes.Add("currency", "JPY");
        AppLovin.TrackEvent("iap", eventAttributes);
    }

	public void play(AdFurikunOptions option)
	{
		Debug.Log("AppLovinManager play");

		// Callbacks are stored on the instance because results arrive later through
		// onAppLovinEventReceived, not from this call.
		finishedPlayingDelegate = option.finishedPlayingDelegate;
		failedPlayingDelegate = option.failedPlayingDelegate;

		ShowAdReward();
        fuyoFlag = 0;
	}

	public void ShowAdReward()
	{
		Debug.Log("AppLovinManager ShowAdReward");
		if (AppLovin.IsIncentInterstitialReady())
		{
            AppLovin.ShowRewardedInterstitial();
			AppLovin.SetUnityAdListener(gameObject.name);
		}
		else
		{
			// If no ad is loaded, failure is reported immediately (when a callback is set) and no
			// SDK event follows for this attempt.
			if (this.failedPlayingDelegate != null)
			{
				Debug.Log("Not Ready 準備が出来ていないの失敗");
				this.failedPlayingDelegate();
			}
		}
	}
	
	void onAppLovinEventReceived(string ev)
	{
        Debug.Log("onAppLovinEventReceived " + ev);

        // Events are matched by substring, so the approval check comes first; load results are
        // ignored.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            fuyoFlag = 1;
            Debug.Log("REWARDAPPROVEDINFO 付与確定");
        }
        else if (ev.Contains("LOADEDREWARDED") || ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // Closing the ad starts loading the next one before the outcome is reported, so a
            // later play can find one ready.
            AppLovin.LoadRewardedInterstitial();
            if (fuyoFlag == 1) 
            {
                if (this.finishedPlayingDelegate != null)
                {
                    Debug.Log("HIDDENREWARDED 付与する");
                    this.finishedPlayingDelegate();
                }
            }
            else
            {
                if (this.failedPlayingDelegate != null)
                {
                    Debug.Log("HIDDENREWARDED なんか失敗");
                    this.failedPlayingDelegate();
                }
            }
		}
    }
	
	void Awake()
	{
		Debug.Log("AppLovinManager Awake");
		Instance = this;
	}

	void Start () 
	{
		Debug.Log("AppLovinManager Start");

        Debug.Log("UNITY_ANDROID");
        AppLovin.InitializeSdk();
		AppLovin.LoadRewardedInterstitial();
		AppLovin.SetUnityAdListener(gameObject.name);

		string uuid = GetOrCreateUUID.getUUID();
		TrackEventLogin(uuid);

		Debug.Log("AppLovinManager Start end ---");
	}

	void Update () 
	{
	}
}
