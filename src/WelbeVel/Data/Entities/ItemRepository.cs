using System.Collections.Generic;
using System.Linq;

namespace WelbeVel.Data.Entities
{
    public interface IItemRepository
    {
        /// <summary>
        /// The item with this id, or null.
        /// </summary>
        Item Get(string id);

        /// <summary>
        /// The items of one category, lowest restriction level first.
        /// </summary>
        List<Item> GetList(string category);
    }

    public class ItemRepository : IItemRepository
    {
        private readonly List<Item> _items;

        public ItemRepository(IEnumerable<Item> items)
        {
            _items = items.ToList();
        }

        public Item Get(string id)
        {
            return _items.FirstOrDefault(item => item.UniqueID == id);
        }

        public List<Item> GetList(string category)
        {
            return _items.Where(item => item.Category == category).OrderBy(item => item.RestrictionLevel).ToList();
        }
    }
}
