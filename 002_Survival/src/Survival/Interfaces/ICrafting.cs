using Acme.Gui.Interfaces;

namespace Survival.Interfaces
{
    /// <summary>
    /// A panel of the crafting window (recipes, info, studied crafts).
    /// </summary>
    public interface ICrafting : IPanel
    {
    }
}
