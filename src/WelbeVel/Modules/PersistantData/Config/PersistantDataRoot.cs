/*
 * Scene entry point that creates the persistent-data context in Awake, passing itself as the
 * context view.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class PersistantDataRoot : ContextView
    {
        public virtual void Awake()
        {
            context = new PersistantDataContext(this);
        }
    }
}
