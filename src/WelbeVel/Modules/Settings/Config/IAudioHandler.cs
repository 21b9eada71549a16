using System;
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config
{
    /// <summary>
    /// Plays a clip and tells when playing starts and ends.
    /// </summary>
    public interface IAudioHandler
    {
        event Action OnPlayStart;

        event Action OnPlayEnd;

        void SetAudioClip(AudioClip clip);

        void Play();

        void Stop();

        bool IsPlaying();
    }
}
