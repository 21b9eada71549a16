using UnityEngine;
using WelbeVel.Billing;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Data.LoadFiles.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.IAP.Controllers;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using WelbeVel.Modules.Persistent.Config;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.mediation.api;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Controllers;

namespace WelbeVel.Modules.IAP.Config 
{
	/// <summary>
	/// IAPContext Class.The handler for all the IAP between the platforms and the game
	/// </summary>
	public class IAPRoot : ContextView
	{
		private void Awake()
		{
			// Created in Awake so the IAP bindings exist before the mediated views register.
			context = new IAPContext (this);
		}
	}
}
