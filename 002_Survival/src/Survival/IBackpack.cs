using Acme.Gui.Interfaces;

namespace Survival
{
    /// <summary>
    /// A panel of the backpack window (inventory, stations, containers); the BackpackManager
    /// opens one at a time.
    /// </summary>
    public interface IBackpack : IPanel
    {
        /// <summary>
        /// The name the backpack window opens the panel by (its uid).
        /// </summary>
        string Name => Uid;

        /// <summary>
        /// The backpack window opens the panel: it is attached under the window's place for it and
        /// listens.
        /// </summary>
        void Open() => Open(null);

        void Open(UnityEngine.Transform parent)
        {
            Attach(parent);
            Listen();
        }
    }
}
