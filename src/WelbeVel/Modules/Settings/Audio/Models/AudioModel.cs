/*
 * Holds one channel's volume and mute flag. Step changes are clamped to a min and max range that
 * must be set through SetMinMaxValues.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Audio.Models
{
	public class AudioModel : IAudioModel
	{
		float 			_volume;
		bool 			_mute;
		float 			_min;
		float 			_max;

		public float Volume {
			get {
				return _volume;
			}
		}

		public bool Mute{
			get {
				return _mute;
			}
		}

		public void SetVolume (float volume)
		{
			// Not clamped: values loaded or set here can lie outside the min/max range.
			_volume = volume;
		}

		public void SetMute (bool mute)
		{
			_mute = mute;
		}

		/// <summary>
		/// Example: with range -80 to 0 and volume -5, adding 10 gives 5, which is clamped to 0.
		/// </summary>
		public void AddVolume (float steps)
		{
			_volume += steps;
			KeepInBounds ();
		}

		public void SubstractVolume (float steps)
		{
			_volume -= steps;
			KeepInBounds ();
		}

		public void ChangeMute ()
		{
			_mute = !_mute;
		}

		public void SetMinMaxValues (float min, float max)
		{
			_min = min;
			_max = max;
		}

		void KeepInBounds ()
		{
			_volume = Mathf.Clamp(_volume, _min, _max);
		}
	}
}
