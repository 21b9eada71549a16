/*
 * A command whose Execute is empty, so running it has no effect.
 */
namespace WelbeVel.Modules.Main.Controllers
{
    using strange.extensions.command.impl;

    public class StartMainCommand : Command
    {
        public StartMainCommand()
        {
        }

        public override void Execute()
        {
        }
    }
}
