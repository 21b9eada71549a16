/*
 * A command whose Execute does nothing when its signal runs it.
 */
using WelbeVel.Modules;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class StartIAPCommand : Command
	{
		public override void Execute()
		{}
	}
}
