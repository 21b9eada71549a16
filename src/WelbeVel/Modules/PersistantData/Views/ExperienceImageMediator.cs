/*
 * Drives the experience bar from an injected experience model. On every XP change or level-up it
 * recomputes the span of the current level. It then rebases the current XP onto that span and
 * pushes min 0, the span length, the relative XP and the level number into the view. Both events
 * are unsubscribed on removal.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
	public class ExperienceImageMediator : Mediator
	{
		[Inject]
		public IExperience 				_experience { get; set;}
		
		ExperienceImageView 			_view;

		int 							_min;
		int 							_max;
		int 							_curExp;

		public ExperienceImageMediator ()
		{
		}

		public override void PreRegister ()
		{
			SetView (GetComponent<ExperienceImageView>());
		}

		public override void OnRegister ()
		{
			_experience.OnLevelUp += onLevelUp;
			_experience.OnXpChanged += onExperienceChanged;
			onExperienceChanged(_experience.EXP);
		}

		public override void OnRemove ()
		{
			_experience.OnLevelUp -= onLevelUp;
			_experience.OnXpChanged -= onExperienceChanged;
		}
		
		void SetView (ExperienceImageView view)
		{
			_view = view;
		}

		/// <summary>
		/// Example: if the last level needed 100 XP and the next needs 250, the bar runs 0 to 150.
		/// An XP of 175 is shown as 75, half full.
		/// </summary>
		void onExperienceChanged (int exp)
		{
			int minXP = _experience.GetXPForLastLevel ();
			int maxXP = _experience.GetXPForNextLevel ();
			int length = maxXP - minXP;
			_min = 0;
			_max = length;
			_curExp = exp - minXP;

			_view.SetMinValue (_min);
			_view.SetMaxValue (_max);
			_view.onExperienceChanged(_curExp);
			_view.SetLevelText (_experience.Level.ToString());
		}

		void onLevelUp ()
		{
			// After a level-up the level bounds change, so the whole bar is recomputed from the
			// model's current XP.
			onExperienceChanged(_experience.EXP);
		}
	}
}
