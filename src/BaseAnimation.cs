using System;
using UnityEngine;

/// <summary>
/// Drives Progress from 0 to 1 over the animation time, every frame or every customUpdateTime
/// seconds when that is above 0, and calls UpdateValues on each step.
/// </summary>
public abstract class BaseAnimation : MonoBehaviour, IAnimation
{
    private float _animationTime;
    private float _customUpdateTime;
    private float _elapsedTime;
    private float _timeSinceUpdate;
    private bool _isAnimating;

    public event Action OnCompleted;

    /// <summary>
    /// 0 at the start and 1 at the end of the animation.
    /// </summary>
    public float Progress { get; private set; }

    public virtual void StartAnimation(float animationTime, float customUpdateTime = 0)
    {
        _animationTime = animationTime;
        _customUpdateTime = customUpdateTime;
        _elapsedTime = 0;
        _timeSinceUpdate = 0;
        Progress = 0;
        _isAnimating = true;
    }

    /// <summary>
    /// Stops the animation and sets Progress back to 0 without raising OnCompleted.
    /// </summary>
    public virtual void ResetAnimation()
    {
        _isAnimating = false;
        Progress = 0;
    }

    protected abstract void UpdateValues();

    private void Update()
    {
        if (!_isAnimating)
        {
            return;
        }

        _timeSinceUpdate += Time.deltaTime;

        if (_timeSinceUpdate < _customUpdateTime)
        {
            return;
        }

        _elapsedTime += _timeSinceUpdate;
        _timeSinceUpdate = 0;

        // A time of zero or less completes on the first step.
        Progress = _animationTime > 0 ? Mathf.Clamp(_elapsedTime / _animationTime, 0, 1) : 1;

        UpdateValues();

        if (Progress >= 1)
        {
            _isAnimating = false;

            if (OnCompleted != null)
            {
                OnCompleted();
            }
        }
    }
}
