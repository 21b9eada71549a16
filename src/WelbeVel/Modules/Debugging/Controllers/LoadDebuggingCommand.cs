using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Debugging.Controllers
{
	/// <summary>
	/// Load debugging command.
	/// </summary>
	public class LoadDebuggingCommand : Command 
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Execute this instance.
		/// </summary>
		public override void Execute ()
		{
			// Loads the debug scene on top of the current one without unloading anything.
			Application.LoadLevelAdditive ("Debugging");
		}

		#endregion
	}
}
