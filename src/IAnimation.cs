using System;

/// <summary>
/// An animation that runs for a given time and reports when it is done.
/// </summary>
public interface IAnimation
{
    event Action OnCompleted;

    void StartAnimation(float animationTime, float customUpdateTime = 0);

    void ResetAnimation();
}
