/*
 * A store item button. The mediator supplies the name, description and price strings, and
 * UpdateView copies them onto whichever labels are assigned. A click raises OnPurchaseIAP with the
 * serialized item ID. The setters reject null. Stored values appear on screen only after
 * UpdateView.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	using Config;
	
	public class IAPItemView : BaseView 
	{
		#region Fields
		/// <summary>
		/// Any of these references may be left unassigned. Init and UpdateView skip missing ones
		/// instead of throwing.
		/// </summary>
		[Header("Button")]
		[SerializeField] private Button _button;
		[Header("Name Label")]
		[SerializeField] private Text _nameLabel;
		[Header("Description Label")]
		[SerializeField] private Text _descriptionLabel;
		[Header("Price Label")]
		[SerializeField] private Text _priceLabel;
		[Header("IAP Item ID")]
		[SerializeField] private string _id;
		
		/// <summary>
		/// These hold the values between the setters and UpdateView. Setting them alone changes
		/// nothing on screen.
		/// </summary>
		private string _name;
		private string _description;
		private string _price;
		#endregion
		
		#region Actions
		public event Action<string> OnPurchaseIAP;
		#endregion
		
		#region BaseView impl
		/// <summary>
		/// Init and CleanUp add and remove the same listener, so a re-initialised view does not
		/// stack handlers.
		/// </summary>
		internal override void Init ()
		{
			if(_button != null)
				_button.onClick.AddListener(OnClick);
		}

		internal override void CleanUp ()
		{
			if(_button != null)
				_button.onClick.RemoveListener(OnClick);
		}
		#endregion
		
		#region Methods
		internal void SetNameLabel(string name)
		{
			if(name == null)
				throw new ArgumentNullException("name");
			
			_name = name;
		}
		
		internal void SetDescriptionLabel(string description)
		{
			if(description == null)
				throw new ArgumentNullException("description");
			
			_description = description;
		}
		
		internal void SetPriceLabel(string price)
		{
			if(price == null)
				throw new ArgumentNullException("price");
			
			_price = price;
		}
		
		/// <summary>
		/// Throws when no ID was serialized. The mediator calls this before its item lookup.
		/// </summary>
		internal string GetID()
		{
			// check for null
			if(_id == null)
				throw new ArgumentNullException("id");
			
			return _id;
		}
		
		/// <summary>
		/// Writes the kept name, description and price to the labels that are assigned.
		/// </summary>
		internal void UpdateView()
		{
			if(_nameLabel != null)
				_nameLabel.text = _name;
			
			if(_descriptionLabel != null)
				_descriptionLabel.text = _description;
			
			if(_priceLabel != null)
				_priceLabel.text = _price;
		}
		#endregion
		
		#region Callback methods
		private void OnClick()
		{
			PurchaseIAP(_id);
		}
		#endregion
		
		/// <summary>
		/// With no subscriber the click is ignored. A null ID throws before any event is raised.
		/// </summary>
		private void PurchaseIAP(string id)
		{
			if(id == null)
				throw new ArgumentNullException("id");
			
			if(OnPurchaseIAP != null)
				OnPurchaseIAP(id);
		}
	}
}
