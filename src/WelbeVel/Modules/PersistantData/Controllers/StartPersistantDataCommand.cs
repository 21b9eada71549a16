/*
 * Command run for StartSignal in this context; Execute does nothing.
 */
using strange.extensions.command.impl;

namespace WelbeVel.Modules.PersistantData.Controllers
{
    public class StartPersistantDataCommand : Command
    {
        public override void Execute()
        {
        }
    }
}
