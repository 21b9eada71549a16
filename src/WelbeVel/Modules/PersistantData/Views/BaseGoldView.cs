/*
 * Shows a gold amount as text and as a fill bar, and re-raises store button clicks as a plain
 * event. Min and max are only stored by their setters. Each new amount rebuilds a Progress from
 * the current min, max and amount and writes its ProgressValue to the bar's fillAmount. Init and
 * CleanUp add and remove the button listener, and every UI reference is optional.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
	public class BaseGoldView : View
	{
		public event Action OnClickStoreButton;

		[SerializeField, Header ("Store Button")] 
		Button 					_storeButton;

		[SerializeField, Header ("Gold Text")] 
		Text 					_goldText;

		[Header ("Gold Bar")] 
		[SerializeField]
		Image 					_goldBar;

		int 					_gold;
		int 					_minGold;
		int 					_maxGold = 1;

		Progress 				_progress;

		internal virtual void Init ()
		{
			if (_storeButton != null) {
				_storeButton.onClick.AddListener (onClickStoreButton);
			}
		}

		internal virtual void CleanUp ()
		{
			if (_storeButton != null) {
				_storeButton.onClick.RemoveListener (onClickStoreButton);
			}
		}

		internal virtual void onGoldChanged (int gold)
		{
			_gold = gold;
			// A fresh Progress is built on every change, so changing min or max only shows up on
			// the bar at the next amount.
			_progress = new Progress (_minGold, _maxGold, _gold);

			SetGoldText (_gold.ToString ());
			SetGoldBarValue (_progress.ProgressValue);
		}

		internal void SetMinValue (int min)
		{
			_minGold = min;
		}

		internal void SetMaxValue (int max)
		{
			_maxGold = max;
		}

		/// <summary>
		/// Forwards the Unity button click to any subscribers of OnClickStoreButton. Nothing is
		/// raised if there are none.
		/// </summary>
		void onClickStoreButton ()
		{
			if (OnClickStoreButton != null) {
				OnClickStoreButton ();
			}
		}

		void SetGoldText (string text)
		{
			if (_goldText != null) {
				_goldText.text = text;
			}
		}

		void SetGoldBarValue (float value)
		{
			if (_goldBar != null) {
				_goldBar.fillAmount = value;
			}
		}
	}
}
