using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// Waits that an async method awaits, run by the frame loop.
    /// </summary>
    public static class Awaiters
    {
        public static Task Second => Seconds(1f);

        public static Task Seconds(float seconds)
        {
            var done = new TaskCompletionSource<bool>();
            CoroutineRunner.Start(Wait(seconds, done));
            return done.Task;
        }

        private static IEnumerator Wait(float seconds, TaskCompletionSource<bool> done)
        {
            yield return new WaitForSeconds(seconds);
            done.SetResult(true);
        }
    }
}
