using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Database.Controllers
{
	public class LoadDatabaseCommand : Command
	{
		public override void Execute()
		{
			// Loads the Database scene, which holds the boutique, on top of the scenes already loaded.
			Application.LoadLevelAdditive("Database");
		}
	}
}
