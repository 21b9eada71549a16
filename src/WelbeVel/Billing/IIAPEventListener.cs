using System;

namespace WelbeVel.Billing
{
    /// <summary>
    /// Receives the billing events and hands them on to its subscribers.
    /// </summary>
    public interface IIAPEventListener
    {
        event Action<PurchaseCompleteEvent> OnPurchaseComplete;

        void IAPReady(IAPState state);

        void TransactionsRestored(bool success);

        void Purchased(PurchaseCompleteEvent e);

        void Deferred(IIAPItem item);

        void Failed(PurchaseFailedEvent e);

        void Refund(IIAPItem iapItem);
    }
}
