using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Data.Entities;
using System;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	/// <summary>
	/// Debug currency view.
	/// </summary>
	public class DebugCurrencyView : View 
	{

		#region SERIALIZABLE FIELDS
		/// <summary>
		/// The values below appear in the inspector for debugging; only _amount is an input.
		/// </summary>
		[Header("Amount to add or subtract")]
		[SerializeField]
		private int _amount;

		[Header("Current Amount")]
		[SerializeField]
		private int _currentAmount;

		[Header("Percentage")]
		[SerializeField]
		private float _percentage;

		[Header("Min Amount")]
		[SerializeField]
		private int _minAmount;

		[Header("Max Amount")]
		[SerializeField]
		private int _maxAmount;
		#endregion


		#region PRIVATE FIELDS
		private ICurrency _currency;

		private Progress _progress;
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Init this instance.
		/// </summary>
		public void Init()
		{
			// Min and max are taken once here, so later changes to the limits are not reflected.
			_minAmount = _currency.MinAmount;

			_maxAmount = _currency.MaxAmount;

			SetInformation ();
		}

		/// <summary>
		/// Add the specified amount.
		/// </summary>
		public void AddCurrency()
		{
			// Any limits on the amount are enforced by ICurrency, not by this view.
			_currency.AddAmount (_amount);

			SetInformation ();
		}

		/// <summary>
		/// Subtract the specified amount.
		/// </summary>
		public void SubtractCurrency()
		{
			_currency.SubtractAmount (_amount);

			SetInformation ();
		}

		/// <summary>
		/// Sets the currency.
		/// </summary>
		/// <param name="currency">Currency.</param>
		public void SetCurrency(ICurrency currency)
		{
			_currency = currency;
		}

		/// <summary>
		/// Sets the information.
		/// </summary>
		public void SetInformation()
		{
			// sets the value
			_currentAmount = _currency.Amount;

			// sets the progress
			_progress = new Progress(_minAmount, _maxAmount, _currentAmount);

			// sets the percentage
			_percentage = _progress.Percentage;
		}
		#endregion
	}
}
