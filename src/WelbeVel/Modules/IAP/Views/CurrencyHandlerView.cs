/*
 * Turns a purchased ID into currency and experience grants by matching it against the pack list.
 * The grants are raised as events for the mediator to apply.
 */
using System;

using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Views
{
	using Common;
	using Config;
	
	public class CurrencyHandlerView : BaseItemPurchasedView
	{
		public event Action<int> OnAddCurrency;
		public event Action<int> OnAddExperience;
		
		private CurrencyPack[] _currencyPackCollection;
		
		/// <summary>
		/// Every pack whose PackID equals the ID grants its Amount and ExpAmount. For example, two
		/// packs with the same ID both pay out. An ad-removal match returns at once, so later packs
		/// are not checked. SetCurrenyPacks must run first, or the loop throws on the null
		/// collection.
		/// </summary>
		internal override void OnPurchased( string purchaseID )
		{
			base.OnPurchased( purchaseID );
			
			foreach( var currencyPack in _currencyPackCollection )
			{
				if( currencyPack.PackID.Equals( purchaseID ) )
				{
					if( currencyPack.IsRemoveAd )
					{
						RemoveAds();
						return;
					}
					
					AddCurrency( currencyPack.Amount );
					AddExperience( currencyPack.ExpAmount );
				}
			}
		}
		
		
		internal void SetCurrenyPacks(CurrencyPack[] collection)
		{
			if(collection == null)
				throw new System.ArgumentNullException("collection");
			
			_currencyPackCollection = collection;
		}
		
		private void AddCurrency(int amount)
		{
			if(OnAddCurrency != null)
				OnAddCurrency(amount);
			
		}
		
		private void AddExperience(int amount)
		{
			if(OnAddExperience != null)
				OnAddExperience(amount);
		}
		
		/// <summary>
		/// Sets the global purchase flag, then hides the banner.
		/// </summary>
		private void RemoveAds()
		{
			WelbeVelSystem.IsAdRemovalBought = true;
			AdsHandler.Instance.HideBannerAd();
		}
	}
}
