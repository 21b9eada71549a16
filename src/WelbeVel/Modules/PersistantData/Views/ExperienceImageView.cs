/*
 * Displays an experience value as text and as a fill bar, plus a level label. Min and max are
 * stored first by their setters. onExperienceChanged then builds a Progress from them and writes
 * its ProgressValue to the bar's fillAmount. Each UI reference is optional.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
	public class ExperienceImageView : View
	{
		[SerializeField, Header ("Experience Text")] 
		Text 					_experienceText;

		[SerializeField, Header ("Level Text")] 
		Text					_levelText;

		[Header ("Experience Bar")] 
		[SerializeField]
		Image 					_experienceBar;

		int 					_experience;
		int 					_minExperience;
		int 					_maxExperience;

		Progress 				_progress;

		/// <summary>
		/// The text shows the value exactly as passed in, so with the mediator it is XP gained
		/// within the current level.
		/// </summary>
		internal void onExperienceChanged (int exp)
		{
			_experience = exp;
			_progress = new Progress (_minExperience, _maxExperience, _experience);

			SetExperienceText (_experience.ToString ());
			SetExperienceBarValue (_progress.ProgressValue);
		}

		internal void SetMinValue (int min)
		{
			_minExperience = min;
		}

		internal void SetMaxValue (int max)
		{
			_maxExperience = max;
		}

		/// <summary>
		/// Level text is set separately from the bar and is not touched by onExperienceChanged.
		/// </summary>
		internal void SetLevelText(string text){
			if (_levelText != null) {
				_levelText.text = text;
			}
		}

		void SetExperienceText (string text)
		{
			if (_experienceText != null) {
				_experienceText.text = text;
			}
		}

		void SetExperienceBarValue (float value)
		{
			if (_experienceBar != null) {
				_experienceBar.fillAmount = value;
			}
		}
	}
}
