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
	/// Bought items are kept in PlayerPrefs; the store's notifications are built here.
	/// </summary>
	public static class StoreHandler
	{
		private const string ITEM_BOUGHT = "ITEM_BOUGHT_";
		private const string TITLE_BUY_ITEM = "Buy Item";
		private const string TITLE_NO_MONEY = "Not Enough Money";
		private const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
		private const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
		private const string BUTTON_YES = "Y";
		private const string BUTTON_NO = "N";
		private const string BUTTON_CLOSE = "X";
		private const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up a level!";
		private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be level";
		private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";

		/// <summary>
		/// Whether the item was bought; an item never saved is not.
		/// </summary>
		public static bool Load(Item item)
		{
			return PlayerPrefs.GetInt(ITEM_BOUGHT + item.UniqueID, 0) != 0;
		}

		public static void Save(Item item, bool isBought)
		{
			PlayerPrefs.SetInt(ITEM_BOUGHT + item.UniqueID, isBought ? 1 : 0);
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
			string question = QUESTION_BUY_ITEM_FIRST_PART + " " + name + " for " + cost + " " + currencyName + "?";
			return new NotificationConfiguration(TITLE_BUY_ITEM, question, BUTTON_YES, BUTTON_NO, BUTTON_CLOSE, cost);
		}

		public static NotificationConfiguration ReturnConfigurationNoMoney()
		{
			return new NotificationConfiguration(TITLE_NO_MONEY, QUESTION_NO_MONEY, null, null, BUTTON_CLOSE);
		}

		public static NotificationConfiguration ReturnConfigurationNotPassedRestrictionLevel(int level)
		{
			string question = QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART + " " + level + " " + QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART;
			return new NotificationConfiguration(TITLE_NOT_PASSED_RESTRICTION_LEVEL, question, null, null, BUTTON_CLOSE);
		}
	}
}
