/*
 * Ties the settings panel's visibility to the two settings signals: registering adds the view's
 * Show and Hide as listeners and then hides the panel, and removal takes both listeners off again.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Views
{
	/// <summary>
	/// Shows the settings panel on ShowSettingsSignal and hides it on HideSettingsSignal.
	/// </summary>
	public class SettingsMediator : Mediator
	{
		[Inject]
		public SettingsView _view {get;set;}

		[Inject]
		public ShowSettingsSignal _showSettingsSignal {get;set;}

		[Inject]
		public HideSettingsSignal _hideSettingsSignal {get;set;}

		public override void OnRegister ()
		{
			_showSettingsSignal.AddListener (_view.Show);
			_hideSettingsSignal.AddListener (_view.Hide);
			_view.Init ();
		}

		public override void OnRemove ()
		{
			_showSettingsSignal.RemoveListener (_view.Show);
			_hideSettingsSignal.RemoveListener (_view.Hide);
		}
	}
}
