namespace WelbeVel.Billing
{
    /// <summary>
    /// A product of the store.
    /// </summary>
    public interface IIAPItem
    {
        string ID { get; }

        string Name { get; }

        string Description { get; }

        string LocalizedPrice { get; }
    }
}
