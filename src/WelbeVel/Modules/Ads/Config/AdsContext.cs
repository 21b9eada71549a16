using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using WelbeVel.Modules.Ads.Controllers;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.Ads.Config
{
    /// <summary>
    /// Shares ShowAdsSignal with every context and answers it with the IShowAd on the root.
    /// </summary>
    public class AdsContext : SignalContext
    {
        public AdsContext(MonoBehaviour view) : base(view)
        {
        }

        public AdsContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<IShowAd>().ToValue(((MonoBehaviour)contextView).GetComponent<IShowAd>()).ToSingleton();
            injectionBinder.Bind<ShowAdsSignal>().ToSingleton().CrossContext();

            commandBinder.Bind<ShowAdsSignal>().To<ShowAdCommand>();
        }
    }

    /// <summary>
    /// The root of the Ads scene; it carries the WelbeVelSystem that shows the ads.
    /// </summary>
    public class AdsRoot : ContextView
    {
        private void Awake()
        {
            context = new AdsContext(this);
        }
    }
}
