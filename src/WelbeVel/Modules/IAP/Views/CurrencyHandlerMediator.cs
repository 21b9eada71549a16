/*
 * Grants purchased currency packs. Register gives the view the global pack list and routes its add
 * events to the injected ICurrency and IExperience.
 */
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Views
{
	using PersistantData.Config;
	using Config;
	using Common;
	
	public class CurrencyHandlerMediator : BaseItemPurchasedMediator 
	{
		[Inject] 
		public ICurrency _currency { get; set; }
		
		[Inject] 
		public IExperience _experience { get; set; }
		
		private CurrencyHandlerView _view;
		
		protected override void Register ()
		{
			_view = GetComponent<CurrencyHandlerView>();
			
			base.Register();
			
			// A null Global.CurrencyPacks makes SetCurrenyPacks throw, and the view events are
			// then never wired.
			CurrencyPack[] availableCurrencyPacks = Global.CurrencyPacks;
			
			_view.SetCurrenyPacks(availableCurrencyPacks);
			_view.OnAddCurrency += AddCurrency;
			_view.OnAddExperience += AddExperience;
		}

		protected override void Remove ()
		{
			// Unhooks only if Register has set _view.
			base.Remove();
			if(_view != null)
			{
				_view.OnAddCurrency -= AddCurrency;
				_view.OnAddExperience -= AddExperience;
			}
		}
		
		private void AddCurrency(int amount)
		{
			_currency.AddAmount(amount);
		}
		
		private void AddExperience(int amount)
		{
			_experience.Add(amount);
		}
	}
}
