using UnityEngine;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.Common.Controllers;
using WelbeVel.Modules.Common.Config;
using strange.extensions.command.api;
using strange.extensions.signal.impl;
using WelbeVel.Modules.Persistent.Config;

namespace WelbeVel.Modules.IAP.Config 
{
	/// <summary>
	/// Notifies hide the IAPStore
	/// </summary>
	public class HideIAPStoreSignal : Signal
	{
	}
}
