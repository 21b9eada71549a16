// Ad service stand-in: no ad network is reached; it prints what was asked and counts it.
using UnityEngine;

public class AdsHandler
{
    private static AdsHandler _instance;

    public static AdsHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AdsHandler();
                Engine.Resetting += () => _instance = null;
            }
            return _instance;
        }
    }

    public int LoadAdCount { get; private set; }
    public int HideBannerAdCount { get; private set; }

    public void LoadAd()
    {
        LoadAdCount++;
        Debug.Log("Ads stand-in: ad requested");
    }

    public void HideBannerAd()
    {
        HideBannerAdCount++;
        Debug.Log("Ads stand-in: banner hidden");
    }
}
