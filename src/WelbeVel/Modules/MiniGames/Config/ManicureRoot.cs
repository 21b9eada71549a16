/*
 * Creates a ManicureContext for this object in Awake, which starts the manicure bindings.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.context.impl;

    public class ManicureRoot : ContextView
    {
        private void Awake()
        {
            this.context = new ManicureContext(this);
        }
    }
}
