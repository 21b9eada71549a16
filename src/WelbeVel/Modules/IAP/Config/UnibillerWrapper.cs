/*
 * Adapts the static Unibiller billing API to IIAPWrapper. The constructor attaches private
 * callbacks to Unibiller's static events. Those callbacks turn Unibill types into IAPItem and the
 * billing event types, then forward them to the injected IIAPEventListener. The expected order is
 * to construct, call Instantiate, and then wait for the ready callback. That callback fills the
 * cached item arrays, so AllPurchasableItems and GetIAPItemById see nothing before it. Because the
 * static events hold delegates to this instance, it stays reachable until Dispose removes them.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Unibill;

using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Config
{	
	public class UnibillerWrapper : IDisposable, IIAPWrapper
	{
		#region Fields
		/// <summary>
		/// Every translated callback is forwarded here. It is not null-checked, so a null listener
		/// throws on the first callback.
		/// </summary>
		private readonly IIAPEventListener _eventListener;
		private IAppleExtensions _appleExtensions;
		private bool _isDisposed;
		/// <summary>
		/// Only gates Debug.Log output. Billing behaviour is the same either way.
		/// </summary>
		private bool _debug;
		#endregion
		
		#region constructors
		public UnibillerWrapper(IIAPEventListener eventListener, bool debug)
		{
			// Handlers are attached in the constructor. They are therefore in place before
			// Instantiate starts Unibiller and the ready event can fire.
			Unibiller.onBillerReady += OnIAPReady;
			Unibiller.onTransactionsRestored += OnTransactionRestored;
			Unibiller.onPurchaseFailed += OnPurchaseFailed;
			Unibiller.onPurchaseCompleteEvent += OnPurchaseComplete;
			Unibiller.onPurchaseDeferred += OnPurchaseDeferred;
			Unibiller.onPurchaseRefunded += OnPurchaseRefunded;
			
			_eventListener = eventListener;
			SetDebugMode(debug);
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// These arrays are null until OnIAPReady runs with a non-critical state. They stay null
		/// for any category that Unibiller reports as empty.
		/// </summary>
		public IIAPItem[] AllPurchasableItems
		{
			get { return _allPurchasableItems; }
		}
		public IIAPItem[] AllConsumablePurchasableItems
		{
			get{ return _allConsumablePurchasableItems; }
		}
		public IIAPItem[] AllNonConsumablePurchasableItems
		{
			get{ return _allNonConsumablePurchasableItems; }
		}
		public IIAPItem[] AllSubscriptions
		{
			get{ return _allSubscriptions; }
		}
		/// <summary>
		/// Reports Unibiller's own flag. It does not track whether Instantiate was called on this
		/// wrapper.
		/// </summary>
		public bool IsInstantiated
		{
			get { return Unibiller.Initialised; }
		}
		
		IIAPItem[] _allPurchasableItems;
		IIAPItem[] _allConsumablePurchasableItems;
		IIAPItem[] _allNonConsumablePurchasableItems;
		IIAPItem[] _allSubscriptions;
		#endregion
		
		#region IDisposable Implementation
		/// <summary>
		/// The finalizer also unsubscribes, through Dispose(false).
		/// </summary>
		~UnibillerWrapper()
		{
			Dispose(false);
		}
		#endregion
		
		#region IIAPModuleManager
		/// <summary>
		/// Looks for an argument whose exact runtime type is List&lt;ProductDefinition&gt;. A
		/// subclass does not match, and if several match the last one wins. For example, args {
		/// "x", list } gives Initialise(list). Non-empty args with no such list initialise nothing.
		/// A null element throws on GetType.
		/// </summary>
		public void Instantiate(params object[] args)
		{
			if(args != null && args !=null)
			{
				List<ProductDefinition> _purchaseProductDefenitions = null;
				foreach(var arg in args)
				{
					// check if it is of the corresponding type and then convert the object to their original type.
					if(arg.GetType() == typeof(List<ProductDefinition>))
						_purchaseProductDefenitions = (List<ProductDefinition>)arg;
				}
				
				if(_purchaseProductDefenitions != null)
				{
					Unibiller.Initialise(_purchaseProductDefenitions);
				}
			}
			
			// Null or empty args fall through to here and start Unibiller with a null definition
			// list.
			if(args == null || args.Length <= 0)
			{
				Unibiller.Initialise( null );
			}
		}
		#endregion
		
		#region WelbeVel.Billing.IIAPWrapper Implementation
		public void SetDebugMode(bool debug)
		{
			_debug = debug;
		}
		
		public void CreditBalance(string currencyID, decimal amount)
		{
			Unibiller.CreditBalance(currencyID, amount);
		}
		
		public bool DebitBalance(string currencyID, decimal amount)
		{
			return Unibiller.DebitBalance(currencyID, amount);
		}
		
		public decimal GetCurrencyBalance(string currencyID)
		{
			return Unibiller.GetCurrencyBalance(currencyID);
		}
		
		/// <summary>
		/// A non-string argument throws InvalidCastException at the cast. string.Empty is passed as
		/// the second argument of initiatePurchase.
		/// </summary>
		public void InitiatePurchase(object obj)
		{
			if(obj == null)
				throw new ArgumentNullException("obj");
			
			string id = (string)obj;
			if(id == null)
				throw new ArgumentNullException("id");
			
			Unibiller.initiatePurchase(id, string.Empty);
		}
		
		public void RestoreTransactions()
		{
			Unibiller.restoreTransactions();
		}
		
		/// <summary>
		/// Scans the cached items linearly without breaking early, so with duplicate IDs the last
		/// match wins. Null slots are skipped; these are items that were not available to purchase.
		/// If nothing matches, or the cache is not loaded yet, a warning is logged and a fixed
		/// placeholder IAPItem is returned. Callers therefore never receive null.
		/// </summary>
		public IIAPItem GetIAPItemById(object obj)
		{
			if(obj == null)
				throw new ArgumentNullException("obj");
			string iapItemID = (string)obj;
			
			if(iapItemID == null)
				throw new System.NullReferenceException("iapItemID");
			
			IIAPItem matchedIAPItem = null;
			
			if(_allPurchasableItems != null && _allPurchasableItems.Length > 0)
			{
				foreach(var item in _allPurchasableItems)
				{
					if(item != null && item.ID.Equals(iapItemID))
						matchedIAPItem = item;
				}
			}
			
			if(matchedIAPItem == null)
			{
				Debug.LogWarning( "The provided id could not be founded, so i return an dummy iapitem");
				matchedIAPItem = new IAPItem("com.vg.dummyobject", "DummyObject", "This is a dummy object", "0.00");
			}
			
			return matchedIAPItem;
		}
		
		/// <summary>
		/// Forwards the count lookup by ID. A non-string argument throws InvalidCastException.
		/// </summary>
		public int GetPurchaseCount(object obj)
		{
			if(obj == null)
				throw new ArgumentNullException("obj");
			
			string iapItemID = (string)obj;
			if(iapItemID == null)
				throw new System.NullReferenceException("iapItemID");
			
			return Unibiller.GetPurchaseCount(iapItemID);
		}
		#endregion
		
		#region IDisposable Implementation
		public void Dispose()
		{
			Dispose(true);
			// Unsubscribing has already happened in Dispose(true), so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Builds an array the same length as the input, with each entry at the same index. Items
		/// not AvailableToPurchase leave a null slot. For example, three items with the middle one
		/// unavailable give [a, null, c]. A null input throws, and an empty one logs a warning and
		/// returns null.
		/// </summary>
		private IIAPItem[] SetPurchasbleItems(PurchasableItem[] items)
		{
			if(items == null)
				throw new System.ArgumentNullException("PurchasableItems");
			
			IIAPItem[] arrayOfPurchasableItems;
			int lengthOfItemsArray = items.Length;
			if(lengthOfItemsArray <= 0)
			{
				Debug.LogWarning("No items found!");
				return null;
			}
			
			arrayOfPurchasableItems = new IIAPItem[lengthOfItemsArray];
			for (int i = 0; i < lengthOfItemsArray; i++)
			{
				PurchasableItem purchasableItem = items[i];
				if(purchasableItem.AvailableToPurchase)
				{
					string id = purchasableItem.Id;
					string name = purchasableItem.name;
					string description = purchasableItem.description;
					string localizedPriceString = purchasableItem.localizedPriceString;
					
					IIAPItem iapItem = new IAPItem(id, name, description, localizedPriceString);
					
					arrayOfPurchasableItems[i] = iapItem;
				}
			}
			
			return arrayOfPurchasableItems;
		}
		
		/// <summary>
		/// Copies the four fields whatever the item's availability. A null item throws a
		/// NullReferenceException.
		/// </summary>
		private IIAPItem ConvertToIIAPItem(PurchasableItem purchasableItem)
		{
			string id = purchasableItem.Id;
			string name = purchasableItem.name;
			string description = purchasableItem.description;
			string localizedPriceString = purchasableItem.localizedPriceString;
			
			return new IAPItem(id, name, description, localizedPriceString);
		}
		#endregion
		
		#region Event Callback Methods
		private void OnPurchaseDeferred(PurchasableItem purchasableItem)
		{
			if(_debug)
				Debug.Log("Purchase deferred blud: "+ purchasableItem.Id);
			
			var IAPItem = ConvertToIIAPItem(purchasableItem);
			
			_eventListener.Deferred(IAPItem);
		}
		
		private void OnPurchaseFailed(Unibill.PurchaseFailedEvent purchaseEvent)
		{
			if(_debug)
			{
				Debug.Log("Purchase failed: " + purchaseEvent.PurchasedItem.Id);
				Debug.Log(purchaseEvent.Reason);
			}
			
			var IAPItem = ConvertToIIAPItem(purchaseEvent.PurchasedItem);
			// Unibill and WelbeVel.Billing both define PurchaseFailedEvent, so each name is fully
			// qualified. Reason and Message are carried over unchanged.
			var failedEvent = new WelbeVel.Billing.PurchaseFailedEvent(IAPItem, purchaseEvent.Reason, purchaseEvent.Message);
			
			_eventListener.Failed(failedEvent);
		}
		
		
		private void OnPurchaseComplete(PurchaseEvent purchaseEvent)
		{
			if(_debug)
			{
				Debug.Log("Purchase OK: " + purchaseEvent.PurchasedItem.Id);
				Debug.Log("Receipt: " + purchaseEvent.Receipt);
				// Queries Unibiller's purchase count only when debug is on, for the log line.
				Debug.Log(string.Format("{0} has now been purchased {1} times.", purchaseEvent.PurchasedItem.name, Unibiller.GetPurchaseCount(purchaseEvent.PurchasedItem)));
			}
			
			var IAPItem = ConvertToIIAPItem(purchaseEvent.PurchasedItem);
			
			_eventListener.Purchased(new PurchaseCompleteEvent(IAPItem));
		}
		
		private void OnPurchaseRefunded(PurchasableItem purchaseableItem)
		{
			if(_debug)
				Debug.Log("Purchase Refunded: " + purchaseableItem.Id);
			
			var IAPItem = ConvertToIIAPItem(purchaseableItem);
			
			_eventListener.Refund(IAPItem);
		}
		
		private void OnTransactionRestored(bool success)
		{
			if(_debug)
				Debug.Log("Transactions restored. " + success);
			
			_eventListener.TransactionsRestored(success);
		}
		
		
		/// <summary>
		/// On any state other than CRITICAL_ERROR, the four caches are rebuilt from Unibiller. A
		/// null category array from Unibiller throws before the listener is told. The state is then
		/// forwarded in every case, converted to IAPState by its underlying numeric value.
		/// </summary>
		private void OnIAPReady(UnibillState state)
		{
			if(_debug)
				Debug.Log("onBillerReady:" + state);
			
			
			if(state != UnibillState.CRITICAL_ERROR)
			{
				_allConsumablePurchasableItems = SetPurchasbleItems(Unibiller.AllConsumablePurchasableItems);
				_allNonConsumablePurchasableItems = SetPurchasbleItems(Unibiller.AllNonConsumablePurchasableItems);
				_allPurchasableItems = SetPurchasbleItems(Unibiller.AllPurchasableItems);
				_allSubscriptions = SetPurchasbleItems(Unibiller.AllSubscriptions);
			}
			_eventListener.IAPReady((IAPState)state);
		}
		
		/// <summary>
		/// Logs the receipt refresh outcome. The constructor does not attach this handler or the
		/// one below to any event.
		/// </summary>
		private void OnAppReceiptRefreshed(string message)
		{
			Debug.Log(message);
			Debug.Log("Refreshed app receipt!");
		}
		
		private void OnAppReceiptRefreshFailed()
		{
			Debug.Log("Failed to refresh app receipt.");
		}
		#endregion
		
		#region IDisposable
		/// <summary>
		/// _isDisposed turns repeat calls into no-ops. Unsubscribing runs for both values of
		/// disposing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(_isDisposed)
				return;
			
			if(disposing){}
			
			Unibiller.onBillerReady -= OnIAPReady;
			Unibiller.onTransactionsRestored -= OnTransactionRestored;
			Unibiller.onPurchaseFailed -= OnPurchaseFailed;
			Unibiller.onPurchaseCompleteEvent -= OnPurchaseComplete;
			Unibiller.onPurchaseDeferred -= OnPurchaseDeferred;
			Unibiller.onPurchaseRefunded -= OnPurchaseRefunded;
			
			_isDisposed = true;
		}
		#endregion
	}
}
