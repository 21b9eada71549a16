/*
 * Exposes the hide button's clicks as a plain OnClick event while between Init and CleanUp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Views
{
	public class HideSettingsView : View
	{
		public event Action OnClick;

		[Header("Hide Settings Button")]
		[SerializeField]
		Button _button;

		internal void Init ()
		{
			// _button is used without a null check, so it must be assigned.
			_button.onClick.AddListener (onClick);
		}
		
		internal void CleanUp ()
		{
			_button.onClick.RemoveListener (onClick);
		}
		
		void onClick ()
		{
			if (OnClick != null) {
				OnClick ();
			}
		}
	}
}
