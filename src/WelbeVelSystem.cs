/*
 * Handles ad requests through IShowAd. Unless ad removal was bought, it asks the AdsHandler
 * instance to load an ad and then raises OnAdRequested. The purchase flag is kept in PlayerPrefs
 * as 0 or 1 under a fixed key, so it lasts between sessions.
 */
using System;
using UnityEngine;

public class WelbeVelSystem : MonoBehaviour, WelbeVel.Modules.Ads.Config.IShowAd
{
    private const string ADREMOVAL_KEY     = "AdRemoval_Key";

    public event Action OnAdRequested;

    public static bool IsAdRemovalBought
    {
        get
        {
            // Any non-zero stored value counts as bought, and a missing key reads as 0.
            return (PlayerPrefs.GetInt(ADREMOVAL_KEY, 0) == 0) ? false : true;
        }

        set
        {
            PlayerPrefs.SetInt(ADREMOVAL_KEY, value == false ? 0 : 1);
        }
    }

    public void ShowAd()
    {
        if (IsAdRemovalBought)
        {
            return;
        }

        AdsHandler.Instance.LoadAd();

        onAdRequested();
    }

    private void onAdRequested()
    {
        if(OnAdRequested != null)
        {
            OnAdRequested();
        }
    }
}
