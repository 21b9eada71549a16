using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
    /// <summary>
    /// Takes the BaseView on its object, starts it in Register and cleans it up in Remove.
    /// Subclasses override Register and Remove instead of OnRegister and OnRemove.
    /// </summary>
    public class BaseMediator : Mediator
    {
        private BaseView _view;

        public override void PreRegister()
        {
            SetView(GetComponent<BaseView>());
        }

        public override void OnRegister()
        {
            Register();
        }

        public override void OnRemove()
        {
            Remove();
        }

        protected virtual void SetView(BaseView view)
        {
            _view = view;
        }

        protected virtual void Register()
        {
            if (_view != null)
            {
                _view.Init();
            }
        }

        protected virtual void Remove()
        {
            if (_view != null)
            {
                _view.CleanUp();
            }
        }
    }
}
