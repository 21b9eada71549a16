/*
 * Connects one store item view to the wrapper. On Register it reads the view's ID, looks up the
 * item, fills the labels and refreshes the view. Later purchase clicks go to InitiatePurchase.
 */
using System;

using WelbeVel.Billing;
using WelbeVel.Modules.Core.Views;


namespace WelbeVel.Modules.IAP.Views
{
	public class IAPItemMediator : BaseMediator 
	{
		#region Fields
		[Inject] public IIAPWrapper _wrapper{get; set;}
		
		private IAPItemView _view;
		#endregion
		
		public override void PreRegister()
		{
			_view = GetComponent<IAPItemView>();
			SetView(GetComponent<IAPItemView>());
		}
		
		#region BaseMediator Impl
		protected override void Register()
		{
			// The click handler is attached before base.Register runs.
			_view.OnPurchaseIAP += OnPurchaseItem;
			base.Register();
			
			string id = _view.GetID();
			
			// set data in the view
			IIAPItem item = _wrapper.GetIAPItemById(id);
			
			// GetIAPItemById returns a placeholder for unknown IDs or for a cache not yet loaded.
			// Labels are therefore always filled, with placeholder text if the billing items are
			// not ready.
			_view.SetNameLabel(item.Name);
			_view.SetDescriptionLabel(item.Description);
			_view.SetPriceLabel(item.LocalizedPrice);
			
			_view.UpdateView();
		}

		protected override void Remove ()
		{
			_view.OnPurchaseIAP -= OnPurchaseItem;
			base.Remove ();
		}
		
		/// <summary>
		/// The clicked ID is passed on as an object. The wrapper requires it to be a string.
		/// </summary>
		private void OnPurchaseItem(string iapItemID)
		{
			if(_wrapper == null)
				throw new NullReferenceException("_wrapper");
			
			_wrapper.InitiatePurchase(iapItemID);
		}
		#endregion
	}
}
