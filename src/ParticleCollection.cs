/*
 * Configures and plays a group of particle systems. Awake overrides their durations and start
 * delays, and Start plays them all. For each value an enabled Randomize wins over the fixed
 * override, and a fixed override counts only when above zero. ParticleData wraps one system and
 * writes the overrides into it. Randomize draws values between a min and a max and can optionally
 * stay near its first pick.
 */
using UnityEngine;

public class ParticleCollection : MonoBehaviour {

    [Header("Override Duration for all the particle systems")]
    [SerializeField]
    private float _overrideDuration = 0;

    [Header("Override Start Delay  for all the particle systems")]
    [SerializeField]
    private float _overrideStartDelay = 0;

    [Header("Partciles")]
    [SerializeField]
    private ParticleData[] _particles;

    [SerializeField]
    [Header("Random Start Delay")]
    private Randomize _randomStartDelay;

    [SerializeField]
    [Header("Random Durations")]
    private Randomize _randomDuration;

	private void Awake()
    {
        OverrideValues();
	}

    private void Start () {
        PlayAllParticles();
	}

    public void PlayAllParticles()
    {
        for(int i=0; i<_particles.Length; i++)
        {
            _particles[i].Play();
        }
    }

    public void OverrideValues()
    {
        // These live outside the loop, so a particle keeps the previous value unless a new one is
        // drawn. With random off and both fixed overrides at 0, both stay 0 and no system is
        // changed.
        float duration = 0;
        float delay = 0;

        for (int i = 0; i < _particles.Length; i++)
        {
            ParticleData data = _particles[i];

            // A null entry ends the whole loop, so particles listed after it keep their own
            // values.
            if(data == null)
            {
                return;
            }

            if(_randomDuration.IsEnabled)
            {
                duration = _randomDuration.ReturnRandomValue();
            }

            if(!_randomDuration.IsEnabled && _overrideDuration > 0)
            {
                duration = _overrideDuration;
            }

            if (_randomStartDelay.IsEnabled)
            {
                delay = _randomStartDelay.ReturnRandomValue();
            }

            if (!_randomStartDelay.IsEnabled && _overrideStartDelay > 0)
            {
                delay = _overrideStartDelay;
            }
         
            // A zero or negative result, including a random draw, leaves the system's own value in
            // place.
            if(duration > 0)
            {
                data.OverrideDuration(duration);
            }

            if(delay > 0)
            {
                data.OverrideDelay(delay);
            }
        }
    }
}

[System.Serializable]
public class Randomize
{
    [SerializeField]
    [Header("Random Durations")]
    private bool _isEnabled = false;

    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
    }

    [SerializeField]
    [Header("")]
    private bool _keepInRange = false;

    [Header("Min Value")]
    [SerializeField]
    private float _randomMin = 0;
    [Header("Max Value")]
    [SerializeField]
    private float _randomMax = 0;
    [SerializeField]
    [Header("Factor")]
    private float _randomFactor = 0;
    
    /// <summary>
    /// Center kept between calls when range keeping is on. A value of 0 means no center has been
    /// chosen yet.
    /// </summary>
    private float _lastRandomValue = 0;

    /// <summary>
    /// Without range keeping, the first draw only sets an upper bound, and the result is drawn
    /// between min and that bound. For example, min 1, max 3 and a first draw of 2 give a result
    /// between 1 and 2.
    /// </summary>
    public float ReturnRandomValue()
    {       
        float value = UnityEngine.Random.Range(_randomMin, _randomMax);
        float min = _randomMin;
        float max = value;

        // Range keeping fixes a center from the first non-zero pick and then returns values within
        // plus or minus the factor; with center 2 and factor 0.5 results lie between 1.5 and 2.5.
        if (_keepInRange)
        {
            if (_lastRandomValue != 0)
            {
                value = _lastRandomValue;
            }

            min = value - _randomFactor;
            max = value + _randomFactor;

            _lastRandomValue = value;
        }

        return UnityEngine.Random.Range(min, max);
    }
}

[System.Serializable]
public class ParticleData
{
    [Header("Duration")]
    [SerializeField]
    private float _duration = 0;

    [Header("Start Delay")]
    [SerializeField]
    private float _startDelay = 0;

    [Header("ParticleSystem")]
    [SerializeField]
    private  ParticleSystem _particleSystem;
    
    /// <summary>
    /// Writes through the MainModule struct, which Unity forwards to the live particle system.
    /// </summary>
    public  void OverrideDuration(float duration)
    {
        _duration = duration;
        ParticleSystem.MainModule main = _particleSystem.main;
        main.duration = _duration;
    }

    public  void OverrideDelay(float delay)
    {
        _startDelay = delay;
        _particleSystem.startDelay = _startDelay;
    }

    /// <summary>
    /// Play(true) also plays child particle systems. An unassigned system is skipped.
    /// </summary>
    public void Play()
    {
        if(_particleSystem != null)
        {
            _particleSystem.Play(true);
        }
    }
}
