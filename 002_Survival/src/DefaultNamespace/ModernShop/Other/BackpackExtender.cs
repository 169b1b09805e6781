/*
 * Enlarges a storage: computes a new cell count, asks the containers factory for data under the
 * storage's own Uid at that size, then fires the storage.
 */
using Containers;
using Containers.Controllers;
using Survival.Drag;
using Zenject;

namespace DefaultNamespace.ModernShop.Other
{
    public class BackpackExtender
    {
        private readonly IStorage _inventory;
        private readonly ContainersFactory _containersFactory;
        private readonly ExtendableBackpackSettings _settings;

        public void Extend()
        {
            int currentCells = _inventory.Cells.Length;
            // With 5 cells per column and one extension column, 22 cells give (22 / 5 + 1) * 5 =
            // 25.
            int column = currentCells / _settings.CellsColumn + 1;
            int newAmountCells = _settings.ExtensionAmountColumn * column * _settings.CellsColumn;
            _containersFactory.CreateData(_inventory.Uid, newAmountCells);
            _inventory.Fire();
        }
    }
}
