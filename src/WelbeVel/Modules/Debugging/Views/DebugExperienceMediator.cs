using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	/// <summary>
	/// Debug experience mediator.
	/// </summary>
	public class DebugExperienceMediator : Mediator 
	{

		#region INJECTION
		/// <summary>
		/// Shared experience; Add on the view changes it for the whole game.
		/// </summary>
		[Inject]
		public IExperience _experience { get; set; }

		#endregion

		#region PRIVATE FIELDS
		private DebugExperienceView _view;
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Prregisters this instance.
		/// </summary>
		public override void PreRegister ()
		{
			// DebugExperienceView must be on the same GameObject.
			SetView(GetComponent<DebugExperienceView>());
		}

		/// <summary>
		/// Raises the register event.
		/// </summary>
		public override void OnRegister ()
		{
			// Experience must be set before Init, since Init subscribes to its events.
			_view.SetExperience (_experience);
			_view.Init ();
		}

		/// <summary>
		/// Raises the remove event.
		/// </summary>
		public override void OnRemove ()
		{
			// Unsubscribes the view so the injected experience does not keep it referenced.
			_view.CleanUp ();
		}
		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Sets the view.
		/// </summary>
		/// <param name="view">View.</param>
		private void SetView(DebugExperienceView view)
		{
			_view = view;
		}
		#endregion
	}
}
