using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Survival.Views.UIView;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace Survival.ShowFreeCoins
{
    /// <summary>
    /// The free coins: the window that gives dublons for a video, the HUD button that opens it, and the bank's
    /// regular IAPs panel (its packs bought through the store, its video cell).
    /// </summary>
    public class ShowFreeCoinsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindWindow<Survival.Windows.VideoForDublonsManager, Survival.Views.UIView.UIVideoForDublons>("Prefabs/UI/Windows/VideoForDublons");
            Container.Bind<ShowFreeCoinsPanel>().FromComponentInNewPrefab(Resources.Load<ShowFreeCoinsPanel>("Prefabs/UI/Panels/ShowFreeCoins")).AsSingle();
            Container.Bind<ShowFreeCoinsManager.Transitions>().AsSingle();
            Container.Bind<ShowFreeCoinsManager.Set>().AsSingle();
            Container.Bind<ShowFreeCoinsManager.Hide>().AsSingle();
            Container.BindInterfacesAndSelfTo<ShowFreeCoinsManager>().AsSingle();
            Container.Bind<UIRegularIAPsPanel>().FromComponentInNewPrefab(Resources.Load<UIRegularIAPsPanel>("Prefabs/UI/Panels/RegularIAPs")).AsSingle();
            Container.Bind<RegularIAPsManager.Transitions>().AsSingle();
            Container.Bind<RegularIAPsManager>().AsSingle();
        }
    }
}
