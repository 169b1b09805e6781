using Survival.Controllers;

namespace Survival.Signals
{
    /// <summary>
    /// Adds a group of items to the player's containers.
    /// </summary>
    public partial class AddItemGroup : Signal<ItemsForAdd>
    {
    }
}
