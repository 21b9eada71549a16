using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
    /// <summary>
    /// View started by a BaseMediator: Init on register, CleanUp on remove.
    /// </summary>
    public class BaseView : View
    {
        internal virtual void Init()
        {
        }

        internal virtual void CleanUp()
        {
        }
    }
}
