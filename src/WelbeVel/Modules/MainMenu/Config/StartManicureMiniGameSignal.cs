/*
 * Parameterless signal that MainMenuContext maps to StartManicureMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartManicureMiniGameSignal : Signal { }
}
