using System.Collections.Generic;

namespace WelbeVel.Data.Images
{
    /// <summary>
    /// Where the sprite of an image id is: its atlas and its name there.
    /// </summary>
    public interface ISpriteLocation
    {
        string AtlasName { get; }

        string SpriteName { get; }
    }

    public interface IImageIDRepository
    {
        /// <summary>
        /// The location of this image id, or null.
        /// </summary>
        ISpriteLocation Get(string imageID);
    }

    public class SpriteLocation : ISpriteLocation
    {
        public SpriteLocation(string atlasName, string spriteName)
        {
            AtlasName = atlasName;
            SpriteName = spriteName;
        }

        public string AtlasName { get; private set; }

        public string SpriteName { get; private set; }
    }

    public class ImageIDRepository : IImageIDRepository
    {
        private readonly Dictionary<string, ISpriteLocation> _locations;

        public ImageIDRepository(Dictionary<string, ISpriteLocation> locations)
        {
            _locations = locations;
        }

        public ISpriteLocation Get(string imageID)
        {
            ISpriteLocation location;
            return imageID != null && _locations.TryGetValue(imageID, out location) ? location : null;
        }
    }
}
