/*
 * Shows and edits one mixer volume in mixer units, between _volumeMin and _volumeMax. Up and down
 * buttons raise a fixed step, the slider raises its raw value, and the mute toggle raises the
 * inverted toggle state. The mediator reacts to these events. VolumeChanged writes a volume to the
 * exposed mixer parameter and the slider. It also writes the 0–1 normalised value to the text and
 * the fill image. Init must run before VolumeChanged, since it sets the range used to normalise
 * and wires all listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Audio.Views
{
	public class BaseAudioSettingsView : View
	{
		public event Action<float>	OnVolumeUp;
		public event Action<float>	OnVolumeDown;
		public event Action<float>	OnVolumeChanged;
		public event Action<bool>	OnMute;

		[Header("ExposedParameter")]
		[SerializeField]
		AudioMixer		_audioMixer;
		
		[SerializeField, Header ("Volume Up Button")]
		Button			_volumeUpButton;
		[SerializeField, Header ("ExposedParameter")]
		Button			_volumeDownButton;
		[Header ("Volume Slider")]
		[SerializeField]
		Slider			_volumeSlider;

		[SerializeField, Header ("Volume Slider")]
		Image			_volumeImage;
		[SerializeField, Header ("Volume Text")]
		Text			_volumeText;
		[SerializeField, Header ("Volume In Percentage")]
		bool			_volumeTextInPercentage;
		[SerializeField, Header ("Mute Toggle")]
		Toggle			_muteButton;

		[Header("Volume Max Value - AudioMixer")]
		[SerializeField]
		float			_volumeMax;

		/// <summary>
		/// _oldRange is the mixer span and _newRange the 0–1 span the volume is mapped onto.
		/// </summary>
		float			_oldRange;
		float			_newRange;

		[Header("ExposedParameter")]
		[SerializeField]
		string			_exposedParameter = string.Empty;

		[SerializeField, Header ("Volume Adjust Steps, For use with Up/Down Buttons")]
		float			_VolumeAdjustSteps = 10;

		[Header("Volume Min Value - AudioMixer")]
		[SerializeField]
		float			_volumeMin = -80;

		internal void Init ()
		{
			// Normalising divides by _oldRange, so this must be computed before any VolumeChanged
			// call.
			_oldRange = _volumeMax - _volumeMin;
			_newRange = 1;
			
			if (_volumeUpButton != null) {
				_volumeUpButton.onClick.AddListener(onVolumeUp);
			}
			
			if (_volumeDownButton != null) {
				_volumeDownButton.onClick.AddListener(onVolumeDown);
			}
			
			if (_volumeSlider != null) {
				_volumeSlider.onValueChanged.AddListener(onVolumeChanged);
				// The slider works directly in mixer units, so its value matches what is sent to
				// the mixer.
				_volumeSlider.maxValue = _volumeMax;
				_volumeSlider.minValue = _volumeMin;
			}
			
			if (_volumeImage != null) {
				_volumeImage.fillAmount = .1f;
				_volumeImage.fillMethod = Image.FillMethod.Horizontal;
			}
			
			if (_muteButton != null) {
				_muteButton.onValueChanged.AddListener(onMute);
			}
		}

		internal void CleanUp ()
		{
			if (_volumeUpButton != null) {
				_volumeUpButton.onClick.RemoveListener(onVolumeUp);
			}
			
			if (_volumeDownButton != null) {
				_volumeDownButton.onClick.RemoveListener(onVolumeDown);
			}
			
			if (_volumeSlider != null) {
				_volumeSlider.onValueChanged.RemoveListener(onVolumeChanged);
			}
			
			if (_muteButton != null) {
				_muteButton.onValueChanged.RemoveListener(onMute);
			}
		}
		
		internal void VolumeChanged (float volume)
		{
			if (_audioMixer != null) {
				_audioMixer.SetFloat (_exposedParameter, volume);	
			}

			if (_volumeSlider != null) {
				// Assigning a different slider value can raise onValueChanged. That comes back
				// through onVolumeChanged, which sets the same value again and does not fire a
				// second time.
				_volumeSlider.value = ReturnVolumeState (volume);
			}
			if (_volumeText != null) {
				// Percentage mode multiplies the 0–1 value by 100, so 0.5 is shown as 50.
				if (_volumeTextInPercentage) {	
					_volumeText.text = (ReturnVolumeBetweenZeroAndOne (volume) * 100).ToString ();
				}
				if (!_volumeTextInPercentage) {
					_volumeText.text = ReturnVolumeBetweenZeroAndOne (volume).ToString ();
				}
			}

			if (_volumeImage != null) {
				_volumeImage.fillAmount = ReturnVolumeBetweenZeroAndOne (volume);
			}
		}
		
		internal void MuteChanged (bool mute)
		{
		}

		internal float GetVolumeMinValue ()
		{
			return _volumeMin;
		}

		internal float GetVolumeMaxValue ()
		{
			return _volumeMax;
		}

		void onVolumeUp ()
		{	
			if (OnVolumeUp != null) {
				OnVolumeUp (_VolumeAdjustSteps);
			}
		}
		
		void onVolumeDown ()
		{	
			if (OnVolumeDown != null) {
				OnVolumeDown (_VolumeAdjustSteps);
			}
		}
		
		/// <summary>
		/// The value passed on is inverted, so the event reports true when the toggle is off; the
		/// slider is locked while muted.
		/// </summary>
		void onMute (bool mute)
		{
			if (OnMute != null) {
				OnMute (!mute);
			}
			_volumeSlider.interactable = mute;
			MuteChanged (!mute);
		}

		/// <summary>
		/// A slider move is both reported to the mediator and applied locally to the mixer, text
		/// and image.
		/// </summary>
		void onVolumeChanged (float volume)
		{	
			if (OnVolumeChanged != null) {
				OnVolumeChanged (volume);
			}
			VolumeChanged (volume);
		}

		float ReturnMuteState (bool mute)
		{
			return !mute? _volumeMin : _volumeMax;
		}

		float ReturnVolumeState (float value)
		{
			// Keeps the slider value inside the mixer range, so -95 with a minimum of -80 becomes
			// -80.
			return Mathf.Clamp(value, _volumeMin, _volumeMax);
		}

		/// <summary>
		/// Maps a mixer value linearly onto 0–1. With min -80 and max 0 the range is 80, so -40
		/// gives 40/80 = 0.5. It is not clamped, so -90 gives -0.125.
		/// </summary>
		float ReturnVolumeBetweenZeroAndOne (float value)
		{
			return ((value - _volumeMin) * _newRange) / (_oldRange);
		}
	}
}
