using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Data.Entities;
using WelbeVel.Modules.Database.Views;

namespace WelbeVel.Modules.Database.Config
{
	/// <summary>
	/// Shares the item and image repositories and ShowBoutiqueSignal with every context, and
	/// mediates the boutique.
	/// </summary>
	public class DatabaseContext : SignalContext
	{
		private const string DATABASE_CONTAINER = "DatabaseContainer";

		private WelbeVel.Modules.Data.Entities.Database _database;

		private ISpriteInfoFactory _spriteInfoFactory;

		public DatabaseContext(MonoBehaviour view) : base(view)
		{
		}

		public DatabaseContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		protected override void mapBindings()
		{
			// Must run before the bindings below, which bind what it loads.
			Instantiation();

			injectionBinder.Bind<WelbeVel.Modules.Data.Entities.Database>().ToValue(_database).ToSingleton();
			injectionBinder.Bind<IItemRepository>().ToValue(_database.ItemRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IImageIDRepository>().ToValue(_database.ImageIDRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<ISpriteInfoFactory>().ToValue(_spriteInfoFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IAtlasInfoRepository>().ToValue(new AtlasInfoRepository(_spriteInfoFactory)).ToSingleton().CrossContext();

			injectionBinder.Bind<ShowBoutiqueSignal>().ToSingleton().CrossContext();

			mediationBinder.Bind<ItemStoreView>().To<ItemStoreMediator>();
		}

		/// <summary>
		/// The container is the one the loading screen filled; it is parsed here if it was not.
		/// </summary>
		private void Instantiation()
		{
			DatabaseContainer container = (DatabaseContainer)Resources.Load(DATABASE_CONTAINER);

			if (!container.IsDatabaseCached())
			{
				container.Instantiation();
			}

			_database = container.Database;
			_spriteInfoFactory = new SpriteInfoFactory();
		}
	}

	public class DatabaseRoot : ContextView
	{
		private void Awake()
		{
			context = new DatabaseContext(this);
		}
	}
}
