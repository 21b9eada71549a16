/*
 * A mediator that subscribes to completed purchases on the injected listener in OnRegister and
 * unsubscribes in OnRemove. Each purchase passes the item's ID to the view's virtual OnPurchased.
 * Subclass views therefore decide what a purchase grants.
 */
using System;

using WelbeVel.Billing;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedMediator : BaseMediator
	{
		[Inject]
		public IIAPEventListener _eventListener{get; set;}
		
		private BaseItemPurchasedView _view;
		
		public override void PreRegister()
		{
			SetView(GetComponent<BaseItemPurchasedView>());
		}

		public override void OnRegister ()
		{
			_eventListener.OnPurchaseComplete += OnPurchaseCompleted;
			base.OnRegister ();
		}

		public override void OnRemove ()
		{
			_eventListener.OnPurchaseComplete -= OnPurchaseCompleted;
			base.OnRemove ();
		}

		/// <summary>
		/// Throws when the event carries no item. _view is filled by GetComponent on first use.
		/// </summary>
		public virtual void OnPurchaseCompleted(PurchaseCompleteEvent purchaseCompleteEvent)
		{
			var item = purchaseCompleteEvent.IAPItem;
			if(item == null)
				throw new NullReferenceException("iapItem");
			
			if(_view == null)
				_view = GetComponent<BaseItemPurchasedView>();
			
			_view.OnPurchased(item.ID);
		}
	}
}
