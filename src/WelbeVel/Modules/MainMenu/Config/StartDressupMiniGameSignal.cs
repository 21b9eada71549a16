/*
 * Parameterless signal that MainMenuContext maps to StartDressupMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartDressupMiniGameSignal : Signal {}
}
