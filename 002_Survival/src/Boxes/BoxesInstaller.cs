using Acme.Gui.Signals;
using Installers;
using Survival.Views.UIView;
using Survival.Windows;

namespace Boxes
{
    /// <summary>
    /// The game world's box windows: the main box and the prize it shows, the army box; and the popup that
    /// tells a purchase is done.
    /// </summary>
    public class BoxesInstaller : SimpleBaseMonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindWindow<MainBoxOpenManager, UIMainBoxOpenView>("Prefabs/UI/Boxes/MainBoxOpenWindow");
            Container.BindWindow<MainBoxPrizeOpenManager, UIMainBoxPrizeOpen>("Prefabs/UI/Boxes/MainBoxPrizeOpenWindow");
            Container.BindWindow<ArmyBoxOpenManager, UIArmyBoxOpenView>("Prefabs/UI/Boxes/ArmyBoxOpenWindow");
            Container.BindWindow<PurchaseDonePopupManager, PurchaseDonePopup>("Prefabs/UI/Shop/PurchaseDonePopup");
        }
    }
}
