/*
 * Builds the settings StrangeIoC context. It creates one AudioModel for each of master, music and
 * sound, and binds each under its SettingTypes name, so mediators and commands get a shared
 * instance by injecting that name. It also shares the show and hide signals across contexts.
 * Startup is mapped to run StartSettingsCommand once, and each settings view is paired with its
 * mediator.
 */
using UnityEngine;
using strange.extensions.context.api;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Settings.Controllers;
using WelbeVel.Modules.Settings.Views;
using WelbeVel.Modules.Settings.Audio.Views;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Config
{
	public class SettingsContext : SignalContext
	{
		IAudioModel _masterModel;
		IAudioModel _musicModel;
		IAudioModel _soundModel;

		public SettingsContext (MonoBehaviour view) : base (view)
		{
		}

		public SettingsContext (MonoBehaviour view, ContextStartupFlags flags) : base (view, flags)
		{
		}

		protected override void mapBindings ()
		{
			// The models must exist before the bindings below, because ToValue captures the
			// instance at this point.
			Instantiate ();

			//Signals
			injectionBinder.Bind<ShowSettingsSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<HideSettingsSignal>().ToSingleton().CrossContext();

			//Models
			injectionBinder.Bind<IAudioModel>().ToValue(_masterModel).ToName(SettingTypes.AUDIO_MASTER).ToSingleton();
			injectionBinder.Bind<IAudioModel>().ToValue(_musicModel).ToName(SettingTypes.AUDIO_MUSIC).ToSingleton();
			injectionBinder.Bind<IAudioModel>().ToValue(_soundModel).ToName(SettingTypes.AUDIO_SOUND).ToSingleton();

			// Once() removes this binding after its first dispatch, so saved volumes are loaded a
			// single time.
			commandBinder.Bind<StartSignal>().To<StartSettingsCommand>().Once();

			mediationBinder.Bind<MasterSettingsView>().To<MasterSettingsMediator>();
			mediationBinder.Bind<MusicSettingsView>().To<MusicSettingsMediator>();
			mediationBinder.Bind<SoundSettingsView>().To<SoundSettingsMediator>();
			mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
			mediationBinder.Bind<HideSettingsView>().To<HideSettingsMediator>();
		}

		void Instantiate ()
		{
			_masterModel = new AudioModel();
			_musicModel = new AudioModel();
			_soundModel = new AudioModel();
		}
	}
}
