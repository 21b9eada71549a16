/*
 * Parameterless signal that MainMenuContext maps to StartMakeupMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartMakeupMiniGameSignal : Signal {}
}
