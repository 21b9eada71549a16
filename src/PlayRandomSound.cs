/*
 * Picks one clip at random from the serialized list when the object starts and hands it to the
 * IAudioHandler on the same object, doing nothing if the list is empty or no handler is found.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;

public class PlayRandomSound : MonoBehaviour {

	IAudioHandler _audioHandler;

	[SerializeField]
	[Header("List with audio clips")]
	AudioClip[] _audioClips;

	void Awake () {
		_audioHandler = GetComponent<IAudioHandler>();
	}
	
	void Start () {
		SetRandomAudioClip();
	}
	
	void SetRandomAudioClip () {
		if (_audioClips == null || _audioClips.Length <= 0) {
			return;
		}
		// Random.Range with int bounds excludes the upper bound, so a list of 3 clips yields index
		// 0, 1 or 2.
		int rndIndex = Random.Range(0, _audioClips.Length);
		AudioClip clip = _audioClips[rndIndex];

		if (_audioHandler != null) {
			_audioHandler.SetAudioClip(clip);
		}
	}
}
