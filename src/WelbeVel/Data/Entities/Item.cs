namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// An item of the boutique, as one row of the item table.
    /// </summary>
    public class Item
    {
        public Item(string uniqueID, string displayName, string category, int cost, int restrictionLevel, string atlasName, string spriteName)
        {
            UniqueID = uniqueID;
            DisplayName = displayName;
            Category = category;
            Cost = cost;
            RestrictionLevel = restrictionLevel;
            AtlasName = atlasName;
            SpriteName = spriteName;
        }

        public string UniqueID { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// The mini-game the item belongs to.
        /// </summary>
        public string Category { get; private set; }

        public int Cost { get; private set; }

        /// <summary>
        /// The level the player needs to buy it.
        /// </summary>
        public int RestrictionLevel { get; private set; }

        public string AtlasName { get; private set; }

        public string SpriteName { get; private set; }
    }
}
