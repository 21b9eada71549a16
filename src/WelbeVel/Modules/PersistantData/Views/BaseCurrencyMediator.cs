using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.PersistantData.Views;

namespace WelbeVel.Modules.PersistantData.Views
{
	/// <summary>
	/// Mediator that hands the injected save/load and currency to the view, then starts it.
	/// </summary>
	public class BaseCurrencyMediator : Mediator
	{
		/// <summary>
		/// Our cuurency view.
		/// </summary>
		private BaseCurrencyView _view;

		/// <summary>
		/// Our save load.
		/// </summary>
		[Inject]
		public ISaveLoad _saveLoad { get; set; }

		/// <summary>
		/// The curency.
		/// </summary>
		[Inject]
		public ICurrency _currency { get; set; }

		public override void PreRegister()
		{
			SetView(GetComponent<BaseCurrencyView>());
		}

		public override void OnRegister()
		{
			// Both dependencies must be set before Init, which subscribes to and loads through
			// them.
			_view.SetSaveLoad(_saveLoad);
			_view.SetCurrency(_currency);

			_view.Init();
		}

		/// <summary>
		/// Release any resources here.
		/// </summary>
		public override void OnRemove()
		{
			// Unsubscribes the view from the currency.
			_view.CleanUp();
		}

		/// <summary>
		/// Sets the view.
		/// </summary>
		/// <param name="view">View.</param>
		private void SetView(BaseCurrencyView view)
		{
			_view = view;
		}

		private void onSubtractCurrency(int amount)
		{
			_view.SubstractAmount(amount);
		}


		private void onAddCurrency(int amount)
		{
			_view.AddAmount(amount);
		}
	}


}
