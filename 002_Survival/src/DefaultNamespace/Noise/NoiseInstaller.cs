/*
 * Zenject installer for the noise feature. It binds the serialized NoiseSettings and declares
 * three signals. It builds the indicator view from the settings' prefab together with its manager,
 * and binds NoiseManager to its interfaces so the container calls its Initialize, Tick and
 * Dispose.
 */
using System.Collections.Generic;
using Acme.Extensions;
using DefaultNamespace.Noise.Data;
using DefaultNamespace.Noise.Indicator;
using Installers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Noise
{
    public class NoiseInstaller : SimpleBaseMonoInstaller
    {
        [SerializeField] private NoiseSettings _noiseSettings;

        public override void InstallBindings()
        {
            // Injected into both NoiseManager and NoiseIndicatorManager.
            Container.BindInstance(_noiseSettings);
            InstallSignals();
            InstallIndicator();

            Container.BindInterfacesAndSelfTo<NoiseManager>().AsSingle();
        }

        private void InstallSignals()
        {
            BindSignal<NoiseHappened>();
            BindSignal<AnxietyMax>();
            BindSignal<AnxietyDrop>();
        }

        private void InstallIndicator()
        {
            // A list holding only the indicator prefab, bound as List<GameObject>.
            List<GameObject> simpleAssetsForUi = new List<GameObject>()
            { _noiseSettings.Indicator };
            Container.BindInstance(simpleAssetsForUi);
            // The default scene name string, bound under the ZenjectUtils.SceneName id.
            Container.BindInstance(nameof(SceneName.Default)).WithId(ZenjectUtils.SceneName);
            // Instantiates the indicator prefab once and resolves its NoiseIndicatorView
            // component.
            Container.Bind<NoiseIndicatorView>().FromComponentInNewPrefab(_noiseSettings.Indicator).AsSingle();
            Container.BindInterfacesAndSelfTo<NoiseIndicatorManager>().AsSingle();

            Container.DeclareSignal<IHudInitializationFinished>();
            Container.Bind<HudManagerHelper>().AsSingle();
        }
    }
}
