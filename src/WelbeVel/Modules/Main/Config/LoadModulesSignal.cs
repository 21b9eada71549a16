/*
 * A parameterless signal that MainContext binds to the module loading commands.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
	public class LoadModulesSignal : Signal
	{
	}
}
