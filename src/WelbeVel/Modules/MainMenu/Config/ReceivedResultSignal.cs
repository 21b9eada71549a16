/*
 * Signal that carries a Result, mapped by MainMenuContext to ReceiveResultCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using WelbeVel.Modules.MiniGames.Config;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class ReceivedResultSignal : Signal<Result>
    {
        
    }
}
