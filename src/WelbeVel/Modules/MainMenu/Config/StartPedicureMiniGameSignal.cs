/*
 * Parameterless signal that MainMenuContext maps to StartPedicureMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartPedicureMiniGameSignal : Signal { }
}
