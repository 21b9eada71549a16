/*
 * Parameterless signal that MainMenuContext maps to StartSpaMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartSpaMiniGameSignal : Signal {}
}
