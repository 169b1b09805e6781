using Acme.Gui.Signals;
using Installers;
using Survival.Views.UIView;
using Survival.Windows;

namespace Boxes
{
    /// <summary>
    /// The game world's box windows: the main box and the prize it shows, the army box, the lottery box; and the popup that
    /// tells a purchase is done, and the upgrade of a station for dublons.
    /// </summary>
    public class BoxesInstaller : SimpleBaseMonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindWindow<MainBoxOpenManager, UIMainBoxOpenView>("Prefabs/UI/Boxes/MainBoxOpenWindow");
            Container.BindWindow<MainBoxPrizeOpenManager, UIMainBoxPrizeOpen>("Prefabs/UI/Boxes/MainBoxPrizeOpenWindow");
            Container.BindWindow<ArmyBoxOpenManager, UIArmyBoxOpenView>("Prefabs/UI/Boxes/ArmyBoxOpenWindow");
            Container.BindWindow<DublonChestOpenManager, UIDublonChestOpenView>("Prefabs/UI/Boxes/DublonChestOpenWindow");
            Container.Bind<DublonChestOpenManager.Transitions>().AsSingle();
            Container.BindWindow<LotteryBoxWindowManager, UILotteryBoxWindow>("Prefabs/UI/Boxes/LotteryBoxWindow");
            Container.BindWindow<PurchaseDonePopupManager, PurchaseDonePopup>("Prefabs/UI/Shop/PurchaseDonePopup");
            // A station's upgrade for dublons asks on the yes/no popup the HUD binds.
            Container.BindInterfacesAndSelfTo<UpgradeForDublonsManager>().AsSingle();
        }
    }
}
