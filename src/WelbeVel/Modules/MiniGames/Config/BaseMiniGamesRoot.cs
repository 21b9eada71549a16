/*
 * Unity entry point that creates a BaseMiniGamesContext for this object in Awake, which starts the
 * mini-game's bindings.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.context.impl;
    using UnityEngine;

    public class BaseMiniGamesRoot : ContextView
    {
        public BaseMiniGamesRoot()
        {
        }

        /// <summary>
        /// Virtual, so a subclass can create a different context instead.
        /// </summary>
        public virtual void Awake()
        {
            this.context = new BaseMiniGamesContext(this);
        }
    }
}
