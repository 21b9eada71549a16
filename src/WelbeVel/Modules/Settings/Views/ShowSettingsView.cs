/*
 * Forwards clicks of its serialized button as OnClick; clicks pass on only between Init and
 * CleanUp, and a click with no subscriber is dropped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Views
{
	/// <summary>
	/// Raises OnClick when the show button is pressed.
	/// </summary>
	public class ShowSettingsView : View
	{
		public event Action OnClick;

		[Header("Show Settings Button")]
		[SerializeField]
		Button _button;

		internal void Init ()
		{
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
