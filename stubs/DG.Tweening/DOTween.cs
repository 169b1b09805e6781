// Stand-in for DOTween's API (DG.Tweening): DOTween.To/Sequence/Kill/KillAll/Clear, DOVirtual, the
// settings and control extensions (SetEase, SetLoops, OnComplete, Kill, Play...) and the DOxxx shortcuts
// on Transform and the UI graphics. DG.Tweening.Settings holds the defaults new tweens take.
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Settings
{
    public static class DOTweenSettings
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
    }
}

namespace DG.Tweening
{
    public static class DOTween
    {
        public static float timeScale = 1f;

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make<float, FloatOptions>(getter, setter, endValue, duration, ValuePlugins.Float);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make<Vector3, VectorOptions>(getter, setter, endValue, duration, ValuePlugins.Vector3);
        }

        /// <summary>A virtual tween: calls the setter with values from startValue to endValue.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            var v = startValue;
            return To(() => v, x => { v = x; setter(x); }, endValue, duration);
        }

        public static Sequence Sequence() { return Defaults(new Sequence()); }

        public static int Kill(object targetOrId, bool complete = false)
        {
            var list = TweenManager.All.Where(t => t.Active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))).ToList();
            foreach (var t in list) t.Kill(complete);
            return list.Count;
        }

        public static int KillAll(bool complete = false)
        {
            var list = TweenManager.All.Where(t => t.Active).ToList();
            foreach (var t in list) t.Kill(complete);
            return list.Count;
        }

        public static int Complete(object targetOrId)
        {
            var list = TweenManager.All.Where(t => t.Active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))).ToList();
            foreach (var t in list) t.DoComplete();
            return list.Count;
        }

        /// <summary>Kills every tween without calling back.</summary>
        public static void Clear(bool destroy = false)
        {
            // destroy is ignored here; in DOTween, true also destroys its GameObject and resets
            // its settings.
            foreach (var t in TweenManager.All) { t.onKill = null; t.Kill(); }
        }

        /// <summary>Tweens are not pooled here, so there is no cache to clear.</summary>
        public static void ClearCachedTweens() { }

        internal static TweenerCore<T, T, TOptions> Make<T, TOptions>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, ValuePlugin<T> plugin)
            where TOptions : struct
        {
            return Defaults(new TweenerCore<T, T, TOptions>(getter, setter, endValue, duration, plugin));
        }

        static T Defaults<T>(T t) where T : Tween
        {
            if (!(t is Sequence)) t.EaseType = DOTweenSettings.defaultEaseType;
            t.AutoKill = DOTweenSettings.defaultAutoKill;
            return t;
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.To(x => onVirtualUpdate(x), from, to, duration);
        }

        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence().AppendInterval(delay).AppendCallback(callback);
            s.IgnoreTimeScale = ignoreTimeScale;
            return s;
        }
    }

    /// <summary>Settings and callbacks, set before or while a tween plays; each returns the tween.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.EaseType = ease; t.EaseCurve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween { t.EaseCurve = curve; return t; }
        /// <summary>
        /// A value below -1 is stored as given here, whereas DOTween turns it into -1, meaning
        /// infinite loops; both turn 0 into 1.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.Loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.LoopType = loopType; return t.SetLoops(loops); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.Delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.IsRelative = isRelative; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.IgnoreTimeScale = isIndependentUpdate; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>Kills the tween when the GameObject is destroyed.</summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween { t.Link = gameObject; t.HasLink = true; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        public static TweenerCore<T1, T2, TOptions> From<T1, T2, TOptions>(this TweenerCore<T1, T2, TOptions> t, bool isRelative = false)
            where TOptions : struct
        {
            t.SetFrom(t.RawEnd, isRelative);
            return t;
        }

        /// <summary>
        /// setImmediately is ignored here; in DOTween, true moves the target to fromValue at once,
        /// before the tween starts.
        /// </summary>
        public static TweenerCore<T1, T2, TOptions> From<T1, T2, TOptions>(this TweenerCore<T1, T2, TOptions> t, T1 fromValue, bool setImmediately = true, bool isRelative = false)
            where TOptions : struct
        {
            t.SetFrom(fromValue, isRelative);
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s.Insert(s.End, t); }
        public static Sequence Join(this Sequence s, Tween t) { return s.Insert(s.LastStart, t); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Insert(atPosition, t); }
        public static Sequence Prepend(this Sequence s, Tween t)
        {
            s.Prepend(t == null ? 0f : t.FullDuration);
            return s.Insert(0f, t);
        }
        public static Sequence AppendInterval(this Sequence s, float interval) { return s.InsertCallback(s.End + interval, null); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.InsertCallback(s.End, callback); }
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) { return s.InsertCallback(0f, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.InsertCallback(atPosition, callback); }
    }

    /// <summary>Control and queries on a tween that may be null or already killed.</summary>
    public static class TweenExtensions
    {
        public static bool IsActive(this Tween t) { return t != null && t.Active; }

        /// <summary>Ends the tween at its end value; nothing for a null tween.</summary>
        public static void Complete(this Tween t) { t?.DoComplete(); }
    }

    /// <summary>The DOxxx shortcuts: a tween whose target is the component it changes.</summary>
    public static class ShortcutExtensions
    {
        static TweenerCore<T, T, TOptions> On<T, TOptions>(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, ValuePlugin<T> plugin)
            where TOptions : struct
        {
            var t = DOTween.Make<T, TOptions>(getter, setter, end, duration, plugin);
            t.target = target;
            return t;
        }

        /// <summary>
        /// snapping is ignored here and in the other shortcuts that take it; DOTween rounds the
        /// tweened values to integers when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return On<Vector3, VectorOptions>(target, () => target.position, x => target.position = x, endValue, duration, ValuePlugins.Vector3);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return On<Vector3, VectorOptions>(target, () => target.position, x => target.position = new Vector3(target.position.x, x.y, target.position.z),
                new Vector3(0f, endValue, 0f), duration, YOnly(ValuePlugins.Vector3));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return On<Vector3, VectorOptions>(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, ValuePlugins.Vector3);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return On<Vector3, VectorOptions>(target, () => target.localPosition, x => target.localPosition = new Vector3(target.localPosition.x, x.y, target.localPosition.z),
                new Vector3(0f, endValue, 0f), duration, YOnly(ValuePlugins.Vector3));
        }

        /// <summary>Only y moves: the other axes of the end value are taken from the start.</summary>
        static ValuePlugin<Vector3> YOnly(ValuePlugin<Vector3> p)
        {
            return new ValuePlugin<Vector3>(p.Add, (a, b) => new Vector3(0f, a.y - b.y, 0f), p.Scale);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return On<Vector3, VectorOptions>(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration,
                ValuePlugins.Euler(mode == RotateMode.Fast));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return On<Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = x, endValue, duration, ValuePlugins.Vector3);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return On<Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = new Vector3(x.x, target.localScale.y, target.localScale.z),
                new Vector3(endValue, 0f, 0f), duration, new ValuePlugin<Vector3>((a, b) => a + b, (a, b) => new Vector3(a.x - b.x, 0f, 0f), (a, f) => a * f));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return On<Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = new Vector3(target.localScale.x, x.y, target.localScale.z),
                new Vector3(0f, endValue, 0f), duration, YOnly(ValuePlugins.Vector3));
        }

        /// <summary>Shakes the scale by the punch and back: the swing shrinks to nothing at the end.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            // elasticity is ignored here; in DOTween it sets how far the scale swings past its
            // start when bouncing back.
            var start = target.localScale;
            var swings = Mathf.Max(1, vibrato);
            return On<float, FloatOptions>(target, () => 0f,
                t => target.localScale = start + punch * (Mathf.Sin(t * Mathf.PI * swings) * (1f - t)),
                1f, duration, ValuePlugins.Float).SetEase(Ease.Linear);
        }

        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(target, () => target.position, x => target.position = x, endValue, jumpPower, numJumps, duration);
        }

        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(target, () => target.localPosition, x => target.localPosition = x, endValue, jumpPower, numJumps, duration);
        }

        /// <summary>Moves to the end in a line while rising and falling by jumpPower numJumps times.</summary>
        static Sequence Jump(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var jumps = Mathf.Max(1, numJumps);
            var line = getter();
            var move = On<Vector3, VectorOptions>(target, () => line, x => line = x, endValue, duration, ValuePlugins.Vector3).SetEase(Ease.Linear);
            var hop = On<float, FloatOptions>(target, () => 0f, t =>
            {
                var f = t * jumps % 1f;
                setter(line + Vector3.up * (jumpPower * 4f * f * (1f - f)));
            }, 1f, duration, ValuePlugins.Float).SetEase(Ease.Linear);
            var s = DOTween.Sequence().Append(move).Join(hop);
            s.target = target;
            s.EaseType = DOTweenSettings.defaultEaseType;
            return s;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            return On<Color, ColorOptions>(target, () => target.color, x => target.color = x, endValue, duration, ValuePlugins.Color);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            return On<Color, ColorOptions>(target, () => target.color, x => target.color = x,
                new Color(0f, 0f, 0f, endValue), duration, AlphaOnly());
        }

        /// <summary>Only alpha changes: the colour channels of the end value are taken from the start.</summary>
        static ValuePlugin<Color> AlphaOnly()
        {
            return new ValuePlugin<Color>((a, b) => a + b, (a, b) => new Color(0f, 0f, 0f, a.a - b.a), (a, f) => a * f);
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return On<float, FloatOptions>(target, () => target.alpha, x => target.alpha = x, endValue, duration, ValuePlugins.Float);
        }

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        {
            return On<float, FloatOptions>(target, () => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration, ValuePlugins.Float);
        }

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

        /// <summary>Completes the tweens whose target is this component; returns how many.</summary>
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target); }
    }
}
