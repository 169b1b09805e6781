using Acme.Gui.Abstractions;

namespace Quests.UI
{
    /// <summary>
    /// The HUD panel of the new quest button (NewHudQuestManager's view).
    /// </summary>
    public class UINewHudQuestPanel : AbstractPanel
    {
    }
}
