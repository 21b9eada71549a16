using System;
using UnityEngine;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// One item shown in the boutique list.
	/// </summary>
	public interface IItemBehaviour
	{
		/// <summary>
		/// Raised with the item id when the player asks to buy it.
		/// </summary>
		event Action<string> OnBuyItem;

		bool IsBought { get; }

		string GetItemID();

		void SetItemID(string id);

		void SetItemName(string name);

		void SetItemImage(Sprite sprite);

		void SetCost(int cost);

		void SetRestrictionLevel(int level);

		void SetUsageName(bool state);

		void SetBoughtState(bool state);

		void SetUnlockedState(bool state);
	}

	/// <summary>
	/// A category button of the boutique.
	/// </summary>
	public interface IItemCategory
	{
		/// <summary>
		/// Raised with the category name when the button is clicked.
		/// </summary>
		event Action<string> OnButtonClicked;

		void SetCategoryName(string name);
	}
}
