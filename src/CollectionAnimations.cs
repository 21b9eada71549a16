/*
 * Plays a row of animated objects one after another. Init collects the IAnimation component of
 * each serialized object, subscribes to its completion and starts the first one. Each completion
 * advances the index and starts the next, until the requested count is reached. Events report each
 * start, each completion and the end of the whole run. ResetAnimations returns every animation to
 * its default and clears the run, and OnDisable unsubscribes.
 */
using UnityEngine;

public class CollectionAnimations : MonoBehaviour, ICollectionAnimations
{
    /// <summary>
    /// Set once GetAnimations has filled _animations. ResetAnimations uses it to fetch the
    /// animations only if Init never ran.
    /// </summary>
    private bool _instantiated;
    [SerializeField]
    private GameObject[] _animationObjects;

    private IAnimation[] _animations;
    /// <summary>
    /// Index of the slot now playing. Slots 0 up to _totalToAnimate minus one play in order.
    /// </summary>
    private int _animationIndex;
    private int _totalToAnimate;
    private float _animationTime;
    private float[] _animationTimers;
    private bool _isEnabled;

    public event System.Action OnAnimationStarted;
    public event System.Action OnAnimationCompleted;
    public event System.Action OnTotalAnimationCompleted;

    /// <summary>
    /// Gives every slot the same duration, then defers to the array overload. For example, 3
    /// objects and 0.5 seconds give {0.5, 0.5, 0.5}.
    /// </summary>
    public void Init(int totalToAnimate, float animationTime)
    {
        float[] animationTimers = new float[_animationObjects.Length];

        for (int i = 0; i < animationTimers.Length; i++)
        {
            animationTimers[i] = animationTime;
        }
        
        Init(totalToAnimate, animationTimers);
    }

    /// <summary>
    /// Caps the count at the number of objects, so asking for 5 of 3 plays 3. A count of zero or
    /// less starts nothing and raises the total-completed event at once. The timer array is indexed
    /// by slot, so it needs an entry for each slot that plays.
    /// </summary>
    public void Init(int totalToAnimate,float[] animationTimers)
    {
        GetAnimations();
        _totalToAnimate = totalToAnimate;
        _animationTimers = animationTimers;

        if (_totalToAnimate > _animationObjects.Length)
        {
            _totalToAnimate = _animationObjects.Length;
        }

        if (_totalToAnimate > 0)
        {
            _isEnabled = true;
            StartAnimation();            
        }
        
        if(_totalToAnimate <= 0)
        {
            if (OnTotalAnimationCompleted != null)
            {
                OnTotalAnimationCompleted();
            }
        }      
    }

    /// <summary>
    /// Clamps the index into range, so -1 resets the first animation and an index past the end
    /// resets the last. _animations must already be filled.
    /// </summary>
    public void ResetAnimation(int index)
    {
        if(index < 0)
        {
            index = 0;
        }

        if(index >= _animations.Length)
        {
            index = _animations.Length - 1;
        }

        // Slots whose object has no IAnimation are skipped.
        if (_animations[index] != null)
        {
            _animations[index].ResetAnimation();
        }
    }

	public void ResetAnimations ()
    {
        // GetAnimations only needs to run the first time; Init fetches the animations again.
        if (!_instantiated)
        {
            GetAnimations();
        }

        for (int i = 0; i < _animations.Length; i++)
        {
            ResetAnimation(i);
        }

        ResetState();
	}

    /// <summary>
    /// Unsubscribes from each object that still carries an IAnimation. An unassigned object array
    /// is skipped.
    /// </summary>
    private void OnDisable()
    {
        if(_animationObjects == null)
        {
            return;
        }
        
        for(int i=0; i<_animationObjects.Length; i++)
        {
            GameObject o = _animationObjects[i];
            IAnimation animation = o.GetComponent<IAnimation>();

            if (animation != null)
            {
                RemoveListeners(animation);
            }
        }
    }

    /// <summary>
    /// With _isEnabled false, a later completion still raises the per-animation completed event. It
    /// no longer starts another animation or raises the total event.
    /// </summary>
    private void ResetState()
    {
        _animationIndex    = 0;
        _totalToAnimate    = 0;
        _animationTime     = 0;
        _animationTimers   = null;
        _isEnabled         = false;
    }

    /// <summary>
    /// Builds _animations in parallel with _animationObjects and subscribes to each animation
    /// found. A slot stays null where its object has no IAnimation.
    /// </summary>
    private void GetAnimations()
    {
        if (_animationObjects == null)
        {
            return;
        }

        _animations = new IAnimation[_animationObjects.Length];

        for (int i = 0; i < _animationObjects.Length; i++)
        {
            GameObject o = _animationObjects[i];
            IAnimation animation = o.GetComponent<IAnimation>();

            if (animation != null)
            {
                AddListeners(animation);
                _animations[i] = animation;
            }
        }

        _instantiated = true;
    }

    /*   CALLBACKS   */
    private void StartAnimation()
    {
        // Starts the slot at _animationIndex with that slot's own duration from the timer array
        // and a custom update time of 0.
        _animationTime = _animationTimers[_animationIndex];
        _animations[_animationIndex].StartAnimation(_animationTime, 0);
        onStarted();
    }

    /// <summary>
    /// Runs when any subscribed animation completes. With _totalToAnimate 2, the first completion
    /// moves the index to 1 and starts the second slot. The second completion moves it to 2, which
    /// reaches the count and ends the run. The completed event fires before the enabled check.
    /// </summary>
    private void animation_OnCompleted()
    {
        _animationIndex++;
        onCompleted();
        if (!_isEnabled)
        {
            return;
        }
        if (_animationIndex < _totalToAnimate)
        {
            StartAnimation();
        }
        if (_animationIndex >= _totalToAnimate)
        {
            onTotalConpleted();
        }
    }

    /*   DELEGATE   */
    private void onStarted()
    {
        if(OnAnimationStarted != null)
        {
            OnAnimationStarted();
        }

        Debug.Log(this + " onStarted");
    }

    private void onCompleted()
    {
        if(OnAnimationCompleted != null)
        {
            OnAnimationCompleted();
        }

        Debug.Log(this + " onCompleted");
    }

    private void onTotalConpleted()
    {
        // Resetting first disables the sequence, so later completions cannot re-trigger the total
        // event, while a handler that calls Init again starts a new sequence.
        ResetState();

        if(OnTotalAnimationCompleted != null)
        {
            OnTotalAnimationCompleted();
        }

        Debug.Log(this + " onTotalConpleted");
    }

    /*   LISTENERS   */
    private void AddListeners(IAnimation animation)
    {
        // Removed first, so fetching the animations again never subscribes twice.
        animation.OnCompleted -= animation_OnCompleted;
        animation.OnCompleted += animation_OnCompleted;
    }

    private void RemoveListeners(IAnimation animation)
    {
        animation.OnCompleted -= animation_OnCompleted;
    }

}
