/*
 * ScriptableObject installer with the same window types and window-binding helpers as the
 * MonoBehaviour installer base, but the helper bodies are empty, so calling them binds nothing.
 */
namespace Installers
{
    public class BaseViewInstaller : Zenject.ScriptableObjectInstaller<BaseViewInstaller>
    {
        protected enum WindowType
        {
            Interface = 0,
            Control = 1,
        }
        protected void BindControllWindow<T>(T prefab) where T : UnityEngine.Object { }
        protected void BindInterfaceWindow<T>(T prefab) where T : UnityEngine.Object { }
        protected void BindWindow<T>(string prefabName, BaseViewInstaller.WindowType type) where T : UnityEngine.Object { }
    }
}
