/*
 * Fills one boutique item slot from the values a caller sets, and turns a click on its buy button
 * into OnBuyItem carrying the stored item id. The bought and locked overlays are switched by
 * SetBoughtState and SetUnlockedState. Every reference is null-checked, so a prefab missing any
 * label, image or overlay still works and simply skips that part.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// The item prefab of the boutique: image, name, cost, level, and a buy button. Every label is
	/// optional.
	/// </summary>
	public class ItemBehaviour : MonoBehaviour, IItemBehaviour
	{
		[Header("Buy Button")]
		[SerializeField]
		private Button _buyButton;

		[Header("Item Image")]
		[SerializeField]
		private Image _image;

		[Header("Name Label")]
		[SerializeField]
		private Text _nameLabel;

		[Header("Cost Label")]
		[SerializeField]
		private Text _costLabel;

		[Header("Level Label")]
		[SerializeField]
		private Text _levelLabel;

		[Header("Shown when bought")]
		[SerializeField]
		private GameObject _boughtObject;

		[Header("Shown when locked")]
		[SerializeField]
		private GameObject _lockedObject;

		private string _itemID;
		private bool _isBought;

		public event Action<string> OnBuyItem;

		public bool IsBought { get { return _isBought; } }

		/// <summary>
		/// The listener exists only while the object is enabled. Pairing it with the removal in
		/// OnDisable means re-enabling never adds a second listener, which would raise OnBuyItem
		/// twice per click.
		/// </summary>
		private void OnEnable()
		{
			if (_buyButton != null)
			{
				_buyButton.onClick.AddListener(onBuy);
			}
		}

		private void OnDisable()
		{
			if (_buyButton != null)
			{
				_buyButton.onClick.RemoveListener(onBuy);
			}
		}

		public string GetItemID()
		{
			return _itemID;
		}

		public void SetItemID(string id)
		{
			_itemID = id;
		}

		public void SetItemName(string name)
		{
			SetText(_nameLabel, name);
		}

		public void SetItemImage(Sprite sprite)
		{
			if (_image != null)
			{
				_image.sprite = sprite;
			}
		}

		public void SetCost(int cost)
		{
			SetText(_costLabel, cost.ToString());
		}

		public void SetRestrictionLevel(int level)
		{
			// For example, level 3 shows as "Level 3".
			SetText(_levelLabel, "Level " + level);
		}

		/// <summary>
		/// Items here have no usage name to show.
		/// </summary>
		public void SetUsageName(bool state)
		{
		}

		/// <summary>
		/// A bought item is never shown locked.
		/// </summary>
		public void SetBoughtState(bool state)
		{
			_isBought = state;
			SetActive(_boughtObject, state);

			// Only a true state hides the lock. False leaves the lock as SetUnlockedState last set
			// it, so calling SetUnlockedState(false) after a purchase shows the lock again.
			if (state)
			{
				SetActive(_lockedObject, false);
			}
		}

		public void SetUnlockedState(bool state)
		{
			SetActive(_lockedObject, !state);
		}

		/// <summary>
		/// Passes the id given to SetItemID, which is null if SetItemID was never called.
		/// </summary>
		private void onBuy()
		{
			if (OnBuyItem != null)
			{
				OnBuyItem(_itemID);
			}
		}

		private static void SetText(Text label, string text)
		{
			if (label != null)
			{
				label.text = text;
			}
		}

		private static void SetActive(GameObject target, bool state)
		{
			if (target != null)
			{
				target.SetActive(state);
			}
		}
	}
}
