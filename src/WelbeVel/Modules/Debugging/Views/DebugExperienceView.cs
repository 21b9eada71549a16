using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	/// <summary>
	/// Debug experience view.
	/// </summary>
	public class DebugExperienceView : View 
	{
		#region SERIALIZABLE FIELDS
		[Header("Amount to add")]
		[SerializeField]
		private int _amount;
		#endregion

		#region PRIVATE FIELDS
		private IExperience _experience;
		#endregion

		#region PUBLIC FIELDS
		/// <summary>
		/// Filled by SetInformation so they can be read while debugging.
		/// </summary>
		[HideInInspector]
		public int _xpLastLevel;

		[HideInInspector]
		public int _xpNextLevel;

		[HideInInspector]
		public int _currentExp;

		[HideInInspector]
		public int _currentLevel;

		[HideInInspector]
		public string _name = string.Empty;

		#endregion

		#region  PUBLIC METHODS

		/// <summary>
		/// Init this instance.
		/// </summary>
		public void Init()
		{
			SetInformation ();

			// Subscribes once per Init; CleanUp must be called the same number of times.
			_experience.OnLevelUp += onLevelUp;
			_experience.OnXpChanged += onXpChanged;
		}

		/// <summary>
		/// Cleanup this instance.
		/// </summary>
		public void CleanUp()
		{
			_experience.OnLevelUp -= onLevelUp;
			_experience.OnXpChanged -= onXpChanged;
		}

		/// <summary>
		/// Add this instance.
		/// </summary>
		public void Add()
		{
			// SetInformation runs afterward so the fields show any level change.
			_experience.Add (_amount);

			SetInformation ();
		}

		/// <summary>
		/// Sets the experience.
		/// </summary>
		/// <param name="experience">Experience.</param>
		public void SetExperience(IExperience experience)
		{
			// set to private field
			_experience = experience;
		}

		/// <summary>
		/// Sets the information.
		/// </summary>
		public void SetInformation()
		{
			_name = _experience.Name;

			_xpLastLevel = _experience.GetXPForLastLevel ();

			_xpNextLevel = _experience.GetXPForNextLevel ();

			_currentExp = _experience.EXP;

			_currentLevel = _experience.Level;
		}
		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Raises the level up event.
		/// </summary>
		private void onLevelUp() 
		{
			// Logs the level as it is after the level-up.
			Debug.Log ("LEVEL UP : " + _experience.Level);
		}

		/// <summary>
		/// Raises the xp changed event.
		/// </summary>
		/// <param name="exp">Exp.</param>
		private void onXpChanged(int exp)
		{
			Debug.Log ("CURRENT EXP : " + exp);
		}
		#endregion
	}
}
