/*
 * Parameterless signal that StartGameCommand dispatches.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class LoadMainMenuSignal : Signal {}
}
