/*
 * Nudges a ScrollRect on the same GameObject by adding a fixed velocity along one axis, so buttons
 * can fling the content in a direction. Start must have found the ScrollRect before any of the
 * four scroll calls runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyScrollForce : MonoBehaviour {
    private ScrollRect scrollRect;
    public float force = 500f;
    // Use this for initialization
    void Start()
    {
        scrollRect = gameObject.GetComponent<ScrollRect>();
    }

    public void ScrollLeft()
    {
        // A position at or past the end of the range is first moved just inside it, to 0.99 here
        // or 0.01 in the opposite calls, and only then is the velocity added.
        if (scrollRect.horizontalNormalizedPosition >= 1)
        {
            scrollRect.horizontalNormalizedPosition = 0.99f;
        }
        scrollRect.velocity += new Vector2(force, 0);
        
    }

    public void ScrollRight()
    {
        if (scrollRect.horizontalNormalizedPosition <= 0)
        {
            scrollRect.horizontalNormalizedPosition = 0.01f;
        }
        scrollRect.velocity -= new Vector2(force, 0);
    }

    public void ScrollUp()
    {
        if (scrollRect.verticalNormalizedPosition <= 0)
        {
            scrollRect.verticalNormalizedPosition = 0.01f;
        }
        scrollRect.velocity -= new Vector2(0, force);
    }

    public void ScrollDown()
    {
        if (scrollRect.verticalNormalizedPosition >= 1)
        {
            scrollRect.verticalNormalizedPosition = 0.99f;
        }
        scrollRect.velocity += new Vector2(0, force);
    }
}
