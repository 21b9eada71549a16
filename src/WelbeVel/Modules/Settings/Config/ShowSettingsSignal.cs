using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Settings.Config
{
	/// <summary>
	/// Parameterless StrangeIoC signal; dispatching it carries no payload.
	/// </summary>
	public class ShowSettingsSignal : Signal
	{
	}
}
