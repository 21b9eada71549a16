/*
 * Unity entry point that creates a DressupMiniGamesContext for this object in Awake, which starts
 * the dress-up bindings.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.context.impl;
    using UnityEngine;

    public class DressupMiniGamesRoot : ContextView
    {
        public DressupMiniGamesRoot()
        {
        }

        public virtual void Awake()
        {
            this.context = new DressupMiniGamesContext(this);
        }
    }
}
