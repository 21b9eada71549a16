/*
 * Signal that carries one Color to its listeners.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace WelbeVel.Modules.MainMenu.Config
{
    public class ChangeColourSignal : Signal<Color> {}
}
