/*
 * Plays the animation while the pointer presses this object's collider and stops it on release. It
 * can also snap the local rotation back to identity.
 */
using UnityEngine;


public class PlayUnityAnimationOnTouch : PlayUnityAnimation 
{
    [Header("Reset The Rotation of the object")]
	[SerializeField]
    private bool _resetRotation = false;

    private void OnMouseDown ()
    {
        PlayAnimation();
	}

    private void OnMouseUp()
    {
        StopAnimation();
        ResetState();
    }

    private void ResetState()
    {
        if (_resetRotation)
        {
            transform.localRotation = Quaternion.identity;
        }
    }
}
