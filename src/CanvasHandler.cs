using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides the Canvas on its object. Without a Canvas it does nothing.
/// </summary>
public class CanvasHandler : MonoBehaviour, ICanvasHandler
{
    public void Enable()
    {
        SetState(true);
    }

    public void Disable()
    {
        SetState(false);
    }

    private void SetState(bool state)
    {
        Canvas canvas = GetComponent<Canvas>();

        if (canvas != null)
        {
            canvas.enabled = state;
        }
    }
}
