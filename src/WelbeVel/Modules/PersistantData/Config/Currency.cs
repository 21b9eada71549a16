/*
 * Holds a named integer currency with a minimum and maximum, and raises OnCurrencyChanged with the
 * new amount after each set, add or subtract. AddAmount and SubtractAmount clamp to the range,
 * while SetCurrentAmount stores the value as given. Unlimited mode sets the amount to the maximum
 * when switched on and again on every subtraction.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Config
{
    [Serializable]
    public class Currency : ICurrency
    {
        private int _currentAmount;

        private int _minAmount;

        private int _maxAmount;

        private bool _unlimitedMode;

        private string _currencyName = string.Empty;

        public event Action<int> OnCurrencyChanged;

        public string Name { get { return _currencyName; } }

        public int Amount { get { return _currentAmount; } }

        public int MinAmount { get { return _minAmount; } }

        public int MaxAmount { get { return _maxAmount; } }

        public Currency(string name, int min, int max, bool unlimitedMode)
        {
            SetCurrencyName(name);
            SetMinAmount(min);
            SetMaxAmount(max);
            // Unlimited mode is applied last, so the maximum is already set when it fills the
            // amount; this fill raises no event.
            SetUnlitimedMode(unlimitedMode);
        }

        private void onCurrencyChanged(int currentAmount)
        {
            if (OnCurrencyChanged != null) { OnCurrencyChanged(currentAmount); }
        }

        private void ClampCurrency()
        {
            // For example, with a range of 0 to 100, an amount of 110 becomes 100 and -5 becomes
            // 0.
            _currentAmount = Mathf.Clamp(_currentAmount, _minAmount, _maxAmount);
        }

        public void SetMinAmount(int min)
        {
            _minAmount = min;
        }

        public void SetMaxAmount(int max)
        {
            _maxAmount = max;
        }

        public void SetCurrencyName(string name)
        {
            _currencyName = name;
        }

        /// <summary>
        /// Stores the amount without clamping and still raises the change event.
        /// </summary>
        public void SetCurrentAmount(int amount)
        {
            _currentAmount = amount;

            onCurrencyChanged(_currentAmount);
        }

        public void SetUnlitimedMode(bool unlimitedMode)
        {
            _unlimitedMode = unlimitedMode;

            if(_unlimitedMode)
            {
                AdjustCurrencyToMaxAmount();
            }
        }

        /// <summary>
        /// Add or remove currency
        /// </summary>
        /// <param name="amount"></param>
        public void AddAmount(int amount)
        {
            // A negative amount removes currency. For example, 90 plus 20 with a maximum of 100
            // ends at 100, and the event reports 100.
            _currentAmount += amount;

            ClampCurrency();

            onCurrencyChanged(_currentAmount);
        }

        /// <summary>
        /// Subtract currency
        /// </summary>
        /// <param name="amount"></param>
        public void SubtractAmount(int amount)
        {
            _currentAmount -= amount;

            // In unlimited mode, every subtraction refills to the maximum before clamping.
            if(_unlimitedMode)
            {
                AdjustCurrencyToMaxAmount();
            }

            ClampCurrency();

            onCurrencyChanged(_currentAmount);
        }

        private void AdjustCurrencyToMaxAmount()
        {
            _currentAmount = _maxAmount;
        }
    }
}
