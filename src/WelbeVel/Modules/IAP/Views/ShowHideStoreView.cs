/*
 * A button that reports its serialized ActionType through OnClick when pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	using Config;
	
	public class ShowHideStoreView : BaseView 
	{
		#region Fields
		[Header("Action")]
		[SerializeField] private ActionType _action;
		[Header("Button")]
		[SerializeField] private Button _button;
		#endregion
			
		#region BaseView Impl
		internal override void Init()
		{
			base.Init();
			
			// Unlike IAPItemView, there is no null check, so an unassigned _button throws during
			// Init.
			_button.onClick.AddListener(Click);
		}

		internal override void CleanUp ()
		{
			base.CleanUp();
			
			_button.onClick.RemoveListener(Click);
		}
		#endregion
		
		#region Actions
		public event Action<ActionType> OnClick;
		#endregion
		
		#region Methods
		private void Click()
		{
			if(OnClick != null)
				OnClick(_action);
		}
		#endregion
	}
}
