/*
 * Scales this object from the local scale it had in Awake toward a target scale as the base
 * animation's Progress advances. Starting or resetting first snaps it back to that default.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleAnimation : BaseAnimation
{
    private Transform _transform;

    [Header("The target scale")]
    [SerializeField]
    private Vector3 _targetScale = Vector3.zero;

    /// <summary>
    /// Captured when Awake runs, so scale changes made later elsewhere do not become the default.
    /// </summary>
    private Vector3 _defaultScale = Vector3.zero;
    

    private void Awake()
    {
        _transform = GetComponent<Transform>();

        if (_transform != null)
        {
            _defaultScale = _transform.localScale;
        }
    }

    protected override void UpdateValues()
    {
        if (_transform != null)
        {
            // Progress 0.5 with default (1,1,1) and target (2,2,2) gives (1.5,1.5,1.5).
            _transform.localScale = Vector3.Lerp(_defaultScale, _targetScale, Progress);
        }
    }

    public override void StartAnimation(float animationTime, float customUpdateTime = 0)
    {
        ResetToDefault();
        base.StartAnimation(animationTime, customUpdateTime);
    }

    public override void ResetAnimation()
    {
        base.ResetAnimation();
        ResetToDefault();
    }

    private void ResetToDefault()
    {
        // Looks up the transform and its default scale in case a reset arrives before Awake.
        if (_transform == null)
        {
            Awake();
        }

        if (_transform != null)
        {
            _transform.localScale = _defaultScale;
        }
    }
}
