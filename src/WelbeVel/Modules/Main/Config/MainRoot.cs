/*
 * A scene root that creates the MainContext in Awake, bound to this view.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Main.Config
{
	public class MainRoot : ContextView
	{
		private void Awake()
		{
			context = new MainContext(this);
		}
	} 
}
