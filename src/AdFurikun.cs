/*
 * Stores the finish and failure callbacks passed in through AdFurikunOptions when play is called,
 * and receives a reward callback whose ArrayList carries a result value, an ad network key and a
 * movie id. Instance is set in Start, so play reached through Instance needs that frame to have
 * run.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;


public class AdFurikunOptions
{
	public Action finishedPlayingDelegate;
	public Action failedPlayingDelegate;
}

public class AdFurikun : MonoBehaviour
{
    public static AdFurikun Instance;
    public Action finishedPlayingDelegate;  //配信正常終了時

    public Action failedPlayingDelegate;    //不正終了時
    private int fuyoFlag = 0;               //クリックによる再生終了判定

    /// <summary>
    /// Overwrites any callbacks from an earlier call and resets fuyoFlag to 0; option must not be
    /// null, since its fields are read directly.
    /// </summary>
    public void play(AdFurikunOptions option)
    {
        UnityEngine.Debug.Log("AdFurikun play");

        //配信正常終了時を引数でもらう
        finishedPlayingDelegate = option.finishedPlayingDelegate;

        //不正終了時を引数でもらう
        failedPlayingDelegate = option.failedPlayingDelegate;

        fuyoFlag = 0;
    }

    void Start()
    {
        Instance = this;
    }

    void Update()
    {
    }

    void MovieRewardCallback(ArrayList vars)
    {
        UnityEngine.Debug.Log("AdFurikun MovieRewardCallback ---");
        // The casts expect an int at index 0 and strings at 1 and 2; a shorter list or other
        // element types make them throw.
        int value = (int)vars[0];	// TRIAL or STOP_TRIAL or COMPLETE

        string adNetworkKey = (string)vars[1];
        string movieId = (string)vars[2];
    }
}
