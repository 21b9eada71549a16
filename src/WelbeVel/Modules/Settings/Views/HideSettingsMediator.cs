/*
 * Turns clicks on the hide view into a dispatch of the injected HideSettingsSignal. It wires the
 * view on register and unwires it on removal.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Views
{
	public class HideSettingsMediator : Mediator
	{
		[Inject]
		public HideSettingsSignal _hideSettingsSignal{get;set;}

		HideSettingsView		_view;

		public override void PreRegister ()
		{
			// The view is fetched here so OnRegister can subscribe to it.
			SetView (GetComponent<HideSettingsView>());
		}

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

		void SetView (HideSettingsView view)
		{
			_view = view;
		}

		void onClick ()
		{
			_hideSettingsSignal.Dispatch ();
		}
	}
}
