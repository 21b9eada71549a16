/*
 * At startup, reads the saved master, music and sound volumes from PlayerPrefs into the three
 * named models. The keys are the same as the mediators' Save methods use.
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Controllers
{
	public class StartSettingsCommand : Command
	{
		[Inject(SettingTypes.AUDIO_MASTER)]
		public IAudioModel MasterModel {get;set;}

		[Inject(SettingTypes.AUDIO_MUSIC)]
		public IAudioModel MusicModel {get;set;}
		
		[Inject(SettingTypes.AUDIO_SOUND)]
		public IAudioModel SoundModel {get;set;}

		public override void Execute ()
		{
			// A key with no saved value returns 0, and SetVolume stores it unclamped.
			float savedMaster = PlayerPrefs.GetFloat (SettingTypes.AUDIO_MASTER.ToString(), 0);
			float savedMusic = PlayerPrefs.GetFloat (SettingTypes.AUDIO_MUSIC.ToString(), 0);
			float savedSound = PlayerPrefs.GetFloat (SettingTypes.AUDIO_SOUND.ToString(), 0);

			MasterModel.SetVolume (savedMaster);
			MusicModel.SetVolume (savedMusic);
			SoundModel.SetVolume (savedSound);
		}
	}
}
