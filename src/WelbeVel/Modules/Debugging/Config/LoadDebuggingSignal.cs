using UnityEngine;
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Debugging.Config
{
	/// <summary>
	/// Load debugging signal.
	/// </summary>
	public class LoadDebuggingSignal : Signal 
	{
	}
}
