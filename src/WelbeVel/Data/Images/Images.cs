using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    /// <summary>
    /// A sprite and the name it is found by.
    /// </summary>
    public interface ISpriteInfo
    {
        string Name { get; }

        Sprite TargetSprite { get; }
    }

    /// <summary>
    /// The sprites of one atlas.
    /// </summary>
    public interface IAtlasInfo
    {
        string Name { get; }

        List<ISpriteInfo> SpriteInfos { get; }
    }

    public interface ISpriteInfoFactory
    {
        ISpriteInfo Create(Sprite sprite);
    }

    public interface IAtlasInfoRepository
    {
        /// <summary>
        /// The atlas with this name, or null when it has no sprites.
        /// </summary>
        IAtlasInfo Get(string atlasName);
    }

    public interface ISpriteInfoRepository
    {
        /// <summary>
        /// The sprite with this name, or null.
        /// </summary>
        ISpriteInfo Get(string spriteName);
    }

    public class SpriteInfo : ISpriteInfo
    {
        public SpriteInfo(Sprite sprite)
        {
            TargetSprite = sprite;
        }

        public string Name { get { return TargetSprite.name; } }

        public Sprite TargetSprite { get; private set; }
    }

    public class SpriteInfoFactory : ISpriteInfoFactory
    {
        public ISpriteInfo Create(Sprite sprite)
        {
            return new SpriteInfo(sprite);
        }
    }

    public class AtlasInfo : IAtlasInfo
    {
        public AtlasInfo(string name, List<ISpriteInfo> spriteInfos)
        {
            Name = name;
            SpriteInfos = spriteInfos;
        }

        public string Name { get; private set; }

        public List<ISpriteInfo> SpriteInfos { get; private set; }
    }

    /// <summary>
    /// An atlas is the sprites of one folder under Resources/Atlases.
    /// </summary>
    public class AtlasInfoRepository : IAtlasInfoRepository
    {
        private const string ATLAS_FOLDER = "Atlases/";

        private readonly ISpriteInfoFactory _factory;

        public AtlasInfoRepository(ISpriteInfoFactory factory)
        {
            _factory = factory;
        }

        public IAtlasInfo Get(string atlasName)
        {
            Sprite[] sprites = Resources.LoadAll<Sprite>(ATLAS_FOLDER + atlasName);

            if (sprites.Length == 0)
            {
                return null;
            }

            return new AtlasInfo(atlasName, sprites.Select(_factory.Create).ToList());
        }
    }

    /// <summary>
    /// The sprite infos of one atlas, each made again by the factory.
    /// </summary>
    public class SpriteInfoContext : IContext
    {
        private readonly List<ISpriteInfo> _spriteInfos;

        public SpriteInfoContext(ISpriteInfoFactory factory, List<ISpriteInfo> spriteInfos)
        {
            _spriteInfos = spriteInfos.Select(info => factory.Create(info.TargetSprite)).ToList();
        }

        public IEnumerable<T> Set<T>()
        {
            return _spriteInfos.OfType<T>();
        }
    }

    public class SpriteInfoRepository : ISpriteInfoRepository
    {
        private readonly IContext _context;

        public SpriteInfoRepository(IContext context)
        {
            _context = context;
        }

        public ISpriteInfo Get(string spriteName)
        {
            return _context.Set<ISpriteInfo>().FirstOrDefault(info => info.Name == spriteName);
        }
    }
}
