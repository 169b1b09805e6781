using Containers.Controllers;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Drawers;
using Zenject;

namespace Survival.Activities
{
    /// <summary>
    /// The player's tools and weapons: the arms that draw them, the weapons that hit and shoot, the
    /// eating of food, baits and fishing, all working on the player's belt; the photo mode's camera, the
    /// player's 3D model in its equipment, and the player's body as enemies see it.
    /// </summary>
    public class ActivitiesInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<Other.UnityHelper>().FromNewComponentOnNewGameObject().AsSingle();
            Container.Bind<Other.AudioPlayer>().FromComponentInHierarchy().AsSingle();
            Container.Bind<ArmsDrawer>().FromResourceCache("ArmsDrawer").AsSingle();
            Container.Bind<StackContainer>().FromMethod(Belt).WhenInjectedInto<Weapon>();
            Container.Bind<StackContainer>().FromMethod(Belt).WhenInjectedInto<Consumator>();
            Container.Bind<StackContainer>().FromMethod(Belt).WhenInjectedInto<Bait>();
            Container.Bind<Consumator>().AsSingle();
            Container.Bind<Consume>().AsSingle();
            Container.Bind<Scales.Helpers.ItemsForConsume>().AsSingle();
            Container.BindInterfacesAndSelfTo<EmptyHandWeapon>().AsSingle();
            // The hammer's building, the HUD's fourth (the body's) activity, where it puts one not bound to a thing.
            Container.Bind<Interfaces.IActivity>().FromMethod(c => c.Container.Resolve<Build>());
            // Picking up what lies in front of the player, another activity of the body's slot.
            Container.Bind<Pickup>().AsSingle();
            Container.Bind<Interfaces.IActivity>().FromMethod(c => c.Container.Resolve<Pickup>());
            // Opening the station in reach, another.
            Container.Bind<Station>().AsSingle();
            Container.Bind<Interfaces.IActivity>().FromMethod(c => c.Container.Resolve<Station>());
            // Picking up the drop container in reach, another.
            Container.Bind<PickupContainer>().AsSingle();
            Container.Bind<Interfaces.IActivity>().FromMethod(c => c.Container.Resolve<PickupContainer>());
            Container.Bind<Weapon>().AsSingle();
            Container.Bind<Axe>().AsSingle();
            Container.Bind<Hook>().AsSingle();
            Container.Bind<Bow>().AsSingle();
            Container.Bind<Pistol>().AsSingle();
            Container.Bind<Bait>().AsSingle();
            // Fishing: the rod's line (the scene's, in the sea's grass) and the bobber's panel; the rod's activity, on the HUD's buttons.
            Container.Bind<FishingDrawer>().FromComponentInHierarchy().AsSingle();
            Container.Bind<UIFishingBobber>().FromResourceCache("UIFishingBobber").AsSingle();
            Container.Bind<Windows.Panels.HudFishingBobber>().AsSingle();
            Container.Bind<Fishing>().AsSingle();
            Container.Bind<Interfaces.IActivity>().FromMethod(c => c.Container.Resolve<Fishing>());
            // Photo mode (its windows are the PhotoModeInstaller's): the scene's photo camera and the
            // file its photos are saved to.
            Container.Bind<PhotoMode.Camera.CameraManager>().FromComponentInHierarchy().AsSingle();
            Container.Bind<PhotoMode.Helper.FileTexture>().FromNewComponentOnNewGameObject().AsSingle();
            // The player's equipment and the model that wears it, turned by the touchpad.
            Container.Bind<Containers.IStorage>().WithId(Containers.Identity.Equipment)
                .FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().Equipment);
            Container.Bind<Player3d.Player3dView>().FromResourceCache("Player3dView").AsSingle();
            Container.Bind<Player3d.Player3dManager>().AsSingle();
            Container.Bind<Other.ArmorCorrection>().AsSingle();
            // The player's body as enemies see it: the constructions it stands in and the shaking of a hit.
            Container.Bind<Attack>().FromMethod(c => c.Container.Resolve<Views.Movement>().gameObject.AddComponent<Attack>()).AsSingle().NonLazy();
            Container.Bind<PlayerController>().FromMethod(c => c.Container.Resolve<Views.Movement>().gameObject.AddComponent<PlayerController>()).AsSingle().NonLazy();
            // A location's matching objects made into a garden bed as it is created.
            Container.BindInterfacesAndSelfTo<PlaceAsGardenbedManager>().AsSingle().NonLazy();
        }

        private static StackContainer Belt(InjectContext context) =>
            context.Container.Resolve<PlayerBackpacksManager>().GetBelt();
    }
}
