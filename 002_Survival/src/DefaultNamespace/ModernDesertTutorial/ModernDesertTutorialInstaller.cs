/*
 * Registers the desert tutorial steps with Zenject. Each class is bound as one shared instance to
 * ITutorialExe and to either ITickable or IInitializable, so the container drives its per-frame
 * ticks or its startup initialization.
 */
using DefaultNamespace.ModernQuestsSystem;
using Acme.Localization;
using Acme.Localization.Controllers;
using Zenject;

namespace DefaultNamespace.ModernDesertTutorial
{
    public class ModernDesertTutorialInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind(typeof(ITutorialExe), typeof(ITickable)).To<TutorialTakeOffExe>().AsSingle();
            Container.Bind(typeof(ITutorialExe), typeof(IInitializable)).To<TutorialGratitudes>().AsSingle();
            Container.Bind(typeof(ITutorialExe), typeof(IInitializable)).To<TutorialWaterCatcherLookAtExe>()
                .AsSingle();
        }
    }
}
