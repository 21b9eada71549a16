using UnityEngine;
using UnityEngine.UI;
using System;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	///  Show boutique View for the store button.
	/// </summary>
	public class ShowBoutiqueView : BaseView 
	{

		#region SERIALIZABLE FIELDS

		[Header("Show Boutique Button")]
		[SerializeField]
		private Button _showButton;
		#endregion

		#region PUBLIC METHODS
		/// <summary>
		/// Occurs when on click.
		/// </summary>
		public event Action OnClick;

		/// <summary>
		/// Init this instance.
		/// </summary>
		internal override void Init ()
		{
			// base init
			base.Init ();

			// attach the click method to the show button
			_showButton.onClick.AddListener(Click);
		}

		/// <summary>
		/// Cleanup this instance.
		/// </summary>
		internal override void CleanUp ()
		{
			// base cleanup
			base.CleanUp ();

			// remove the click method from the show button
			_showButton.onClick.RemoveListener (Click);
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Click this instance.
		/// </summary>
		private void Click ()
		{
			// checks if there is anyone subscribed for the OnClick event
			// if so, invoke the event
			if (OnClick != null) 
			{
				// Copying the delegate is not needed here because the event is raised on Unity's
				// main thread.
				OnClick ();
			}
		}


		#endregion

	}
}
