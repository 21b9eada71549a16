/*
 * Entry point for the debugging module in the scene. When Unity calls Awake, it creates a
 * DebugContext rooted on this object, and that context maps the debug views to their mediators.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.context.impl;
using WelbeVel.Modules.Common.Controllers;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Controllers;
using WelbeVel.Modules.Data.LoadFiles.Config;
using WelbeVel.Modules.Debugging.Controllers;
using WelbeVel.Modules.Database.Controllers;

namespace WelbeVel.Modules.Debugging.Config
{
	/// <summary>
	/// Root for debugging module
	/// </summary>
	public class DebugRoot  : ContextView
	{
		private void Awake()
		{
			context = new DebugContext (this);
		}
	}
}
