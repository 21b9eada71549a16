/*
 * StrangeIoC context for saved player data. It creates a save-load object, a currency model, a
 * currency and an experience object, and binds each as a singleton value. It also maps StartSignal
 * to a command and pairs the currency and experience views with their mediators.
 */
using strange.extensions.context.api;
using UnityEngine;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.PersistantData.Views;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class PersistantDataContext : SignalContext
    {
        /// <summary>
        /// The save load.
        /// </summary>
        private ISaveLoad _saveLoad;

        /// <summary>
        /// The currency model.
        /// </summary>
        private ICurrencyModel _currencyModel;

        /// <summary>
        /// The currency.
        /// </summary>
        private ICurrency _currency;

        private IExperience _experience;

        public PersistantDataContext(MonoBehaviour view):base(view)
        {
        }
        
        public PersistantDataContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }
        
        protected override void mapBindings()
        {
            // Must run first: the ToValue bindings below capture the current field values, which
            // are null until these objects are created.
            Instantiation();
            // Unlike the three bindings after it, this one is not cross-context, so other contexts
            // cannot inject it.
            injectionBinder.Bind<ISaveLoad>().ToValue(_saveLoad).ToSingleton();
            injectionBinder.Bind<ICurrencyModel>().ToValue(_currencyModel).ToSingleton().CrossContext();
            injectionBinder.Bind<ICurrency>().ToValue(_currency).ToSingleton().CrossContext();
            injectionBinder.Bind<IExperience>().ToValue(_experience).ToSingleton().CrossContext();
            
            commandBinder.Bind<StartSignal>().To<StartPersistantDataCommand>();;
            
            mediationBinder.Bind<BaseCurrencyView>().To<BaseCurrencyMediator>();
            mediationBinder.Bind<BaseExperienceView>().To<BaseExperienceMediator>();
        }
        
        private void Instantiation()
        {
            _saveLoad = new SaveLoadPlayerPrefs();
            _currencyModel = new CurrencyModel();
            // The currency starts with unlimited mode off and an amount of zero.
            _currency = new Currency(Global.CurrencyName, Global.CurrencyMin, Global.CurrencyMax, false);
            _experience = new Experience(Global.ExperienceName);
        }
    }
}
