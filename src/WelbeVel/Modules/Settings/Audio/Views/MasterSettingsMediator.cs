/*
 * Connects the master volume view to the model injected under AUDIO_MASTER and loads it into the
 * view on Start.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Audio.Views
{
	public class MasterSettingsMediator : BaseAudioSettingsMediator
	{
		[Inject]
		public MasterSettingsView View {get;set;}

		[Inject(SettingTypes.AUDIO_MASTER)]
		public IAudioModel Model {get;set;}

		public override void OnRegister ()
		{
			base.OnRegister();
			
			SetAudioModel (Model);
		}

		void Start ()
		{
			Load ();
		}

		protected override void Save (float volume)
		{
			// Uses the same key StartSettingsCommand reads back at startup.
			PlayerPrefs.SetFloat (SettingTypes.AUDIO_MASTER.ToString(), volume);
		}
	}
}
