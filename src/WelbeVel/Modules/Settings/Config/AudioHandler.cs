/*
 * Wraps the AudioSource on the same object. It sets clip, mixer group and loop, plays and stops
 * it, and raises OnPlayStart and OnPlayEnd around those calls. The source is cached in Awake, so
 * every setter and Play depends on it. OnPlayEnd is raised only from Stop, not when a clip
 * finishes by itself, so listeners that need the end must call Stop.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace WelbeVel.Modules.Settings.Config
{
	[RequireComponent(typeof(AudioSource))]
	public class AudioHandler : MonoBehaviour, IAudioHandler
	{
		AudioSource 		_audioSource;

		public event Action OnPlayStart;
		public event Action OnPlayEnd;

		[Header("Play on start")]
		[UnityEngine.SerializeField]
		bool _playOnStart;

		protected virtual void Awake ()
		{
			SetAudioSource (GetComponent<AudioSource>());
		}
		
		protected virtual void Start ()
		{
			if (_playOnStart) {
				Play ();
			}
		}
		
		public void SetAudioSource (AudioSource audioSource)
		{
			_audioSource = audioSource;
		}
		
		public void SetAudioClip (AudioClip clip)
		{
			_audioSource.clip = clip;
		}
		
		public void SetAudioMixerGroup (AudioMixerGroup audioMixerGroup)
		{
			_audioSource.outputAudioMixerGroup = audioMixerGroup;
		}
		
		public void SetLoopState (bool state)
		{
			_audioSource.loop = state;
		}
		
		public void Play ()
		{
			Play (0);
		}
		
		public void Play (ulong delay)
		{
			// The delay is passed straight to AudioSource.Play(ulong), and OnPlayStart fires at
			// once, not when sound is actually heard.
			_audioSource.Play (delay);
			onPlayStart ();
		}
		
		public void Stop ()
		{
			// This is the only place OnPlayEnd is raised.
			_audioSource.Stop ();
			onPlayEnd ();
		}
		
		public bool IsPlaying ()
		{
			return _audioSource.isPlaying;
		}

		void onPlayStart ()
		{
			if (OnPlayStart != null) {
				OnPlayStart ();
			}
		}

		void onPlayEnd ()
		{
			if (OnPlayEnd != null) {
				OnPlayEnd ();
			}
		}
	}
}
