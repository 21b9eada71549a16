/*
 * Adds the scene named "IAP" on top of the scenes already loaded when the command runs.
 */
using UnityEngine;

using WelbeVel.Modules;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class LoadIAPCommand : Command
	{
		public override void Execute()
		{
			Application.LoadLevelAdditive("IAP");
		}
	}
}
