/*
 * Polls the handler while a play is active. When the source stops it calls Stop to raise the end
 * event, and then destroys the object after _delayDestroy seconds.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Config
{
	public class DestroyAudioHandlerAfterPlaying : ReactOnAudio
	{
		[Header("Destroy after delay")]
		[SerializeField]
		float _delayDestroy;

		protected override void onEnd ()
		{
			base.onEnd ();
			Destroy();
			Debug.Log("Destory!");
		}
		
		void Update ()
		{
			// Clearing _isEnabled in onEnd keeps Stop from being called again on later frames.
			if (!_isEnabled) 
			{
				return;
			}

			if (!_audioHandler.IsPlaying ()) {
				_audioHandler.Stop ();
			}
		}
		
		void Destroy ()
		{
			_isEnabled = false;
			Destroy(gameObject, _delayDestroy);
		}
	}
}
