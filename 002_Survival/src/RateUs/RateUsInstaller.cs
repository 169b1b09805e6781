using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using UnityEngine;
using Zenject;

namespace RateUs
{
    public class RateUsInstaller : MonoInstaller
    {
        [SerializeField] SendMailWindow _sendMailWindow;

        public override void InstallBindings()
        {
            // NonLazy makes the container build the controller at install time instead of waiting
            // for the first request.
            Container.BindInterfacesAndSelfTo<RateUsController>().AsSingle().NonLazy();
           Container.Bind<RateUsShow>().FromNewComponentOnNewGameObject().AsSingle();

            Container.BindSignal<OpenRateUsWindowSignal>();
            Container.BindInterfacesAndSelfTo<SendMailManager>().AsSingle();

            BindInterfaceWindow(_sendMailWindow);
            // Every RateUsWindowView prefab found under this Resources path gets its own binding;
            // if the folder is empty, none are bound.
            var prefabs = Resources.LoadAll<RateUsWindowView>("Gui/Prefabs/Windows/RateUs");
            for (int i = 0; i < prefabs.Length; i++)
                BindInterfaceWindow(prefabs[i]);
            // The window itself, on the rate-us prefab of that folder (the stand-in's LoadAll lists none).
            Container.BindWindow<RateUsWindowManager, RateUsWindowView>("Gui/Prefabs/Windows/RateUs");
        }

        void BindInterfaceWindow<T>(T prefab) where T : Object
        {
            // The prefab is instantiated through the container, so its injected fields are filled
            // in; AsCached keeps one instance for each binding.
            Container.BindInterfacesAndSelfTo<T>().FromMethod(x => x.Container.InstantiatePrefabForComponent<T>(prefab)).AsCached();

        }
    }
}
