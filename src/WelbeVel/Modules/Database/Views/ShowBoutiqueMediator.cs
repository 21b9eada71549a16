using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Show Boutique Button Mediator.
	/// </summary>
	public class ShowBoutiqueMediator : BaseMediator 
	{
		
		#region INJECTIONS

		/// <summary>
		/// Injected view whose click opens the boutique.
		/// </summary>
		[Inject]
		public ShowBoutiqueView _view { get; set; }

		/// <summary>
		/// Dispatched on every click; its listeners handle the actual showing.
		/// </summary>
		[Inject]
		public ShowBoutiqueSignal _showBoutiqueSignal { get; set; }
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Register through event.
		/// </summary>
		protected override void Register ()
		{
			// register through the click event
			_view.OnClick += OnClick;

			// base register
			base.Register ();
		}

		/// <summary>
		/// Remove registration.
		/// </summary>
		protected override void Remove ()
		{
			// remove registration for click event
			_view.OnClick -= OnClick;

			// base remove
			base.Remove ();
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Raises the click event.
		/// </summary>
		private void OnClick ()
		{
			// signal the root context to show the boutique
			_showBoutiqueSignal.Dispatch ();
		}


		#endregion

	}
}
