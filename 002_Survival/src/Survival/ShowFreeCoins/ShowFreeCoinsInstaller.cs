using Acme.Gui.Controllers;
using Zenject;

namespace Survival.ShowFreeCoins
{
    /// <summary>
    /// Binds nothing for this feature yet.
    /// </summary>
    public class ShowFreeCoinsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
        }
    }
}
