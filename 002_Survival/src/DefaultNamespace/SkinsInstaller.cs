/*
 * Resets player prefs for a new version, then registers the skin services in the Zenject
 * container.
 */
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class SkinsInstaller : MonoInstaller
    {
        [SerializeField] SkinsData _skins;
        
        public override void InstallBindings()
        {
            // Runs inside InstallBindings ahead of every binding, so no service bound here is
            // built before the reset.
            var reset = new PlayerPrefsResetter();
            reset.ResetPlayerPrefsIfIsNewVersion();
            
            // All the bindings are singletons, so the selector, the manager and the saver share
            // one SkinsData instance.
            Container.Bind<SkinsData>()
                .FromInstance(_skins)
                .AsSingle();
            
            Container.Bind<ISkins>()
                .To<SkinsManager>()
                .AsSingle();
            
            // Wherever SkinsSelectDataSaver is injected, it is resolved as
            // SkinsSelectDataSaverPrefs.
            Container.Bind<SkinsSelectDataSaver>()
                .To<SkinsSelectDataSaverPrefs>()
                .AsSingle();
            
            Container.Bind<ISkinsSelector>()
                .To<SkinsSelectManager>()
                .AsSingle();

            Container.Bind<ISkinBuy>()
                .To<SkinsBuyManager>()
                .AsSingle();
        }
    }
}
