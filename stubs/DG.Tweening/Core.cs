// Stand-in for DOTween's value tweeners (DG.Tweening.Core, .Plugins.Core, .Plugins.Options): a
// TweenerCore reads its start value through a getter when it starts and writes the interpolated value
// through a setter each frame.
using System;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> _getter;
        readonly DOSetter<T1> _setter;
        readonly ValuePlugin<T1> _plugin;
        public T1 startValue;
        public T1 endValue;
        T1 _changeValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, float duration, ValuePlugin<T1> plugin)
        {
            _getter = getter; _setter = setter; this.endValue = endValue; Duration = duration; _plugin = plugin;
        }

        internal override void Startup()
        {
            if (IsFrom) return;
            startValue = _getter();
            if (IsRelative) { _changeValue = endValue; endValue = _plugin.Add(startValue, endValue); }
            else _changeValue = _plugin.Sub(endValue, startValue);
        }

        /// <summary>Plays from the given value (or from the end value) to the value it has now.</summary>
        internal void SetFrom(T1 from, bool relative)
        {
            var now = _getter();
            endValue = now;
            startValue = relative ? _plugin.Add(now, from) : from;
            _changeValue = _plugin.Sub(endValue, startValue);
            IsFrom = true;
            _setter(startValue);
        }

        internal T1 RawEnd { get { return endValue; } }

        internal override void Render(float easedTime, int loop)
        {
            var from = startValue;
            if (LoopType == LoopType.Incremental && loop > 0) from = _plugin.Add(from, _plugin.Scale(_changeValue, loop));
            _setter(_plugin.Evaluate(from, _changeValue, easedTime));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
}

namespace DG.Tweening.Plugins.Core
{
    /// <summary>How a value type is interpolated: start + change * t, plus the sums relative tweens need.</summary>
    public class ValuePlugin<T>
    {
        readonly Func<T, T, T> _add, _sub;
        readonly Func<T, float, T> _scale;
        readonly Func<T, T, float, T> _evaluate;

        public ValuePlugin(Func<T, T, T> add, Func<T, T, T> sub, Func<T, float, T> scale, Func<T, T, float, T> evaluate = null)
        {
            _add = add; _sub = sub; _scale = scale;
            _evaluate = evaluate ?? ((from, change, t) => _add(from, _scale(change, t)));
        }

        public T Add(T a, T b) { return _add(a, b); }
        public T Sub(T a, T b) { return _sub(a, b); }
        public T Scale(T a, float f) { return _scale(a, f); }
        public T Evaluate(T from, T change, float t) { return _evaluate(from, change, t); }
    }

    public static class ValuePlugins
    {
        public static readonly ValuePlugin<float> Float = new ValuePlugin<float>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
        public static readonly ValuePlugin<Vector2> Vector2 = new ValuePlugin<Vector2>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
        public static readonly ValuePlugin<Vector3> Vector3 = new ValuePlugin<Vector3>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
        public static readonly ValuePlugin<Color> Color = new ValuePlugin<Color>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);

        /// <summary>Euler angles; the shortest way round unless the change is meant to go beyond 360.</summary>
        public static ValuePlugin<Vector3> Euler(bool shortest)
        {
            return new ValuePlugin<Vector3>((a, b) => a + b,
                (a, b) => shortest
                    ? new UnityEngine.Vector3(Mathf.DeltaAngle(b.x, a.x), Mathf.DeltaAngle(b.y, a.y), Mathf.DeltaAngle(b.z, a.z))
                    : a - b,
                (a, f) => a * f);
        }
    }
}
