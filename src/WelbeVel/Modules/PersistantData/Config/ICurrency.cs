using System;

namespace WelbeVel.Modules.PersistantData.Config
{
    /// <summary>
    /// An amount of one currency, kept between a minimum and a maximum.
    /// </summary>
    public interface ICurrency
    {
        event Action<int> OnCurrencyChanged;

        string Name { get; }

        int Amount { get; }

        int MinAmount { get; }

        int MaxAmount { get; }

        void SetCurrentAmount(int amount);

        void SetUnlitimedMode(bool unlimitedMode);

        void AddAmount(int amount);

        void SubtractAmount(int amount);
    }

    /// <summary>
    /// A model of the current currency amount.
    /// </summary>
    public interface ICurrencyModel
    {
    }
}
