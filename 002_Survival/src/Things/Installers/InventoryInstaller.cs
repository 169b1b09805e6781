using Acme.Gui.Signals;
using Containers;
using Containers.Controllers;
using DropContainers;
using Survival.Controllers.ActionWithItemsButtons;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views;
using Survival.Widgets;
using Survival.Windows;
using Things.Controllers;
using UnityEngine;
using Zenject;

namespace Things.Installers
{
    /// <summary>
    /// Zenject installer that registers the inventory bindings: the containers, the player's
    /// backpacks and the manager that puts the items given to the player into them, the backpack
    /// window with its inventory panel and the item action buttons.
    /// </summary>
    public class InventoryInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ContainersFactory>().AsSingle();
            Container.Bind<AddItemGroup>().AsSingle();
            Container.Bind<StackContainer>().FromMethod(PlayerContainer).WhenInjectedInto<PlayerBackpacksManager>();
            Container.Bind<PlayerBackpacksManager>().FromMethod(CreateBackpacks).AsSingle();
            Container.BindInterfacesAndSelfTo<InventoryManager>().AsSingle().NonLazy();
            Container.Bind<DropContainerManager>().AsSingle();
            Container.BindWindow<BackpackManager, UIBackpackView>("Prefabs/UI/Windows/Backpack");
            Container.Bind<UIInventoryPanelWithPlayerBackpacks>().FromComponentInNewPrefab(Resources.Load<UIInventoryPanelWithPlayerBackpacks>("Prefabs/UI/Panels/Inventory")).AsSingle();
            // The backpack window's inventory: the selected backpack's storage over the backpack's own cells.
            Container.Bind<IStorage>().FromMethod(ctx => new Containers.Models.Storage { Uid = ctx.Container.Resolve<PlayerBackpacksManager>().SelectedBackpack.Uid, Container = ctx.Container.Resolve<PlayerBackpacksManager>().Bag }).WhenInjectedInto<DragInventoryManagerExtendable>();
            Container.Bind<DragInventoryManagerExtendable.Transitions>().AsSingle();
            Container.BindInterfacesAndSelfTo<DragInventoryManagerExtendable>().AsSingle();
            Container.BindInterfacesAndSelfTo<ActionWithItemsManager>().AsSingle();
            // The inventory's info panel over the player's equipment, backpack and belt: it puts the things given in their places.
            // Bound for the managers that hold it (the shop, the studied crafts), not among the backpack window's panels: it
            // dresses the 3D player's preview, a model the blank prefab here lacks.
            Container.Bind<Survival.Views.Panels.UIInventoryInfoPanelNEW>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UIInventoryInfoPanelNEW>("Prefabs/UI/Panels/InventoryInfo")).AsSingle();
            Container.Bind<IStorage>().FromMethod(PlayerStorage).WhenInjectedInto<Survival.Windows.Panels.InventoryInfoManagerNEW>();
            Container.Bind<Survival.Windows.Panels.InventoryInfoManagerNEW.Transitions>().AsSingle();
            Container.Bind<Survival.Windows.Panels.InventoryInfoManagerNEW>().AsSingle();
            // The belt's rename popup the info panel opens.
            Container.BindWindow<ChangeNamePopupManager, Survival.Views.UIView.ChangeNamePopup>("Popups/ChangeName");
            Container.BindWindow<Survival.Windows.Panels.BackpackInfoManager, Survival.Views.UIPanels.UIBackpackInfoPanel>("Prefabs/UI/Windows/BackpackInfo");
            Container.Bind<Survival.Drag.InventoryTabSwitcher.InventoryTabChange>().AsSingle();
            Container.BindWindow<Survival.Drag.InventoryTabSwitcher.InventoryTabOpenManager, Survival.Drag.InventoryTabSwitcher.InventoryTabOpenWindow>("Prefabs/UI/Windows/InventoryTabOpen");
            Container.Bind<AddInventory>().FromMethod(CreateAddInventory).AsSingle();
            Container.Bind<Survival.Drag.InventoryTabSwitcher.InventoryTabSwitcherManager>().AsSingle();
            // The closed drop container's panel in the backpack window: it breaks the container open.
            Container.Bind<Survival.Views.UIPanels.UIDropContainerClosedPanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.UIPanels.UIDropContainerClosedPanel>("Prefabs/UI/Panels/DropContainerClosed")).AsSingle();
            Container.Bind<Survival.Windows.Panels.DropContainerManagerClosed.Transitions>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.DropContainerManagerClosed>().AsSingle();
            // The drops the player leaves at death, and the view their bags lie under.
            Container.Bind<DefaultNamespace.Survival.GameOver.DropFromPlayer.DropFromPlayerView>().FromNewComponentOnNewGameObject().AsSingle();
            Container.BindInterfacesAndSelfTo<DefaultNamespace.Survival.GameOver.DropFromPlayer.DropFromPlayerManager>().AsSingle();
            // The opened drop container's panel in the backpack window (its view is the drop container panel the
            // interaction objects bind): its things are taken all at once, or dragged.
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.DropContainerManagerOpened>().AsSingle();
        }

        /// <summary>
        /// The backpacks' _backpack, _belt and _equipment are the player's storages of those names
        /// (an empty container while the player has none).
        /// </summary>
        private static StackContainer PlayerContainer(InjectContext context)
        {
            var storage = context.Container.Resolve<ContainersFactory>().GetSavedContainer(context.MemberName.TrimStart('_'));
            return storage != null ? storage.Container : new StackContainer();
        }

        /// <summary>
        /// The info panel's _equipment, _belt and _backpack: the player's equipment, belt and selected backpack.
        /// </summary>
        private static IStorage PlayerStorage(InjectContext context)
        {
            var backpacks = context.Container.Resolve<PlayerBackpacksManager>();
            return context.MemberName == "_equipment" ? backpacks.Equipment : context.MemberName == "_belt" ? backpacks.GetBelt() : backpacks.SelectedBackpack;
        }

        /// <summary>
        /// The backpacks are set up from their settings as they are made, their bag registered as the player's.
        /// </summary>
        private static PlayerBackpacksManager CreateBackpacks(InjectContext context)
        {
            var backpacks = context.Container.Instantiate<PlayerBackpacksManager>();
            backpacks.Init();
            // The player's bag is the character's and the inventory named so.
            Survival.Character.Instance = new Survival.Character { Bag = backpacks.PlayerContainer };
            context.Container.Resolve<Things.Models.Items>().Storages[DefaultNamespace.Constant.Inventory.Bag] = new Containers.Models.Storage { Uid = DefaultNamespace.Constant.Inventory.Bag, Container = backpacks.PlayerContainer };
            return backpacks;
        }

        /// <summary>
        /// The extra storages unlocked are read as they are made.
        /// </summary>
        private static AddInventory CreateAddInventory(InjectContext context)
        {
            var addInventory = context.Container.Instantiate<AddInventory>();
            addInventory.Init();
            return addInventory;
        }
    }
}
