/*
 * Opens the more-games URL when this object's Button is clicked. The URL is read once in Awake,
 * and the click listener is added on enable and removed on disable so it does not stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGames : MonoBehaviour {

    private Button _button;
    private string _moreGamesUrl = string.Empty;

	private void Awake()
    {
        _button = GetComponent<Button>();
        _moreGamesUrl = WelbeVel.Modules.Common.Global.MoreGameUrl;
	}
	
	private void OnEnable()
    {
        _button.onClick.AddListener(onClick);
	}

    private void OnDisable()
    {
        _button.onClick.RemoveListener(onClick);
    }

    public void onClick()
    {
        Application.OpenURL(_moreGamesUrl);
    }
}
