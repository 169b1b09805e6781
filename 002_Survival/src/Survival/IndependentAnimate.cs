/*
 * Coroutines that lerp a transform's local scale or an image's colour over a time given in
 * unscaled seconds, one step per frame. When the time is up they set the end value exactly.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Survival
{
    /// <summary>
    /// Animations that run in real time, whatever the game's time scale (a paused game too).
    /// </summary>
    public static class IndependentAnimate
    {
        public static IEnumerator AnimateTransition(Transform target, Vector3 from, Vector3 to, float time)
        {
            // A time of 0 or less skips the loop and jumps straight to the end. With time 0.5, a
            // frame at t = 0.25 lerps halfway.
            for (var t = 0f; t < time; t += Time.unscaledDeltaTime)
            {
                target.localScale = Vector3.Lerp(from, to, t / time);
                yield return null;
            }
            target.localScale = to;
        }

        public static IEnumerator AnimateColor(Image target, Color from, Color to, float time)
        {
            for (var t = 0f; t < time; t += Time.unscaledDeltaTime)
            {
                target.color = Color.Lerp(from, to, t / time);
                yield return null;
            }
            target.color = to;
        }
    }
}
