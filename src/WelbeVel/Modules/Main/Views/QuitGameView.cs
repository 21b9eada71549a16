/*
 * Checks the Escape key every frame and raises OnQuitGame when it is released.
 */
namespace WelbeVel.Modules.Main.Views
{
    using System;
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class QuitGameView : View
    {
        public event Action OnQuitGame;

        private void Update()
        {
            // GetKeyUp is true only on the frame of release, so holding the key raises a single
            // event.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                this.onQuitGame();
            }
        }

        private void onQuitGame()
        {
            this.OnQuitGame?.Invoke();
        }
    }
}
