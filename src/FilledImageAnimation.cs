/*
 * Fills an Image from empty toward full as the base animation's Progress advances. Starting or
 * resetting sets the fill back to 0 first.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilledImageAnimation : BaseImageAnimation
{
    protected override void UpdateValues()
    {
        _image.fillAmount = Progress;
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
        if(_image != null)
        {
            _image.fillAmount = 0;
        }
    }
}
