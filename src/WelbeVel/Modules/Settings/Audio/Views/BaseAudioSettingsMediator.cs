/*
 * Links an audio settings view to an audio model. Up and down steps change the model, which clamps
 * them; the clamped volume goes back to the view and is saved. Slider changes set the model
 * directly and are saved. Mute changes only the model. Subclasses supply the model through
 * SetAudioModel and decide where Save writes.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Audio.Views
{
	public class BaseAudioSettingsMediator : Mediator
	{
		BaseAudioSettingsView _view;

		IAudioModel 					_model;

		public override void OnRegister ()
		{
			_view = GetComponent<BaseAudioSettingsView>();
			_view.OnVolumeUp += onVolumeUp;
			_view.OnVolumeDown += onVolumeDown;
			_view.OnMute += onMute;
			_view.OnVolumeChanged += onVolumeChanged;
		}

		public override void OnRemove ()
		{
			_view.OnVolumeUp -= onVolumeUp;
			_view.OnVolumeDown -= onVolumeDown;
			_view.OnMute -= onMute;
			_view.OnVolumeChanged -= onVolumeChanged;
			_view.CleanUp ();
		}

		void onVolumeUp (float steps)
		{	
			_model.AddVolume(steps);
			_view.VolumeChanged (_model.Volume);
			Save(_model.Volume);
		}

		void onVolumeDown (float steps)
		{	
			_model.SubstractVolume(steps);
			_view.VolumeChanged (_model.Volume);
			Save(_model.Volume);
		}

		/// <summary>
		/// The view already applied the slider value itself, so only the model and the save are
		/// updated here.
		/// </summary>
		void onVolumeChanged (float volume)
		{	
			_model.SetVolume(volume);
			Save (volume);
		}

		void onMute (bool mute)
		{
			_model.SetMute (mute);
		}

		protected void Load ()
		{	
			_view.VolumeChanged (_model.Volume);
			_view.MuteChanged (_model.Mute);
		}

		protected virtual void Save (float volume)
		{
		}

		/// <summary>
		/// Needs _view, which OnRegister fetches, because it reads the view's volume bounds into
		/// the model and then starts the view.
		/// </summary>
		public void SetAudioModel (IAudioModel model)
		{
			_model = model;
			_model.SetMinMaxValues (_view.GetVolumeMinValue(), _view.GetVolumeMaxValue());

			_view.Init();
		}
	}
}
