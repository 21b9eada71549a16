using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Animation of the Image on the same object.
/// </summary>
public abstract class BaseImageAnimation : BaseAnimation
{
    protected Image _image;

    protected virtual void Awake()
    {
        _image = GetComponent<Image>();
    }
}
