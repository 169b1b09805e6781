using System;
using System.Collections;
using UnityEngine;

namespace Other
{
    public static class DelayExtensions
    {
        /// <summary>
        /// Calls the method after the given seconds, while the behaviour lives.
        /// </summary>
        public static void DelayMethod(this MonoBehaviour behaviour, float seconds, Action method)
        {
            behaviour.StartCoroutine(Delay(seconds, method));
        }

        private static IEnumerator Delay(float seconds, Action method)
        {
            yield return new WaitForSeconds(seconds);
            method();
        }
    }
}
