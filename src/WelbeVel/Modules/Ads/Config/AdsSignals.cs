using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Ads.Config
{
    /// <summary>
    /// How an ad is asked for.
    /// </summary>
    public enum AdType
    {
        Automatic,
    }

    /// <summary>
    /// Something that can show an ad.
    /// </summary>
    public interface IShowAd
    {
        void ShowAd();
    }

    public class LoadAdsSignal : Signal
    {
    }

    /// <summary>
    /// Asks the ads module for an ad; bound cross-context by the ads scene.
    /// </summary>
    public class ShowAdsSignal : Signal<AdType>
    {
    }
}
