using System;
using UnityEngine;
using WelbeVel.Billing;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Data.LoadFiles.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.Persistent.Config;

namespace WelbeVel.Modules.IAP.Config
{
	/// <summary>
	/// Currency pack.
	/// </summary>
	[Serializable]
	public class CurrencyPack 
	{

		#region SERIALIZABLE FIELDS

		/// <summary>
		/// Must match the product ID used by the billing service, or the pack will not match a
		/// purchase.
		/// </summary>
		[Header("The pack id, should match the iap id.")]
		[SerializeField]
		private string _packID;

		[Header("Amount of currency to give.")]
		[SerializeField]
		private int _coins;

		[Header("Amount of experience to give.")]
		[SerializeField]
		private int _exp;

		/// <summary>
		/// This flag marks whether the pack removes ads; its header repeats the experience text.
		/// </summary>
		[Header("Amount of experience to give.")]
		[SerializeField]
		private bool _isRemoveAd;
		#endregion

		#region PUBLIC GETTER
		/// <summary>
		/// Gets the pack I.
		/// </summary>
		/// <value>The pack I.</value>
		public string PackID
		{
			get { return _packID; }
		}

		/// <summary>
		/// Gets the amount.
		/// </summary>
		/// <value>The amount.</value>
		public int Amount
		{
			// Returns the coin count.
			get { return _coins; }
		}

		/// <summary>
		/// Gets the EX p_ amount.
		/// </summary>
		/// <value>The EX p_ amount.</value>
		public int ExpAmount
		{
			get { return _exp; }
		}

		/// <summary>
		/// There is no setter for this; it can only be set in the inspector.
		/// </summary>
		public bool IsRemoveAd
		{
			get { return _isRemoveAd; }
		}

		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Sets the pack I.
		/// </summary>
		/// <param name="packID">Pack I.</param>
		public void SetPackID(string packID)
		{
			_packID = packID;
		}

		/// <summary>
		/// Sets the amount.
		/// </summary>
		/// <param name="amount">Amount.</param>
		public void SetAmount(int amount)
		{
			_coins = amount;
		}

		/// <summary>
		/// Sets the EXP amount.
		/// </summary>
		/// <param name="amount">Amount.</param>
		public void SetEXPAmount(int amount)
		{
			_exp = amount;
		}

		#endregion
	}
}
