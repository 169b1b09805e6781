using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines the views start for timed actions.
/// </summary>
public static class CoroutineUtils
{
    /// <summary>
    /// Waits the given seconds, then calls back with them.
    /// </summary>
    public static IEnumerator WaitCoroutine(Action<float> onDone, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        onDone(seconds);
    }
}
