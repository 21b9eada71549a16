/*
 * Connects the sound volume view to the model injected under AUDIO_SOUND and loads it into the
 * view on Start.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Audio.Views
{
	public class SoundSettingsMediator : BaseAudioSettingsMediator
	{
		[Inject]
		public SoundSettingsView View {get;set;}

		[Inject(SettingTypes.AUDIO_SOUND)]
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
			PlayerPrefs.SetFloat (SettingTypes.AUDIO_SOUND.ToString(), volume);
		}
	}
}
