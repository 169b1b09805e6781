using Acme.Gui.Interfaces;

namespace Survival.Interfaces
{
    /// <summary>
    /// A panel of the quests window.
    /// </summary>
    public interface IQuest : IPanel
    {
    }
}
