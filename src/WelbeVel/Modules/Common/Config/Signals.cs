using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Common.Config
{
    /// <summary>
    /// Dispatched by a SignalContext when it launches.
    /// </summary>
    public class StartSignal : Signal
    {
    }

    /// <summary>
    /// True switches the particle effect on, false switches it off.
    /// </summary>
    public class ToggleEffectSignal : Signal<bool>
    {
    }
}
