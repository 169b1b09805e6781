using Things.Models;

namespace Survival.Signals
{
    /// <summary>
    /// The player consumed an item.
    /// </summary>
    public class Consume : Signal<Item>
    {
    }
}
