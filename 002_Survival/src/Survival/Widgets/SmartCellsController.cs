using Containers;

namespace Survival.Widgets
{
    /// <summary>
    /// The cells of a storage shown on a panel: emptied all at once.
    /// </summary>
    public class SmartCellsController
    {
        private readonly IStorage _storage;

        public SmartCellsController(IStorage storage)
        {
            _storage = storage;
        }

        public void Empty()
        {
            foreach (var cell in _storage.Cells)
                cell.Reset();
            _storage.Fire();
        }
    }
}
