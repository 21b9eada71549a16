using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Sprite view.
	/// </summary>
	public class SpriteView : BaseView 
	{

		#region SERIALIZABLE FIELDS

		[Header("Image in the scene")]
		[SerializeField]
		private Image _image;

		[Header("Image ID")]
		[SerializeField]
		private string _imageID;
		#endregion

		#region PUBLIC METHODS 

		/// <summary>
		/// Sets the sprite.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		internal void SetSprite(Sprite sprite)
		{
			// Runs before the null checks, so a null sprite is still logged.
			Debug.Log ("Sprite: " + sprite);

			// check if image is null and throws an exceptioon
			if (_image == null) 
			{
				throw new System.NullReferenceException ("image");
			}

			// check if the sprite is null and throws an exception
			if (sprite == null) 
			{
				throw new System.ArgumentNullException ("sprite");
			}

			// set image source
			_image.sprite = sprite;

			// util unity command to resize the image to the natively 
			// imported asset in unity
			_image.SetNativeSize ();
		}

		/// <summary>
		/// Gets the image I.
		/// </summary>
		/// <returns>The image I.</returns>
		internal string GetImageID()
		{
			// Used as the key for the image ID repository lookup.
			return _imageID;
		}

		#endregion
	}
}
