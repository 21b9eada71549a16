using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Views
{
	/// <summary>
	/// Dispatches the show signal when the show button is clicked.
	/// </summary>
	public class ShowSettingsMediator : Mediator
	{
		[Inject]
		public ShowSettingsView _view {get;set;}

		[Inject]
		public ShowSettingsSignal _showSettingsSignal {get;set;}

		public override void OnRegister ()
		{
			_view.OnClick += onClick;
			_view.Init ();
		}

		public override void OnRemove ()
		{
			_view.OnClick -= onClick;
			_view.CleanUp ();
		}

		void onClick ()
		{
			_showSettingsSignal.Dispatch ();
		}
	}
}
