using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.Debugging.Config;
using WelbeVel.Data.Entities;

namespace WelbeVel.Modules.Debugging.Controllers
{
	/// <summary>
	/// Start debugging command.
	/// </summary>
	public class StartDebuggingCommand : Command 
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Execute this instance.
		/// </summary>
		public override void Execute ()
		{
		}
		#endregion
	}
}
