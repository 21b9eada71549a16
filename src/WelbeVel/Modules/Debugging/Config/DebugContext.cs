/*
 * Sets up the signal context for the debugging module. mapBindings binds StartSignal to
 * StartDebuggingCommand and pairs the currency and experience debug views with their mediators,
 * which then inject the shared currency and experience services into those views.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using WelbeVel.Modules.Common.Controllers;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Data.LoadFiles.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.Debugging.Controllers;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.Database.Controllers;
using WelbeVel.Modules.Debugging.Views;

namespace WelbeVel.Modules.Debugging.Config
{
	/// <summary>
	/// Root context for debugging module
	/// </summary>
	public class DebugContext : SignalContext 
	{

		public DebugContext(MonoBehaviour view) : base(view)
		{
		}

		/// <summary>
		/// Passing ContextStartupFlags lets the caller control how the base context starts up; the
		/// single-argument constructor above leaves that to the base class defaults.
		/// </summary>
		public DebugContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}


		protected override void mapBindings() 
		{
			Instantiate ();

			// Maps start command
			commandBinder.Bind<StartSignal> ()
				.To<StartDebuggingCommand> ();

			// Maps the view to mediator
			mediationBinder.Bind<DebugCurrencyView>()
				.To<DebugCurrencyMediator>();

			mediationBinder.Bind<DebugExperienceView>()
				.To<DebugExperienceMediator>();

		}

		private void Instantiate()
		{

		}
	}
}
