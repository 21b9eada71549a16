using strange.extensions.context.impl;
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config
{
	public class SettingsRoot : ContextView
	{
		void Awake ()
		{
			// Creates the settings context with this object as its root view.
			context = new SettingsContext(this);
		}
	}
}
