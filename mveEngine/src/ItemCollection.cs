using System.Collections.Generic;

namespace mveEngine
{
    /// <summary>
    /// The items the kernel found, in path order.
    /// </summary>
    public class ItemCollection : List<Item>
    {
        /// <summary>
        /// Returns null when no item has that Id.
        /// </summary>
        public Item FindById(string id)
        {
            return Find(item => item.Id == id);
        }
    }
}
