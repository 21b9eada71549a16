// Billing stand-in for the in-app billing library: no store is reached. The catalogue comes from
// the text resource "IAPCatalogue" the game ships (one product a line: id|name|description|price|
// consumable or nonconsumable); purchase counts and currency balances are kept for real. It answers
// UNPAID: every purchase fails, unless a test's own call has set it to answer paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unibill
{
    public enum UnibillState
    {
        SUCCESS,
        SUCCESS_WITH_ERRORS,
        CRITICAL_ERROR,
    }

    public class ProductDefinition { }

    public interface IAppleExtensions { }

    public class PurchasableItem
    {
        internal PurchasableItem(string id, string name, string description, string price, bool consumable)
        {
            Id = id;
            this.name = name;
            this.description = description;
            localizedPriceString = price;
            IsConsumable = consumable;
        }

        public string Id { get; private set; }
        public string name { get; private set; }
        public string description { get; private set; }
        public string localizedPriceString { get; private set; }
        public bool AvailableToPurchase { get { return true; } }
        internal bool IsConsumable { get; private set; }
    }

    public class PurchaseEvent
    {
        internal PurchaseEvent(PurchasableItem item, string receipt)
        {
            PurchasedItem = item;
            Receipt = receipt;
        }

        public PurchasableItem PurchasedItem { get; private set; }
        public string Receipt { get; private set; }
    }

    public class PurchaseFailedEvent
    {
        internal PurchaseFailedEvent(PurchasableItem item, string reason, string message)
        {
            PurchasedItem = item;
            Reason = reason;
            Message = message;
        }

        public PurchasableItem PurchasedItem { get; private set; }
        public string Reason { get; private set; }
        public string Message { get; private set; }
    }

    public static class Unibiller
    {
        private static readonly Dictionary<string, int> _purchaseCounts = new Dictionary<string, int>();
        private static readonly Dictionary<string, decimal> _balances = new Dictionary<string, decimal>();
        private static PurchasableItem[] _items = new PurchasableItem[0];
        private static bool _answerPaid;

        static Unibiller()
        {
            Engine.Resetting += () =>
            {
                onBillerReady = null;
                onTransactionsRestored = null;
                onPurchaseFailed = null;
                onPurchaseCompleteEvent = null;
                onPurchaseDeferred = null;
                onPurchaseRefunded = null;
                _purchaseCounts.Clear();
                _balances.Clear();
                _items = new PurchasableItem[0];
                _answerPaid = false;
                Initialised = false;
            };
        }

        public static event Action<UnibillState> onBillerReady;
        public static event Action<bool> onTransactionsRestored;
        public static event Action<PurchaseFailedEvent> onPurchaseFailed;
        public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
#pragma warning disable CS0414 // no store defers or refunds here
        public static event Action<PurchasableItem> onPurchaseDeferred;
        public static event Action<PurchasableItem> onPurchaseRefunded;
#pragma warning restore CS0414

        public static bool Initialised { get; private set; }
        public static PurchasableItem[] AllPurchasableItems { get { return _items.ToArray(); } }
        public static PurchasableItem[] AllConsumablePurchasableItems { get { return _items.Where(i => i.IsConsumable).ToArray(); } }
        public static PurchasableItem[] AllNonConsumablePurchasableItems { get { return _items.Where(i => !i.IsConsumable).ToArray(); } }
        /// <summary>
        /// Always empty here; Unibill lists the catalogue's subscription items.
        /// </summary>
        public static PurchasableItem[] AllSubscriptions { get { return new PurchasableItem[0]; } }

        /// <summary>For tests only: from now on purchases are paid.</summary>
        internal static void AnswerPaid(bool paid)
        {
            _answerPaid = paid;
        }

        /// <summary>
        /// The runtimeProducts list is ignored here; Unibill adds such product definitions to its
        /// catalogue when it initialises.
        /// </summary>
        public static void Initialise(List<ProductDefinition> runtimeProducts = null)
        {
            var catalogue = Resources.Load<TextAsset>("IAPCatalogue");
            if (catalogue == null)
            {
                Initialised = false;
                onBillerReady?.Invoke(UnibillState.CRITICAL_ERROR);
                return;
            }
            _items = catalogue.text.Split('\n')
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split('|'))
                .Select(p => new PurchasableItem(p[0], p[1], p[2], p[3], p[4] == "consumable"))
                .ToArray();
            Initialised = true;
            onBillerReady?.Invoke(UnibillState.SUCCESS);
        }

        public static void initiatePurchase(string purchasableId, string developerPayload = "")
        {
            var item = _items.FirstOrDefault(i => i.Id == purchasableId);
            if (item == null)
            {
                Debug.LogError("Unknown purchasable: " + purchasableId);
                return;
            }
            if (!_answerPaid)
            {
                Debug.Log("Billing stand-in: " + purchasableId + " not paid");
                onPurchaseFailed?.Invoke(new PurchaseFailedEvent(item, "BILLING_UNAVAILABLE", "No store is reachable: the purchase was not paid."));
                return;
            }
            int count = GetPurchaseCount(purchasableId) + 1;
            _purchaseCounts[purchasableId] = item.IsConsumable ? count : 1;
            onPurchaseCompleteEvent?.Invoke(new PurchaseEvent(item, "test-receipt-" + purchasableId + "-" + count));
        }

        /// <summary>Nothing was bought from a store, so nothing is restored.</summary>
        public static void restoreTransactions()
        {
            onTransactionsRestored?.Invoke(true);
        }

        public static int GetPurchaseCount(string purchasableId)
        {
            return _purchaseCounts.TryGetValue(purchasableId, out int count) ? count : 0;
        }

        public static int GetPurchaseCount(PurchasableItem item)
        {
            return GetPurchaseCount(item.Id);
        }

        public static void CreditBalance(string currencyIdentifier, decimal amount)
        {
            _balances[currencyIdentifier] = GetCurrencyBalance(currencyIdentifier) + amount;
        }

        public static bool DebitBalance(string currencyIdentifier, decimal amount)
        {
            decimal balance = GetCurrencyBalance(currencyIdentifier);
            if (balance < amount)
            {
                return false;
            }
            _balances[currencyIdentifier] = balance - amount;
            return true;
        }

        public static decimal GetCurrencyBalance(string currencyIdentifier)
        {
            return _balances.TryGetValue(currencyIdentifier, out decimal balance) ? balance : 0;
        }
    }
}
