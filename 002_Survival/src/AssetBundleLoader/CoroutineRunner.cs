using System.Collections;
using BrisaFen.Editor;
using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// Runs coroutines for static code on the shared coroutine container.
    /// </summary>
    public static class CoroutineRunner
    {
        public static Coroutine Start(IEnumerator routine)
        {
            return CoroutineContainer.GetContainer().StartCoroutine(routine);
        }
    }
}
