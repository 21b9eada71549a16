namespace WelbeVel.Billing
{
    /// <summary>
    /// The game's side of a billing library.
    /// </summary>
    public interface IIAPWrapper
    {
        void Instantiate(params object[] args);

        IIAPItem GetIAPItemById(object obj);

        void InitiatePurchase(object obj);
    }
}
