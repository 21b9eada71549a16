using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	/// <summary>
	/// Debug currency mediator.
	/// </summary>
	public class DebugCurrencyMediator : Mediator 
	{

		#region INJECTION
		/// <summary>
		/// The currency shared through injection; the debug view changes it directly.
		/// </summary>
		[Inject]
		public ICurrency _currency { get; set; }
		#endregion

		#region PRIVATE FIELDS
		private DebugCurrencyView _view;
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Pres the register.
		/// </summary>
		public override void PreRegister ()
		{
			// DebugCurrencyView must be on the same GameObject.
			SetView (GetComponent<DebugCurrencyView> ());
		}

		/// <summary>
		/// Raises the register event.
		/// </summary>
		public override void OnRegister ()
		{
			// The currency has to be set before Init, because Init reads its min and max.
			_view.SetCurrency (_currency);
			_view.Init ();
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Sets the view.
		/// </summary>
		private void SetView(DebugCurrencyView view)
		{
			_view = view;
		}
		#endregion
	}
}
