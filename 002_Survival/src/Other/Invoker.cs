using System;
using System.Collections;
using UnityEngine;

namespace Other
{
    /// <summary>
    /// A scene-independent object that runs delayed and conditional calls (and coroutines) for
    /// classes that are not MonoBehaviours. Made on first use and kept across scene loads.
    /// </summary>
    public class Invoker : MonoBehaviour
    {
        private static Invoker _instance;

        public static Invoker Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("Invoker");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<Invoker>();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Calls the action once the condition stops holding (at once when it already doesn't).
        /// </summary>
        public void WaitWhile(Func<bool> condition, Action<Invoker> action)
        {
            StartCoroutine(Run(new UnityEngine.WaitWhile(condition), action));
        }

        /// <summary>
        /// Calls the action once, after the delay in seconds.
        /// </summary>
        public void Once(float delay, Action<Invoker> action)
        {
            StartCoroutine(Run(new WaitForSeconds(delay), action));
        }

        private IEnumerator Run(object wait, Action<Invoker> action)
        {
            yield return wait;
            action?.Invoke(this);
        }
    }
}
