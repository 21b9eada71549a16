/*
 * Drives a legacy Animation component found on a chosen target, or on this GameObject when no
 * target is set. Awake finds the component and applies the play-automatically setting, Start plays
 * it when asked, and subclasses call the protected play and stop methods. Each call does nothing
 * when no Animation was found.
 */
using UnityEngine;

public class PlayUnityAnimation : MonoBehaviour
{ 
    protected Animation _animation;

    [Header("Target With an Animation On It")]
    [SerializeField]
    protected GameObject _animationTarget = null;

    [Header("Play Automatically")]
    [SerializeField]
    protected bool _playAutomatically    = false;

    [Header("Play on Start")]
    [SerializeField]
    protected bool _playOnStart = false;

    protected virtual void Awake()
    {
        GameObject target = null;

        if(_animationTarget != null)
        {
            target = _animationTarget;
        }

        if(_animationTarget == null)
        {
            target = gameObject;
        }

        _animation = target.GetComponent<Animation>();

        if (_animation != null)
        {
            _animation.playAutomatically = _playAutomatically;
        }
    }

    protected virtual void Start ()
    {
        if (_playOnStart)
        {
            PlayAnimation();
        }
	}

    protected virtual void PlayAnimation()
    {
        if (_animation != null)
        {
            _animation.Play();
        }
    }

    protected virtual void StopAnimation()
    {
        if(_animation != null)
        {
            _animation.Rewind();
            _animation.Stop();
        }

    }
}
