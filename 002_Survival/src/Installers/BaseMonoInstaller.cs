/*
 * Zenject installer base that fixes the binding order: InstallBindings runs the signal, window,
 * manager and remaining bindings in that order, each supplied by a subclass. BindWindow loads a
 * prefab from Resources by name and binds one shared instance created from it, placed under the
 * "Interface" or "Controls" transform group.
 */
namespace Installers
{
    public abstract class BaseMonoInstaller : Zenject.MonoInstaller
    {
        protected enum WindowType
        {
            Interface = 0,
            Control = 1,
        }
        protected abstract void InstallSignals();
        protected abstract void InstallWindows();
        protected abstract void InstallManagers();
        protected abstract void InstallOthers();
        public override void InstallBindings() { InstallSignals(); InstallWindows(); InstallManagers(); InstallOthers(); }
        private void BindInterfaceWindow<T>(T prefab) where T : UnityEngine.Object { Container.Bind<T>().FromComponentInNewPrefab(prefab).UnderTransformGroup("Interface").AsSingle(); }
        private void BindControllWindow<T>(T prefab) where T : UnityEngine.Object { Container.Bind<T>().FromComponentInNewPrefab(prefab).UnderTransformGroup("Controls").AsSingle(); }
        protected void BindWindow<T>(string prefabName, BaseMonoInstaller.WindowType type) where T : UnityEngine.Object
        {
            var prefab = UnityEngine.Resources.Load<T>(prefabName);
            // Any type other than Interface, Control included, goes under "Controls".
            if (type == WindowType.Interface) BindInterfaceWindow(prefab); else BindControllWindow(prefab);
        }
    }
}
