/*
 * Shows a category name on a button and raises OnButtonClicked with that name on each click,
 * listening to the button only while enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// A category button of the boutique; its label shows the category name.
	/// </summary>
	public class ItemCategory : MonoBehaviour, IItemCategory
	{
		[Header("Category Button")]
		[SerializeField]
		private Button _button;

		[Header("Category Label")]
		[SerializeField]
		private Text _label;

		private string _categoryName = string.Empty;

		public event Action<string> OnButtonClicked;

		private void OnEnable()
		{
			if (_button != null)
			{
				_button.onClick.AddListener(onClick);
			}
		}

		private void OnDisable()
		{
			if (_button != null)
			{
				_button.onClick.RemoveListener(onClick);
			}
		}

		/// <summary>
		/// Clicks report this stored copy, not the label text, so the name still reaches listeners
		/// when no label is assigned.
		/// </summary>
		public void SetCategoryName(string name)
		{
			_categoryName = name;

			if (_label != null)
			{
				_label.text = name;
			}
		}

		private void onClick()
		{
			if (OnButtonClicked != null)
			{
				OnButtonClicked(_categoryName);
			}
		}
	}
}
