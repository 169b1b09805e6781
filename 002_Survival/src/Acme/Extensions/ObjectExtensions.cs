using UnityEngine;

namespace Acme.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The sprite kept in the resources under that name (its path there).
        /// </summary>
        public static Sprite LoadSprite(string name)
        {
            return Resources.Load<Sprite>(name);
        }

        /// <summary>
        /// Runs the action when there is one.
        /// </summary>
        public static void SafeInvoke(this System.Action action) => action?.Invoke();
    }
}
