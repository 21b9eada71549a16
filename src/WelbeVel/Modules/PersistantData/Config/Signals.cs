/*
 * Declares StrangeIoC signal types. Each type argument is a payload value carried on Dispatch, so
 * LoadPersistantDataSignal carries nothing and ReceivePersistantData carries two ints.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class LoadPersistantDataSignal : Signal
    {
        
    }
    
    public class SubstractCurrencySignal : Signal<int>
    {
        
    }
    
    public class AddCurrencySignal : Signal<int>
    {
        
    }
    
    public class ReceivePersistantData : Signal<int,int>
    {
        
    }

    public class CurrencyChangedSignal : Signal<int>
    {
        
    }

    public class ExperienceChangedSignal : Signal<int>
    {
        
    }
}
