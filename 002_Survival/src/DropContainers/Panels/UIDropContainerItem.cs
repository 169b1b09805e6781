using Containers;
using Containers.Models;
using UnityEngine;

namespace DropContainers.Panels
{
    /// <summary>
    /// A row of a drop container's list: the cell it shows (its item view), the storage that requires it and
    /// the detailed view beside it.
    /// </summary>
    public class UIDropContainerItem : MonoBehaviour
    {
        public IStorage _required;
        public UIDropContainerCell _item;
        public UIDropContainerCell DetailInfoView;

        public Cell Cell { get; private set; }

        public void Set(Cell cell)
        {
            Cell = cell;
            _item.Set(cell, cell.Thing?.Name, Color.white);
        }
    }
}
