using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.Ads.Config;

namespace WelbeVel.Modules.Ads.Controllers
{
    public class LoadAdsCommand : Command
    {
        public override void Execute()
        {
            // Loads the Ads scene on top of the scenes already loaded.
            Application.LoadLevelAdditive("Ads");
        }
    }

    /// <summary>
    /// Answers ShowAdsSignal; the IShowAd decides whether an ad is really asked for.
    /// </summary>
    public class ShowAdCommand : Command
    {
        [Inject]
        public IShowAd ShowAd { get; set; }

        public override void Execute()
        {
            ShowAd.ShowAd();
        }
    }
}
