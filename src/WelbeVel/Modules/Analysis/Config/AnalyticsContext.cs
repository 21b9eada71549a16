/*
 * Sets up the context of the Analytics scene. When AnalyticsRoot wakes, it builds an
 * AnalyticsContext. That context runs SendAnalyticsEventCommand for each dispatch of
 * SendEventAnalyticsSignal.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using WelbeVel.Modules.Analysis.Controllers;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.Analysis.Config
{
    /// <summary>
    /// Sends every SendEventAnalyticsSignal on to the analytics service.
    /// </summary>
    public class AnalyticsContext : SignalContext
    {
        public AnalyticsContext(MonoBehaviour view) : base(view)
        {
        }

        public AnalyticsContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        /// <summary>
        /// Only the command is bound here. The command gets the dispatched event name by injection.
        /// </summary>
        protected override void mapBindings()
        {
            // The signal itself is shared by MainContext.
            commandBinder.Bind<SendEventAnalyticsSignal>().To<SendAnalyticsEventCommand>();
        }
    }

    public class AnalyticsRoot : ContextView
    {
        private void Awake()
        {
            // The context is given this root as its context view.
            context = new AnalyticsContext(this);
        }
    }
}
