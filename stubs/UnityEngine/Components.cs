// Engine stand-in: components that record what was asked of them (camera, particles, legacy
// animation, audio). Nothing is drawn or heard.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first active camera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.AllObjects())
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>Screen and world share one plane here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
        public float startDelay { get; set; }
        public int playCount { get; private set; }
        /// <summary>The system's duration, 5 seconds unless its main module sets another.</summary>
        public float duration { get; private set; } = 5;
        public MainModule main { get { return new MainModule(this); } }
        /// <summary>From Play until its start delay and duration have passed.</summary>
        public bool isPlaying { get { return playCount > 0 && Time.time < _playedAt + startDelay + duration; } }
        private float _playedAt;

        /// <summary>A view of the system's main settings; setting one changes the system.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system) { _system = system; }

            public float duration { get { return _system.duration; } set { _system.duration = value; } }
        }

        public void Play(bool withChildren)
        {
            playCount++;
            _playedAt = Time.time;
            if (withChildren)
            {
                foreach (var child in GetComponentsInChildren<ParticleSystem>())
                {
                    if (child != this)
                    {
                        child.Play(false);
                    }
                }
            }
        }
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically { get; set; }
        public bool isPlaying { get; private set; }
        public int rewindCount { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public void Rewind() { rewindCount++; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays for the clip's length after its delay (in samples at 44100 Hz), or forever when looping.</summary>
    public class AudioSource : Behaviour
    {
        private bool _playing;
        private float _startTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying
        {
            get { return _playing && clip != null && (loop || Time.time - _startTime < clip.length); }
        }

        public void Play(ulong delay)
        {
            _playing = true;
            _startTime = Time.time + delay / 44100f;
        }

        public void Stop() { _playing = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    /// <summary>Records the exposed parameters set on it.</summary>
    public class AudioMixer : Object
    {
        private readonly System.Collections.Generic.Dictionary<string, float> _values = new System.Collections.Generic.Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return _values.TryGetValue(name, out value); }
    }
}
