using System.Linq;
using System.Runtime.CompilerServices;
using Containers;
using Observer.Models;
using Survival.Models;
using Survival.Signals;

namespace Survival.Controllers
{
    /// <summary>
    /// The belt's special items as the HUD's two item buttons use them: told when the belt changes, and
    /// whether the belt stops the buttons being pressed (while it is hidden).
    /// </summary>
    public class BeltController
    {
        public const string Key = "Belt";

        private static readonly ConditionalWeakTable<IStorage, BeltController> All = new ConditionalWeakTable<IStorage, BeltController>();

        private readonly IStorage _storage;

        public readonly SpecialItems Items = new SpecialItems();
        public readonly Observable<bool> HighPriorityEvents = new Observable<bool>(false);

        private BeltController(IStorage storage)
        {
            _storage = storage;
            if (storage is Containers.Controllers.AbstractContainer container)
                container.OnChanged += Refresh;
        }

        public static BeltController Of(IStorage storage) => All.GetValue(storage, s => new BeltController(s));

        /// <summary>
        /// The uid of the thing in the belt's cell, or none.
        /// </summary>
        public string GetItem(int index) => index < _storage.Cells.Length && _storage.Cells[index].Thing != null
            ? _storage.Cells[index].Thing.Id : GameConstsModel.NoneItem;

        private void Refresh()
        {
            var special = _storage.Cells.Where(c => c.Thing != null && GameConstsModel.SpecialItems.Contains(c.Thing.Id))
                .Select(c => new BeltItem { Key = c.Thing.Id }).ToArray();
            Items.Value = (special.ElementAtOrDefault(0), special.ElementAtOrDefault(1));
            Items.Invoke();
        }

        public class SpecialItems : Signal
        {
            public (BeltItem Item1, BeltItem Item2) Value;
        }

        public class BeltItem : UnityEngine.Object
        {
            public string Key;
        }
    }
}
