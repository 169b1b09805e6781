using UnityEngine;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// The windows that are plain scene views (a MonoBehaviour, no manager): found in the scene, shown and
    /// hidden by switching their object on and off.
    /// </summary>
    public static class WindowsControllerViews
    {
        public static T GetWindow<T>(this WindowsController windows) where T : Component => Object.FindObjectOfType<T>(true);

        public static void Show<T>(this WindowsController windows) where T : Component => windows.GetWindow<T>()?.gameObject.SetActive(true);

        public static void Hide<T>(this WindowsController windows) where T : Component => windows.GetWindow<T>()?.gameObject.SetActive(false);
    }
}
