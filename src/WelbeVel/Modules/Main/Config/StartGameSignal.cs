/*
 * Parameterless signal that the start-game button mediator dispatches on click.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
    public class StartGameSignal : Signal {}
}
