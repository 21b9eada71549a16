/*
 * Holds one integer amount with no bounds. Each SetCurrentAmount stores the value and raises
 * OnCurrentAmountChanged with it, even when the value is unchanged.
 */
using System;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class CurrencyModel : ICurrencyModel
    {
        private int _currentAmount;

        public event Action<int> OnCurrentAmountChanged;

        public int CurrentAmount { get { return _currentAmount; } }

        public CurrencyModel()
        {
            
        }

        public void SetCurrentAmount(int amount)
        {
            _currentAmount = amount;

            onCurrentAmountChanged(_currentAmount);
        }

        private void onCurrentAmountChanged(int amount)
        {
            // With no listeners the event is null, and the call is skipped.
            if(OnCurrentAmountChanged != null) { OnCurrentAmountChanged(amount); }
        }    
    }
}
