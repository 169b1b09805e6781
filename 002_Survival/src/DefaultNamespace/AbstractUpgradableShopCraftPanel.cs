using DefaultNamespace.Survival.AdditionalPanel;
using Survival.Interfaces;

namespace DefaultNamespace
{
    /// <summary>
    /// The upgradable crafting window's shop panel (CraftUpgradableManager looks its type up among
    /// its panels).
    /// </summary>
    public abstract class AbstractUpgradableShopCraftPanel : AbstractPanelManager, ICrafting
    {
    }
}
