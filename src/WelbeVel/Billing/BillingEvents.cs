/*
 * Carries the billing library's results to the game. IAPState says how the library started up. The
 * event classes pair a store item with the outcome of a purchase.
 */
namespace WelbeVel.Billing
{
    /// <summary>
    /// How the billing library came up; the values follow the library's own states.
    /// </summary>
    public enum IAPState
    {
        SUCCESS,
        SUCCESS_WITH_ERRORS,
        CRITICAL_ERROR,
    }

    public class PurchaseCompleteEvent
    {
        public PurchaseCompleteEvent(IIAPItem item)
        {
            IAPItem = item;
        }

        public IIAPItem IAPItem { get; private set; }
    }

    /// <summary>
    /// Holds the item that failed together with the reason and the message given for the failure.
    /// All three are set only by the constructor.
    /// </summary>
    public class PurchaseFailedEvent
    {
        public PurchaseFailedEvent(IIAPItem item, string reason, string message)
        {
            IAPItem = item;
            Reason = reason;
            Message = message;
        }

        public IIAPItem IAPItem { get; private set; }

        public string Reason { get; private set; }

        public string Message { get; private set; }
    }
}
