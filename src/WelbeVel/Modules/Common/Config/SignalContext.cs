using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace WelbeVel.Modules.Common.Config
{
    /// <summary>
    /// Context whose commands are bound to signals. Each context has its own StartSignal, which is
    /// dispatched once the context launches.
    /// </summary>
    public class SignalContext : MVCSContext
    {
        public SignalContext(MonoBehaviour view) : base(view)
        {
        }

        public SignalContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();

            injectionBinder.Bind<StartSignal>().ToSingleton();
        }

        public override void Launch()
        {
            base.Launch();

            injectionBinder.GetInstance<StartSignal>().Dispatch();
        }
    }
}
