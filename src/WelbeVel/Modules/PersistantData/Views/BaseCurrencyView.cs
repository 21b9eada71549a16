using System;
using strange.extensions.mediation.impl;
using System.Text;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
	/// <summary>
	/// Keeps the currency amount and unlimited flag in preferences, saving on every change.
	/// </summary>
	public class BaseCurrencyView : View
	{
		/// <summary>
		/// The prefix of the saved keys.
		/// </summary>
		private const string SAVE_PREFIX = "CURRENCY_";

		/// <summary>
		/// The save load.
		/// </summary>
		private ISaveLoad _saveLoad;

		/// <summary>
		/// The currency model.
		/// </summary>
		private ICurrencyModel _model;

		private ICurrency _currency;

		/// <summary>
		/// Occurs when this instance currency changed.
		/// </summary>
		public event Action<int> OnCurrencyChanged;

		/// <summary>
		/// The current currency amount.
		/// </summary>
		private int _currentAmount;

		/// <summary>
		/// The minimum amount of this instance can have.
		/// </summary>
		private int _minAmount;

		/// <summary>
		/// The maximum amount of this instance can have.
		/// </summary>
		private int _maxAmount;

		/// <summary>
		/// A bool indicating whether this instance is unlimited.
		/// </summary>
		private bool _unlimitedMode;

		/// <summary>
		/// The cached key of amount.
		/// </summary>
		private string _currencyAmountKey = string.Empty;

		/// <summary>
		/// The cached key of the unlimted mode.
		/// </summary>
		private string _unlimitedModeKey = string.Empty;

		/// <summary>
		/// The name of the currency name.
		/// </summary>
		private string _currencyName = string.Empty;

		#region LifeCycle.

		/// <summary>
		/// Inits this instance.
		/// </summary>
		internal void Init()
		{
			// Keys are built from the prefix, the currency name and a suffix, so each currency
			// name gets its own keys.
			_currencyName = _currency.Name;
			_currencyAmountKey = BuildKey("_Amount");
			_unlimitedModeKey = BuildKey("_UnlimitedMode");

			// Subscribes before the loaded amount is pushed, so the push below is saved and
			// mirrored.
			_currency.OnCurrencyChanged += onCurrencyChanged;
			Load();
			// Pushes the stored amount into the shared currency without clamping.
			_currency.SetCurrentAmount(_currentAmount);
		}

		/// <summary>
		/// Cleans up all resources.
		/// </summary>
		internal virtual void CleanUp()
		{
			_currency.OnCurrencyChanged -= onCurrencyChanged;
		}
		#endregion

		/// <summary>
		/// Gets the current amount.
		/// </summary>
		/// <value>The current amount.</value>
		public int CurrentAmount { get { return _currentAmount; } }

		/// <summary>
		/// Sets the currency.
		/// </summary>
		/// <param name="currency">Currency.</param>
		internal virtual void SetCurrency(ICurrency currency)
		{
			_currency = currency;
		}

		/// <summary>
		/// Add or remove the specified amount.
		/// </summary>
		/// <param name="amount">Amount.</param>
		internal void AddAmount(int amount)
		{
			_currency.AddAmount(amount);
		}

		/// <summary>
		/// Subs the amount.
		/// </summary>
		/// <param name="amount">Amount.</param>
		internal void SubstractAmount(int amount)
		{
			_currency.SubtractAmount(amount);
		}

		/// <summary>
		/// Sets the unlimited mode.
		/// </summary>
		/// <param name="state">If set to <c>true</c> state.</param>
		internal void SetUnlimitedMode(bool state)
		{
			// Saves immediately. During Load this writes the freshly loaded amount back unchanged.
			_unlimitedMode = state;
			_currency.SetUnlitimedMode(_unlimitedMode);
			Save();
		}

		/// <summary>
		/// Saves all data.
		/// </summary>
		internal void Save()
		{
			_saveLoad.SetInt(_currencyAmountKey, _currentAmount);
			_saveLoad.SetBoolean(_unlimitedModeKey, _unlimitedMode);
		}

		/// <summary>
		/// Loads all data.
		/// </summary>
		internal void Load()
		{
			// A missing key loads as 0.
			_currentAmount = _saveLoad.GetInt(_currencyAmountKey, 0);
			SetUnlimitedMode(_saveLoad.GetBoolean(_unlimitedModeKey));
		}

		/// <summary>
		/// Sets the save load.
		/// </summary>
		/// <param name="saveLoad">Save load.</param>
		internal void SetSaveLoad(ISaveLoad saveLoad)
		{
			_saveLoad = saveLoad;
		}

		/// <summary>
		/// Executed when the currency changed amount.
		/// </summary>
		/// <param name="amount">Amount.</param>
		private void onCurrencyChanged(int amount)
		{
			// The cached amount is updated before saving, so Save writes the new value.
			_currentAmount = amount;
			if(OnCurrencyChanged != null) { OnCurrencyChanged(_currentAmount); }

			Save();
		}

		/// <summary>
		/// Builds the key.
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		private string BuildKey(string key)
		{
			// For example, a currency name "Gold" and a suffix "_Amount" give
			// "CURRENCY_Gold_Amount".
			StringBuilder builder = new StringBuilder();
			builder.Append(SAVE_PREFIX);
			builder.Append(_currencyName);
			builder.Append(key);
			return builder.ToString();
		}
	}

}
