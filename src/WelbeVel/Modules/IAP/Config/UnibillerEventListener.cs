/*
 * Relays billing notifications to whoever subscribes. Each public event stores its handlers in a
 * private event field through explicit add and remove accessors. Each public method raises the
 * matching private event. The wrapper calls these methods after it converts the billing library's
 * callbacks. When no handler is attached, a raise does nothing.
 */
using UnityEngine;
using System;

using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Config
{	
	public class UnibillerEventListener : IIAPEventListener
	{
		/// <summary>
		/// Only the raise methods below invoke this backing field. Subscribers reach it solely
		/// through OnIAPReady.
		/// </summary>
		private event Action<IAPState> iAPReady;
		public event Action<IAPState> OnIAPReady
		{
			add{ iAPReady += value; }
			remove{ iAPReady -= value; }
		}
		
		private event Action<bool> transactionRestored;
		public event Action<bool> OnTransactionRestored
		{
			add{ transactionRestored += value; }
			remove{ transactionRestored -= value; }
		}
		
		private event Action<PurchaseFailedEvent> purchaseFailed;
		public event Action<PurchaseFailedEvent> OnPurchaseFailed
		{
			add{ purchaseFailed += value; }
			remove{ purchaseFailed -= value; }
		}
		
		
		private event Action<PurchaseCompleteEvent> purchaseComplete;
		public event Action<PurchaseCompleteEvent> OnPurchaseComplete
		{
			add{ purchaseComplete += value; }
			remove{ purchaseComplete -= value; }
		}
		
		private event Action<IIAPItem> purchaseDeferred;
		public event Action<IIAPItem> OnPurchaseDeferred
		{
			add{ purchaseDeferred += value; }
			remove{ purchaseDeferred -= value; }
		}
		
		private event Action<PurchaseFailedEvent> purchaseCancelled;
		public event Action<PurchaseFailedEvent> OnPurchaseCancelled
		{
			add{ purchaseCancelled += value; }
			remove{ purchaseCancelled -= value; }
		}
		
		private event Action<IIAPItem> purchaseRefunded;
		public event Action<IIAPItem> OnPurchaseRefunded
		{
			add{ purchaseRefunded += value; }
			remove{ purchaseRefunded -= value; }
		}
		
		public void IAPReady(IAPState state)
		{
			// The delegate is copied to a local before the null check. A handler removed between
			// the check and the call then cannot leave a null delegate to invoke.
			var evnt = iAPReady;
			if(evnt != null)
				evnt(state);
		}
		public void TransactionsRestored(bool success)
		{
			var evnt = transactionRestored;
			if(evnt != null)
				evnt(success);
		}
		public void Purchased(PurchaseCompleteEvent e)
		{
			var evnt = purchaseComplete;
			if(evnt != null)
				evnt(e);
		}
		public void Deferred(IIAPItem item)
		{
			var evnt = purchaseDeferred;
			if(evnt != null)
				evnt(item);
		}
		public void Failed(PurchaseFailedEvent e)
		{
			var evnt = purchaseFailed;
			if(evnt != null)
				evnt(e);
		}
		/// <summary>
		/// Cancelled reuses PurchaseFailedEvent as its payload but raises its own event. Handlers
		/// of OnPurchaseFailed do not see it.
		/// </summary>
		public void Cancelled(PurchaseFailedEvent e)
		{
			var evnt = purchaseCancelled;
			if(evnt != null)
				evnt(e);
		}
		public void Refund(IIAPItem iapItem)
		{
			var evnt = purchaseRefunded;
			if(evnt != null)
				evnt(iapItem);
		}
		
	}
}
