using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Analysis.Config
{
    public class LoadAnalyticsSignal : Signal
    {
    }

    /// <summary>
    /// Carries the name of an analytics event.
    /// </summary>
    public class SendEventAnalyticsSignal : Signal<string>
    {
    }
}
