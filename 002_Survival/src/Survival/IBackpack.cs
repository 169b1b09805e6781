using Acme.Gui.Interfaces;

namespace Survival
{
    /// <summary>
    /// A panel of the backpack window (inventory, stations, containers); the BackpackManager
    /// opens one at a time.
    /// </summary>
    public interface IBackpack : IPanel
    {
    }
}
