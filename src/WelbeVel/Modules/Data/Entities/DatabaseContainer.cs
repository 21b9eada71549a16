using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;

namespace WelbeVel.Modules.Data.Entities
{
    /// <summary>
    /// The game's data: the item table and the image-id table, read once from Resources.
    /// </summary>
    public class Database
    {
        public Database(IItemRepository itemRepository, IImageIDRepository imageIDRepository, string[] categoryNames)
        {
            ItemRepository = itemRepository;
            ImageIDRepository = imageIDRepository;
            CategoryNames = categoryNames;
        }

        public IItemRepository ItemRepository { get; private set; }

        public IImageIDRepository ImageIDRepository { get; private set; }

        /// <summary>
        /// The item categories, in the order they first appear in the item table.
        /// </summary>
        public string[] CategoryNames { get; private set; }
    }

    /// <summary>
    /// Loaded as the asset "DatabaseContainer"; Instantiation parses the tables the first time and
    /// hands the cached Database to OnRecievedDatabase every time.
    /// </summary>
    public class DatabaseContainer : ScriptableObject
    {
        private const string ITEM_TABLE = "Items";
        private const string IMAGE_ID_TABLE = "ImageIDs";

        private Database _database;

        public event Action<Database> OnRecievedDatabase;

        public Database Database { get { return _database; } }

        public void Instantiation()
        {
            if (_database == null)
            {
                List<Item> items = ReadTable(ITEM_TABLE)
                    .Select(row => new Item(row[0], row[1], row[2], int.Parse(row[3]), int.Parse(row[4]), row[5], row[6]))
                    .ToList();

                Dictionary<string, ISpriteLocation> locations = ReadTable(IMAGE_ID_TABLE)
                    .ToDictionary(row => row[0], row => (ISpriteLocation)new SpriteLocation(row[1], row[2]));

                string[] categories = items.Select(item => item.Category).Distinct().ToArray();

                _database = new Database(new ItemRepository(items), new ImageIDRepository(locations), categories);
            }

            if (OnRecievedDatabase != null)
            {
                OnRecievedDatabase(_database);
            }
        }

        public bool IsDatabaseCached()
        {
            return _database != null;
        }

        /// <summary>
        /// The rows of a comma-separated table, without its header line.
        /// </summary>
        private static IEnumerable<string[]> ReadTable(string name)
        {
            TextAsset table = Resources.Load<TextAsset>(name);

            if (table == null)
            {
                throw new NullReferenceException("Could not find the table " + name);
            }

            return table.text.Split('\n')
                .Skip(1)
                .Select(line => line.Trim())
                .Where(line => line.Length > 0)
                .Select(line => line.Split(',').Select(cell => cell.Trim()).ToArray());
        }
    }
}
