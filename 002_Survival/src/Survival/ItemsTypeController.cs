using Containers.Models;
using Things.Models;

namespace Survival
{
    /// <summary>
    /// The type of the thing a cell (or a segment of a thing) holds: its entry in the items database.
    /// </summary>
    public class ItemsTypeController
    {
        public Item GetTypeOfItem(Cell cell) => GetTypeOfItem(cell.Value.Items.Segments[0]);

        public Item GetTypeOfItem(Item item) => Items.Instance.GetOrNull(item.Uid) ?? item;
    }
}
