/*
 * Parameterless signal that MainMenuContext maps to StartHairSalonMiniGameCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartHairSalonMiniGameSignal : Signal {}
}
