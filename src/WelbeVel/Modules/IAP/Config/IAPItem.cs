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
	/// IAP item class that is compatible with Unibiller
	/// </summary>
	public class IAPItem : IIAPItem
	{
		#region PRIVATE FIELDS
		private string _id;
		private string _name;
		private string _description;
		private string _localizedPrice;
		#endregion

		#region PUBLIC PARAMETERS
		public string ID 
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public string LocalizedPrice
		{
			get { return _localizedPrice; }
		}

		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Each setter throws on null, so a null argument fails the constructor partway through.
		/// </summary>
		public IAPItem(string id, string name, string description, string price)
		{
			// Setups all the iap information
			SetID (id);
			SetName (name);
			SetDescription (description);
			SetLocalizedPrice (price);
		}
		#endregion

		#region PUBLIC METHODS
		/// <summary>
		/// Sets the booth parameters only if each of them are not null
		/// </summary>
		/// <param name="id">Package ID</param>
		/// <param name="name">Name</param>
		/// <param name="description">Description</param>
		/// <param name="price">Price in local currency</param>
		public void SetID(string id)
		{
			// An empty string is accepted; only null is rejected.
			if (id == null) 
			{
				throw new System.ArgumentNullException ("id");
			}

			_id = id;
		}

		public void SetName(string name)
		{
			if (name == null) 
			{
				throw new System.ArgumentNullException ("name");
			}

			_name = name;
		}

		public void SetDescription(string description)
		{
			if (description == null) 
			{
				throw new System.ArgumentNullException ("description");
			}

			_description = description;
		}

		public void SetLocalizedPrice(string price)
		{
			if (price == null) 
			{
				throw new System.ArgumentNullException ("price");
			}

			_localizedPrice = price;
		}

		/// <summary>
		/// Compares this instance to the other array item
		/// </summary>
		/// <param name="other">The instance 2 to compares with.</param>
		public override bool Equals (object other)
		{
			//if another instance is input, proceed with comparison
			if ((IAPItem)other == null) 
			{
				// Casting a non-IAPItem throws InvalidCastException, and passing null throws here
				// rather than returning false.
				throw new ArgumentNullException ("other");
			}

			// Equality depends only on ID; GetHashCode is not overridden to match.
			IAPItem item = (IAPItem)other;

			//if current instance ID = other instance ID then return true, else return false.
			return item.ID == _id;
		}

		#endregion
	}
}
