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
    }
}
