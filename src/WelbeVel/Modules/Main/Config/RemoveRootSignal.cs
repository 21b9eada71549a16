/*
 * Parameterless signal that the close-context button mediator dispatches on click.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
    public class RemoveRootSignal : Signal { }
}
