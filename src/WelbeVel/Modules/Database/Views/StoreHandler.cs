using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// How the boutique sorts a list.
	/// </summary>
	public enum SortType
	{
		ByLevel,
	}

	/// <summary>
	/// Bought items are kept in PlayerPrefs; the store's notifications are built here, with the
	/// texts of ItemStoreView.
	/// </summary>
	public static class StoreHandler
	{
		/// <summary>
		/// Whether the item was bought; an item never saved is not.
		/// </summary>
		public static bool Load(Item item)
		{
			return PlayerPrefs.GetInt(ItemStoreView.ITEM_BOUGHT + item.UniqueID, 0) != 0;
		}

		public static void Save(Item item, bool isBought)
		{
			PlayerPrefs.SetInt(ItemStoreView.ITEM_BOUGHT + item.UniqueID, isBought ? 1 : 0);
		}

		/// <summary>
		/// An item is unlocked from its restriction level on.
		/// </summary>
		public static bool CheckIfUnlocked(Item item, int level)
		{
			return level >= item.RestrictionLevel;
		}

		/// <summary>
		/// The price is the first extra parameter.
		/// </summary>
		public static NotificationConfiguration ReturnConfigurationBuyItem(string name, int cost, string currencyName)
		{
			string question = ItemStoreView.QUESTION_BUY_ITEM_FIRST_PART + " " + name + " for " + cost + " " + currencyName + "?";
			return new NotificationConfiguration(ItemStoreView.TITLE_BUY_ITEM, question, ItemStoreView.BUTTON_YES, ItemStoreView.BUTTON_NO, ItemStoreView.BUTTON_CLOSE, cost);
		}

		public static NotificationConfiguration ReturnConfigurationNoMoney()
		{
			return new NotificationConfiguration(ItemStoreView.TITLE_NO_MONEY, ItemStoreView.QUESTION_NO_MONEY, null, null, ItemStoreView.BUTTON_CLOSE);
		}

		public static NotificationConfiguration ReturnConfigurationNotPassedRestrictionLevel(int level)
		{
			string question = ItemStoreView.QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART + " " + level + " " + ItemStoreView.QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART;
			return new NotificationConfiguration(ItemStoreView.TITLE_NOT_PASSED_RESTRICTION_LEVEL, question, null, null, ItemStoreView.BUTTON_CLOSE);
		}
	}
}
