using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Zenject;

namespace Survival.ShowFreeCoins
{
    /// <summary>
    /// The free coins: the window that gives dublons for a video.
    /// </summary>
    public class ShowFreeCoinsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindWindow<Survival.Windows.VideoForDublonsManager, Survival.Views.UIView.UIVideoForDublons>("Prefabs/UI/Windows/VideoForDublons");
        }
    }
}
