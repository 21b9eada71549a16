/*
 * Switches a particle system's emission on or off, and an inspector flag can turn emission off
 * when Init runs.
 */
namespace WelbeVel.Modules.Main.Views
{
    using System;
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class EffectHandlerView : View
    {
        [Header("ParticleSystem")]
        [SerializeField]
        private ParticleSystem _particleSystem;

        [Header("Disable On Start")]
        [SerializeField]
        private bool _enableOnStart;

        internal void Init()
        {
            // When the flag is true, Init turns emission off. When it is false, emission stays as
            // the particle system is set up.
            if (this._enableOnStart)
            {
                this.Hide();
            }
        }

        internal void CleanUp()
        {
        }

        internal void Show()
        {
            this.Emission(true);
        }

        internal void Hide()
        {
            this.Emission(false);
        }

        private void Emission(bool state)
        {
            // Show and Hide both pass through here, so an unassigned particle system shows up as
            // an exception on the first toggle.
            if (this._particleSystem == null)
            {
                throw new NullReferenceException("particleSystem");
            }

            this._particleSystem.enableEmission = state;
        }
    }
}
