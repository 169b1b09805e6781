using System;

namespace Survival.Controllers
{
    /// <summary>The inventory's events: an item taken out of a mail message is reported here.</summary>
    public static class EventsInventory
    {
        public static event Action<ItemForAdd> Removed;

        public static void Remove(ItemForAdd item) => Removed?.Invoke(item);
    }
}
