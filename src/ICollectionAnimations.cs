using System;

/// <summary>
/// A sequence of animations played one after another.
/// </summary>
public interface ICollectionAnimations
{
    event Action OnTotalAnimationCompleted;

    void Init(int totalToAnimate, float animationTime);

    void ResetAnimations();
}
