using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Data.Common;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Item store view.
	/// </summary>
	public class ItemStoreView : BaseView
	{

		#region INJECTION
		/// <summary>
		/// Injected by the container; SetCurrency and SetExperience can overwrite these values
		/// later.
		/// </summary>
		[Inject]
		public ICurrency _currency { get; set; }

		[Inject]
		public IExperience _experience { get; set; }

		[Inject]
		public IAtlasInfoRepository _spritePackerAtlasRepository { get; set;}

		[Inject]
		public IImageIDRepository _imageIDRepository { get; set;}

		[Inject]
		public ISpriteInfoFactory _spriteInfoFactory { get; set;}
		#endregion

		#region CONSTANTS
		/// <summary>
		/// The string constants below are not referenced anywhere in this class; StoreHandler uses them.
		/// </summary>
		internal const string ITEM_BOUGHT = "ITEM_BOUGHT_";
		internal const string TITLE_BUY_ITEM = "Buy Item";
		internal const string TITLE_NO_MONEY = "Not Enough Money";
		internal const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
		internal const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
		internal const string BUTTON_YES = "Y";
		internal const string BUTTON_NO = "N";
		internal const string BUTTON_CLOSE = "X";
		internal const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up a level!";
		internal const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be level";
		internal const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item"; 

		#endregion

		#region PRIVATE FIELDS
		/// <summary>
		/// Not read or written anywhere in this class.
		/// </summary>
		private Dictionary<string, GameObject> _list = new Dictionary<string, GameObject>();

		private IItemRepository _itemRepository;

		/// <summary>
		/// Holds the list from the most recent SetList call; SetupItemBehaviours does nothing while
		/// this is null.
		/// </summary>
		private List<Item> _currentList;

		/// <summary>
		/// Rebuilt on every SetList call, and CleanUp unsubscribes OnBuy only for the behaviours in
		/// the latest list.
		/// </summary>
		private List<IItemBehaviour> _itemBehaviours;

		private List<IItemCategory> _buttonCategories;

		private string[] _miniGameNames;

		/// <summary>
		/// Set only when a purchase prompt is raised; ReportBack reads it, so it must still be set
		/// when confirmation arrives.
		/// </summary>
		private Item _currentSelectedItem;

		private IItemBehaviour _currentSelectedItemBehaviour;

		/// <summary>
		/// Starts as a placeholder so that the first OnButtonClicked call with any real category
		/// name counts as a change.
		/// </summary>
		private string _currentViewableList;

		private bool _isLoading;

		private IContext _imageContext;

		private ISpriteInfoRepository _spriteInfoRepository;

		#endregion

		#region SERIALIZABLE FIELDS
		[Header("Canvas Handler")]
		[SerializeField]
		private CanvasHandler _canvasHandler;

		[Header("Item List Parent")]
		[SerializeField]
		private Transform _listParent;

		[Header("Buttons Parent")]
		[SerializeField]
		private Transform _buttonsParent;

		[Header("Category Button Prefab")]
		[SerializeField]
		private GameObject _categoryButtonPrefab;

		[Header("Item Prefabr")]
		[SerializeField]
		private GameObject _itemPrefab;

		[Header("Loading Overlay")]
		[SerializeField]
		private GameObject _loadingOverlay;

		/// <summary>
		/// Indexed in parallel with the mini-game names, so it needs at least as many entries as
		/// there are names.
		/// </summary>
		[Header("Catagory Button list")]
		[SerializeField]
		private GameObject[] _button;

		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Request list from user.
		/// </summary>
		public event Action<string, SortType> OnRequestList;

		/// <summary>
		/// Notifies listeners of a notification request.
		/// </summary>
		public event Action<NotificationType, NotificationConfiguration> OnNotificiationRequest;

		/// <summary>
		/// Init instance
		/// </summary>
		internal override void Init ()
		{
			// Reset clears any item objects still in the scene from an earlier session.
			base.Init ();

			Reset ();
		}

		/// <summary>
		/// Clean up instance
		/// </summary>
		internal override void CleanUp ()
		{
			base.CleanUp ();

			// null check
			if (_itemBehaviours != null) 
			{
				// go through all the itembehavour would be to release onitembuy subscriptions
				foreach (IItemBehaviour itemBehaviour in _itemBehaviours) 
				{
					// remove onbuy from subscription to prepare for safe delete
					itemBehaviour.OnBuyItem -= OnBuy;
				}
			}
		}

		/// <summary>
		/// Reset this instance.
		/// </summary>
		internal void Reset ()
		{
			// reset current viewable list
			_currentViewableList = "UnKnown";

			// destroy all itembehaviours to clean up gaming object
			ClearItemListInScene ();
		}

		/// <summary>
		/// Show this instance.
		/// </summary>
		internal void Show ()
		{
			// enable the canvas handler
			_canvasHandler.Enable ();

			// get the first catagory button
			// and choose the first tab to show when the boutique show up
			_currentViewableList = _miniGameNames[0];

			// clear the items on screen
			ClearItemListInScene ();

			// request the item according with the current viewable list
			RequestList (_currentViewableList, SortType.ByLevel);
		}

		/// <summary>
		/// Hide this instance.
		/// </summary>
		internal void Hide ()
		{
			// disable the canbas handler to hide the store
			_canvasHandler.Disable ();
		}

		/// <summary>
		/// Instantiate this instance.
		/// </summary>
		internal void Instantiate ()
		{
			// not implemented
		}

		/// <summary>
		/// Sets the item repository.
		/// </summary>
		/// <param name="itemRepository">Item repository.</param>
		internal void SetItemRepository (IItemRepository itemRepository)
		{
			// set itemrepository
			_itemRepository = itemRepository;
		}

		/// <summary>
		/// Sets the experience into the itemstore view.
		/// </summary>
		/// <param name="experience">Experience.</param>
		internal void SetExperience(IExperience experience)
		{
			// set experience
			_experience = experience;
		}

		/// <summary>
		/// Sets the currency into the itemstore view.
		/// </summary>
		/// <param name="currency">Currency.</param>
		internal void SetCurrency(ICurrency currency)
		{
			// set currency
			_currency = currency;
		}

		/// <summary>
		/// Sets the name of the mini game.
		/// </summary>
		/// <param name="names">Names.</param>
		internal void SetMiniGameNames(string[] names)
		{
			// set local minigameloop name and setup buttons
			_miniGameNames = names;
			// set catagory buttons accroding to the number of mini games
			SetCategoryButtons ();
		}

		/// <summary>
		/// Raises the finished loading event.
		/// </summary>
		internal void DoneLoading()
		{
			// set loading to false
			SetLoading(false);
		}

		/// <summary>
		/// Sets the list.
		/// </summary>
		/// <param name="newList">New list.</param>
		internal void SetList(List<Item> newList)
		{
			// check if the list supplied is null or not and throw an exception if it is
			if(newList == null)
			{ 
				// A null list is rejected here; an empty list is allowed and just builds no items.
				throw new System.ArgumentNullException("newList");
			}

			// set the list into the local field
			_currentList = newList;

			// setup item behaviours according with the count of the items returned
			// and display the content to the store
			SetupItemBehaviours();
		}		

		/// <summary>
		/// Reports back.
		/// </summary>
		/// <param name="isBought">If set to <c>true</c> is bought.</param>
		internal void ReportBack(bool isBought)
		{
			// A false result leaves the current selection in place, so a later true result would
			// still charge for the last item prompted.
			if(isBought)
			{
				// if the item has been bought subtract the amount from the player's current pocket
				_currency.SubtractAmount(_currentSelectedItem.Cost);

				// the the isBought value to true
				StoreHandler.Save(_currentSelectedItem, true);

				// set the item for being bought
				_currentSelectedItemBehaviour.SetBoughtState(true);

				// clear local field
				_currentSelectedItemBehaviour = null;
				// Clearing the selection means a repeated true report fails on a null reference
				// instead of charging twice.
				_currentSelectedItem = null;
			}
		}


		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Throws if the item's atlas or sprite cannot be found, which stops the rest of
		/// SetupItemBehaviours.
		/// </summary>
		private Sprite GetSprite(Item item)
		{
			// get atlas name
			string atlasName = item.AtlasName;

			// get sprite name
			string spriteName = item.SpriteName;

			// load image
			Sprite image = LoadImage(atlasName, spriteName);

			// return image
			return image;

		}

		/// <summary>
		/// Loads the image.
		/// </summary>
		/// <returns>The image.</returns>
		private Sprite LoadImage(string atlasName, string spriteName)
		{
			// load spriteinstance
			IAtlasInfo atlas = GetAtlas(atlasName);

			// check if spInstance is null and throw an exception if it is
			if (atlas == null) 
			{
				throw new System.NullReferenceException ("spInstance");
			}

			// get sprite info according to the unique id
			ISpriteInfo image = GetImage(atlas, spriteName);

			// check if sprite info is null and throw an exception if it is
			if (image == null) 
			{
				throw new System.NullReferenceException ("spriteinfo");
			}

			// set image to sprite renderer
			return image.TargetSprite;

		}

		/// <summary>
		/// Gets the atlas.
		/// </summary>
		/// <returns>The atlas.</returns>
		/// <param name="atlasName">Atlas name.</param>
		private IAtlasInfo GetAtlas(string atlasName)
		{
			// check if atlas is null and throws an exception
			if (atlasName == null) 
			{
				throw new System.ArgumentNullException ("atlasname");
			}

			// check if the atlasRepository has been instantiated and throws an exception if it is not
			if (_spritePackerAtlasRepository == null) 
			{
				throw new System.NullReferenceException ("spritePackerAtlasRepository");
			}

			// get atlas through atlasRepository
			IAtlasInfo atlasInfo = _spritePackerAtlasRepository.Get (atlasName); 

			// check if the atlas is null and throws an exception
			if (atlasInfo == null) 
			{
				throw new System.NullReferenceException ("Could not find the atlasInfo with the name : " + atlasName);
			}

			// return atlasInfo
			return atlasInfo;
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <returns>The image.</returns>
		/// <param name="atlasInfo">Atlas info.</param>
		/// <param name="spriteName">Sprite name.</param>
		private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName)
		{	
			// check if spInstance is null and throws an exception
			if (atlasInfo == null) 
			{
				throw new System.ArgumentNullException ("spInstance");
			}

			// check if the atlas name is null
			if (spriteName == null) 
			{
				throw new System.ArgumentNullException ("spriteName");
			}

			// A new context and repository are built on every lookup, so each item pays this cost
			// again; the fields hold only the latest one.
			_imageContext = new SpriteInfoContext (_spriteInfoFactory, atlasInfo.SpriteInfos);

			// instantiate repository
			_spriteInfoRepository = new SpriteInfoRepository (_imageContext);

			// get sprite info
			ISpriteInfo spriteInfo = _spriteInfoRepository.Get (spriteName);

			// check if spriteinfo is null and throws an exception
			if (spriteInfo == null) 
			{
				throw new System.NullReferenceException ("Could not find the spriteInfo with the name : " + spriteName);
			}

			// return sprite info
			return spriteInfo;
		}

		/// <summary>
		/// Setups the item behaviours.
		/// </summary>
		private void SetupItemBehaviours()
		{
			// check if the list is null and return if it is
			if(_currentList == null)
			{ 
				// Quietly returns when no list has arrived yet, so callers see no error.
				return;
			}

			// instantiate a new item behaviour list
			_itemBehaviours = new List<IItemBehaviour>();

			// iterate through all the items in the list
			foreach(Item item in _currentList)
			{
				// instantiate the item prefab
				GameObject itemInstance = Instantiate(_itemPrefab);

				// retrieve the itembehaviour component from the prefab
				IItemBehaviour itemBehaviour = itemInstance.GetComponent<IItemBehaviour>();

				// null check
				if(itemBehaviour != null)
				{ 
					// get sprite from the non monobehaviour item script
					Sprite sprite = GetSprite(item);

					// sets various information into the monobehaviour components
					itemBehaviour.SetItemImage(sprite);

					// subscribe for the buy event
					itemBehaviour.OnBuyItem += OnBuy;

					// set item name
					itemBehaviour.SetItemName(item.DisplayName);

					// set item information
					SetItem(itemBehaviour, item);

					// set item id to itemBehaviour
					itemBehaviour.SetItemID(item.UniqueID);

					// Check if item is bought and lock it if it is
					bool bought = StoreHandler.Load(item);

					// defaul unlocked state of the item to false
					bool isUnlocked = false;

					// set item bought state
					itemBehaviour.SetBoughtState(bought);

					// if the item isn't bought yet check if the player has the correct level to purchase them
					if(!bought)
					{
						// check if the itemm is unlocked by passing the item's restriction level and the player's current level
						isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);

						// set item unlocked state
						itemBehaviour.SetUnlockedState(isUnlocked);
					}


					// add to item behaviours list
					_itemBehaviours.Add(itemBehaviour);
				}

				// null check
				if(_listParent != null)
				{ 
					// set item instance parent
					itemInstance.transform.SetParent(_listParent, false);
				}
			}
		}

		/// <summary>
		/// Raises the buy event.
		/// </summary>
		/// <param name="itemName">Item name.</param>
		private void OnBuy(string itemName)
		{
			// retrieve the item from the item repository
			Item item = _itemRepository.Get (itemName);

			// initialize an itembought bool to false
			bool isItemBought = false;

			// iterate to find the item behaviour pertaining to the same name as the item to be purchased
			foreach(IItemBehaviour itemBehaviour in _itemBehaviours)
			{
				// checks if the names are the same
				if(itemBehaviour.GetItemID().Equals(itemName))
				{
					// if the naems are the same, checks if the item is bought
					if(itemBehaviour.IsBought)
					{ 
						// sets the bool to true if the item is found to be already bought
						// user shouldn't get anything happened
						isItemBought = true;
					}

					// sets the currently selected item
					_currentSelectedItemBehaviour = itemBehaviour;
				}
			}

			// return if the item is bought, user doesn't get anything happened
			if(isItemBought)
			{ 
				// Already bought items return here, so they never get a level check or a purchase
				// prompt.
				return; 
			}

			// checks if the player has the correct level to purchase the item
			bool isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);

			// if the item is unlocked
			if(isUnlocked)
			{ 
				// Get amount of currency in pocket
				int currencyAmount = _currency.Amount;
				// Get cost of the item
				int itemCost = item.Cost;
				// Do debug logging
				Debug.Log ("Current Money : " + currencyAmount);
				// Prompt for purchase only when coins cover the cost; with 50 coins, an item
				// costing 50 is affordable and one costing 51 is not.
				Debug.Log ("Item Cost : " + itemCost);

				// checks if the player's current pocket if greater or equal to the item's cost
				if(currencyAmount >= itemCost)
				{ 
					// set the currently selected item
					_currentSelectedItem = item;

					// retrieve the notification configuration
					NotificationConfiguration buyConfigurationNotification = StoreHandler.ReturnConfigurationBuyItem( item.DisplayName, item.Cost, _currency.Name);

					// do notification request
					NotificationRequest(NotificationType.BuyItem, buyConfigurationNotification);
				}

				// if the player's pocket does not hold enough money
				if(currencyAmount < itemCost)
				{ 
					// retrieve the notification configuration
					NotificationConfiguration noMoneyConfigurationNotification = StoreHandler.ReturnConfigurationNoMoney();

					// do notification request
					NotificationRequest(NotificationType.NoMoney, noMoneyConfigurationNotification);

				} 
			}

			// if the item is not unlocked
			if(!isUnlocked)
			{
				// retrieve the notification configuration
				NotificationConfiguration restrictionLevelConfigurationNotification = StoreHandler.ReturnConfigurationNotPassedRestrictionLevel(item.RestrictionLevel); 

				// do notification request
				NotificationRequest(NotificationType.NotPassedRestrictionLevel, restrictionLevelConfigurationNotification);

			} 

		}

		/// <summary>
		/// Notification request.
		/// </summary>
		private void NotificationRequest(NotificationType type, NotificationConfiguration configuration)
		{
			// checks if there is anyone subscribed for notification request
			// if so invoke event
			if(OnNotificiationRequest != null)
			{ 
				// invoke notification request event
				OnNotificiationRequest(type, configuration);
			}
		}


		/// <summary>
		/// Sets the category buttons.
		/// </summary>
		private void SetCategoryButtons()
		{
			// intialize categories
			for (int i = 0; i < _miniGameNames.Length; i++) 
			{
				// Throws IndexOutOfRange when there are more mini-game names than serialized
				// buttons.
				IItemCategory category = _button[i].GetComponent<IItemCategory> ();
				category.SetCategoryName (_miniGameNames [i]);
				// Calling this again adds a second subscription on each button, so one click would
				// raise two events.
				category.OnButtonClicked += OnButtonClicked;
			}

		}

		/// <summary>
		/// Raises the button clicked event.
		/// </summary>
		/// <param name="name">Name.</param>
		private void OnButtonClicked(string name)
		{
			// checks if the catagory button pressed is not the current viewable list to avoid unnecessary duplicate request
			if(!_currentViewableList.Equals(name))
			{ 
				// The selected tab changes before any items come back; the new list arrives later
				// through SetList.
				_currentViewableList = name;

				// if the request has been cleared, clears all item
				// removes all items with the item prefab on the screen to clean
				ClearItemListInScene(); 

				// request the item according with the current viewable list
				RequestList(name, SortType.ByLevel);

			}

		}

		/// <summary>
		/// Clears the item list in scene.
		/// </summary>
		private void ClearItemListInScene ()
		{
			// if the itemListParents isn't null
			// retrieve all children components in it
			if(_listParent != null)
			{ 
				// store all children in a array
				Transform[] content = _listParent.GetComponentsInChildren<Transform> (); 

				// destroy each game object in the loop
				foreach (Transform child in content) 
				{ 
					// if the transform isn't the item's parent, destroy it
					if (child != _listParent) {
						// Destroy is deferred to the end of the frame, so the old children are
						// still present during the current frame.
						Destroy (child.gameObject);
					}

				}

			}

		}

		/// <summary>
		/// Sets the loading.
		/// </summary>
		/// <param name="isLoading">If set to <c>true</c> is loading.</param>
		private void SetLoading(bool isLoading)
		{
			// loadingoverlay show up
			_isLoading = isLoading;

			// check the loadingoverlay isn't null
			if(_loadingOverlay != null)
			{ 
				// set active loading overlay
				_loadingOverlay.SetActive(_isLoading);
			}

		}


		/// <summary>
		/// Requests the list.
		/// </summary>
		/// <param name="miniGameID">Mini game I.</param>
		/// <param name="sortType">Sort type.</param>
		private void RequestList(string miniGameID, SortType sortType)
		{
			// set loading to true
			SetLoading(true);

			// invokes OnRequestList if there is any subscriber regards to the event
			if(OnRequestList != null)
			{ 
				// The loading overlay stays on until DoneLoading is called, even when nobody is
				// subscribed.
				OnRequestList(miniGameID, sortType); 
			}

		}

		/// <summary>
		/// Sets the item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="itemBehaviour">Item behaviour.</param>
		/// <param name="item">Item.</param>
		private void SetItem(IItemBehaviour itemBehaviour, Item item)
		{
			// checks if the itemBehaviour and item object are null
			if(itemBehaviour == null)
			{ 
				// SetupItemBehaviours already checks the behaviour before calling, so this guard
				// fires only for other callers.
				throw new System.NullReferenceException("itemBehaviour"); 
			}

			if(item == null)
			{ 
				throw new System.NullReferenceException("item"); 
			}


			// Set various informationinto ther itembehaviour component
			// All setting are done with the Item object as parameter retrieved from the csv file
			// cost
			itemBehaviour.SetCost(item.Cost);
			// restriction level
			itemBehaviour.SetRestrictionLevel(item.RestrictionLevel);

			// name and type of this item
			// "usage" is legacy naming from cutemonster game
			itemBehaviour.SetUsageName(true);


			// Check if item is bought and lock it if it is
			bool isBought = StoreHandler.Load(item);
			// SetupItemBehaviours sets the same bought and unlocked state again just after this
			// method returns.
			itemBehaviour.SetBoughtState(isBought);

			// if the item isn't bought yet check if the player has the correct level to purchase them
			if(!isBought)
			{ 
				// checks if the item is unlocked by passing the item's restriction levlel 
				//and the player's current level
				bool isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);

				// sets the item unlocked state to true or false accordingly
				itemBehaviour.SetUnlockedState(isUnlocked);
			}

		}

		#endregion

	}
}
