using UnityEngine;

namespace Survival
{
    public static class ComponentExtensions
    {
        /// <summary>
        /// Turns the component's game object on or off.
        /// </summary>
        public static void SetActive(this Component component, bool value)
        {
            component.gameObject.SetActive(value);
        }

        /// <summary>
        /// The object's component of the type, added when it has none.
        /// </summary>
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.TryGetComponent<T>(out var component) ? component : gameObject.AddComponent<T>();
        }
    }
}
