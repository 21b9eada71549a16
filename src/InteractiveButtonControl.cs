/*
 * Reads and sets, through IInteractive, whether a Button accepts input. The Get Button
 * context-menu entry fills the field from this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;

public class InteractiveButtonControl : MonoBehaviour, IInteractive
{
    public Button _interactiveButton;

    public bool IsInteractive
    {
        get
        {
            return _interactiveButton.interactable;
        }
    }

    public void SetInteractive(bool state)
    {
        _interactiveButton.interactable = state;
    }

    [ContextMenu("Get Button")]
    public void Instantiate()
    {
        _interactiveButton = GetComponent<Button>();
    }
}
