using System;
using UnityEngine;
using WelbeVel.Data.Images;
using WelbeVel.Data.Common;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Sprite mediator.
	/// </summary>
	public class SpriteMediator : BaseMediator 
	{
		#region INJECTION
		/// <summary>
		/// These injections must be done before Register runs, since Register loads the sprite
		/// right away.
		/// </summary>
		[Inject]
		public IAtlasInfoRepository _spritePackerAtlasRepository {get; set;}

		[Inject]
		public IImageIDRepository _imageIDRepository {get; set;}

		[Inject]
		public ISpriteInfoFactory _spriteInfoFactory{get; set;}

		#endregion

		#region PRIVATE FIELDS
		private SpriteView _view;

		private IContext _imageContext;

		private ISpriteInfoRepository _spriteInfoRepository;

		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Pres the register.
		/// </summary>
		public override void PreRegister ()
		{
			// The SpriteView has to be on the same GameObject, or _view is left null.
			SetView (GetComponent<SpriteView> ());

		}

		/// <summary>
		/// Sets the view.
		/// </summary>
		protected override void SetView (BaseView view)
		{
			base.SetView (view);

			_view = view as SpriteView;
		}

		/// <summary>
		/// Register this instance since we don't want to register through signal and we need it for loading SOMETHING.
		/// </summary>
		protected override void Register ()
		{
			// The sprite loads as soon as the mediator registers, with no signal needed.
			base.Register ();

			// Retrieve imageID from spriteview
			string imageID = _view.GetImageID();

			// Check if there is an corresponding image name from the provided imageID
			ISpriteLocation spriteLocation = _imageIDRepository.Get (imageID);

			// Check if the spriteLocation is null
			if (spriteLocation == null) 
			{
				// Thrown when the image ID set in the inspector has no entry in the image ID
				// repository.
				throw new NullReferenceException ("spriteLocation");
			}

			// get atlas name
			string atlasName = spriteLocation.AtlasName;

			// get sprite name
			string spriteName = spriteLocation.SpriteName;

			// load image
			Load (atlasName, spriteName);	

		}

		/// <summary>
		/// Nothing extra to release: Register subscribes to no events.
		/// </summary>
		protected override void Remove () 
		{
			base.Remove ();
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Loads the image.
		/// </summary>
		/// <returns>The image.</returns>
		private void Load(string atlasName, string spriteName)
		{
			// load spriteinstance
			IAtlasInfo atlas = GetAtlas(atlasName);

			// check if spInstance is null and throw an exception if it is
			if (atlas == null) 
			{
				throw new System.NullReferenceException ("spInstance");
			}

			// get sprite info according to the unique id
			ISpriteInfo image = GetImage(atlas, spriteName);

			// check if sprite info is null and throw an exception if it is
			if (image == null) 
			{
				throw new System.NullReferenceException ("spriteinfo");
			}

			// set image to sprite renderer
			SetSprite(image.TargetSprite);

		}

		/// <summary>
		/// Gets the atlas.
		/// </summary>
		/// <returns>The atlas.</returns>
		/// <param name="atlasName">Atlas name.</param>
		private IAtlasInfo GetAtlas(string atlasName)
		{
			// check if atlas is null and throws an exception
			if (atlasName == null) 
			{
				throw new System.ArgumentNullException ("atlasname");
			}

			// check if the atlasRepository has been instantiated and throws an exception if it is not
			if (_spritePackerAtlasRepository == null) 
			{
				throw new System.NullReferenceException ("spritePackerAtlasRepository");
			}

			// get atlas through atlasRepository
			IAtlasInfo atlasInfo = _spritePackerAtlasRepository.Get (atlasName); 

			// check if the atlas is null and throws an exception
			if (atlasInfo == null) 
			{
				throw new System.NullReferenceException ("atlasInfo");
			}

			// return atlasInfo
			return atlasInfo;
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <returns>The image.</returns>
		/// <param name="atlasInfo">Atlas info.</param>
		/// <param name="spriteName">Sprite name.</param>
		private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName)
		{	
			// check if spInstance is null and throws an exception
			if (atlasInfo == null) 
			{
				throw new System.ArgumentNullException ("spInstance");
			}

			// check if the atlas name is null
			if (spriteName == null) 
			{
				throw new System.ArgumentNullException ("spriteName");
			}

			// Builds a fresh repository for each call on top of the atlas's sprite list.
			_imageContext = new SpriteInfoContext (_spriteInfoFactory, atlasInfo.SpriteInfos);

			// instantiate repository
			_spriteInfoRepository = new SpriteInfoRepository (_imageContext);

			// get sprite info
			ISpriteInfo spriteInfo = _spriteInfoRepository.Get (spriteName);

			// check if spriteinfo is null and throws an exception
			if (spriteInfo == null) 
			{
				throw new System.NullReferenceException ("spriteinfo");
			}

			// return sprite info
			return spriteInfo;
		}

		/// <summary>
		/// Sets the sprite.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		private void SetSprite(Sprite sprite)
		{

			// SpriteView throws if the sprite is null or its Image is not assigned.
			_view.SetSprite (sprite);
		}

		#endregion
	}
}
