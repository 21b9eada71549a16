/*
 * When the handler on this object reports an end, plays the IAudioHandler found on the target
 * object, if one was found in Awake.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config
{
	public class PlayAnotherAudioAfterPlaying : ReactOnAudio
	{
		[Header("The AudioHandler needs to be played")]
		[SerializeField]
		GameObject _anotherAudioHandlerTarget;

		IAudioHandler _anotherAudioHandler;

		protected override void Awake ()
		{
			// The base Awake runs first so this object's own handler is found before the target is
			// resolved.
			base.Awake ();
			if (_anotherAudioHandlerTarget != null) {
				_anotherAudioHandler = _anotherAudioHandlerTarget.GetComponent<IAudioHandler> ();
			}
		}

		protected override void onEnd ()
		{
			base.onEnd ();
			if (_anotherAudioHandler != null) {
				_anotherAudioHandler.Play ();
			}
		}
	}
}
