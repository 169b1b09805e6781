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

        /// <summary>
        /// The object's component of the type, which it must have.
        /// </summary>
        public static T GetComponentObligatory<T>(this Component component) where T : class =>
            component.gameObject.GetComponentObligatory<T>();

        public static T GetComponentObligatory<T>(this GameObject gameObject) where T : class =>
            gameObject.GetComponent<T>() ?? throw new System.InvalidOperationException(typeof(T).Name + " on " + gameObject.name);

        /// <summary>
        /// The component of the type on the object named by that uid (null when there is none).
        /// </summary>
        public static T Get<T>(this string uid) where T : Component
        {
            var gameObject = GameObject.Find(uid);
            return gameObject ? gameObject.GetComponent<T>() : null;
        }

        /// <summary>
        /// A chain of animations of the object, run by Execute.
        /// </summary>
        public static GameObjectAnimation Animate(this GameObject gameObject) => new GameObjectAnimation(gameObject.transform);
    }
}
