/*
 * Connects the loading screen to the rest of the game. On registration it starts the view's
 * loading run. When the view reports that the database has arrived, it dispatches
 * LoadModulesSignal.
 */
namespace WelbeVel.Modules.Main.Config
{
    using WelbeVel.Modules.Core.Views;

    public class LoadDatabaseMediator : BaseMediator
    {
        public LoadDatabaseMediator()
        {
        }

        [Inject]
        public LoadDatabaseView _view { get; set; }

        [Inject]
        public LoadModulesSignal _loadModulesSignal { get; set; }

        protected override void Register()
        {
            base.Register();

            // The handler is attached before StartLoading, so no database event raised during
            // loading can be missed.
            this._view.OnLoadModules += this.OnLoadModules;
            this._view.StartLoading();
        }

        protected override void Remove()
        {
            base.Remove();

            this._view.OnLoadModules -= this.OnLoadModules;
        }

        private void OnLoadModules()
        {
            _loadModulesSignal.Dispatch();
        }
    }
}
