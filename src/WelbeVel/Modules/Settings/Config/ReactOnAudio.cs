/*
 * Base for components that react to the IAudioHandler on the same object. It subscribes while
 * enabled, and _isEnabled is true from a play start until a play end.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config
{
	public class ReactOnAudio : MonoBehaviour 
	{
		protected IAudioHandler _audioHandler;
		protected bool 			_isEnabled;

		protected virtual void Awake () {
			_audioHandler = GetComponent<IAudioHandler>();
			_isEnabled = false;
		}
		
		protected virtual void OnEnable () {
			if (_audioHandler == null) {
				return;
			}
			// Awake has already cached the handler by the time OnEnable runs.
			_audioHandler.OnPlayStart += onPlay;
			_audioHandler.OnPlayEnd += onEnd;
		}
		
		protected virtual void OnDisable () {
			if (_audioHandler == null) {
				return;
			}
			_audioHandler.OnPlayStart -= onPlay;
			_audioHandler.OnPlayEnd -= onEnd;
		}

		protected virtual void onPlay ()
		{
			_isEnabled = true;
		}
		
		protected virtual void onEnd ()
		{
			_isEnabled = false;
		}
	}
}
