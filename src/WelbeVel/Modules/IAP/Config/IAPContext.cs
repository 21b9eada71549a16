using UnityEngine;
using WelbeVel.Billing;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Data.LoadFiles.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.IAP.Controllers;
using WelbeVel.Modules.IAP.Views;
using strange.extensions.context.api;

namespace WelbeVel.Modules.IAP.Config {
	/// <summary>
	/// IAPContext Class.Root for the modules
	/// </summary>
	public class IAPContext : SignalContext
	{
		#region PRIVATE FIELDS
		private IIAPEventListener _eventListener;

		private IIAPWrapper _wrapper;
		#endregion

		#region CONSTRUCTORS
		public IAPContext(MonoBehaviour view) : base (view)
		{
		}

		public IAPContext(MonoBehaviour view, ContextStartupFlags flags) : base (view, flags)
		{
		}
		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Map the injection, commands, and mediations
		/// </summary>
		protected override void mapBindings()
		{
			// Must run before the bindings below, which bind whatever instances it creates.
			Instantiation ();

			// injects all the wrappers and list
			injectionBinder.Bind<IIAPEventListener> ().ToValue (_eventListener).ToSingleton ();
			// The same instances are shared by everything injected from this context.
			injectionBinder.Bind<IIAPWrapper> ().ToValue (_wrapper).ToSingleton ();

			// Cross Context signals that will couple one view and view mediator with another's
			// view mediator.
			injectionBinder.Bind<ShowIAPStoreSignal> ().ToSingleton ().CrossContext ();
			// Cross-context binding lets other contexts show or hide the IAP store.
			injectionBinder.Bind<HideIAPStoreSignal> ().ToSingleton ().CrossContext ();

			// Maps start command using the start signal
			commandBinder.Bind<StartSignal>().To<StartIAPCommand>().Once();

			// Maps the IAPItemView to IAPItemMediator
			mediationBinder.Bind<IAPItemView>().To<IAPItemMediator>();
			// A view is bound to its mediator only when it sits under this context's root.
			mediationBinder.Bind<CurrencyHandlerView>().To<CurrencyHandlerMediator>();

			mediationBinder.Bind<IAPStoreView>().To<IAPStoreMediator>();
			mediationBinder.Bind<ShowHideStoreView> ().To<ShowHideStoreMediator> ();

		}

		/// <summary>
		/// Instantiates the wrappers and lists
		/// </summary>
		private void Instantiation()
		{
			// The listener comes first because the wrapper takes it in its constructor.
			_eventListener = new UnibillerEventListener ();

			_wrapper = new UnibillerWrapper (_eventListener, true);			
			// Starts the billing setup during binding, before the start command runs.
			_wrapper.Instantiate ();
		}

		#endregion
	}
}
