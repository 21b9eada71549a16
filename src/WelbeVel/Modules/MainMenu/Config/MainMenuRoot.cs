using UnityEngine;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.MainMenu.Config
{
    /// <summary>
    /// The 'Root' for the 'MainMenu' module.
    /// This gets attached to the root of the Context and fires the injectionBinder's construction process
    /// </summary>
    public class MainMenuRoot : ContextView
    {
        /// <summary>
        /// Creating the context in Awake starts the binding and startup of this module.
        /// </summary>
        void Awake()
        {            
			context = new MainMenuContext(this);
        }
    }
}
