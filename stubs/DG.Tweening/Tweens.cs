// Stand-in for DOTween (DG.Tweening): tweens, tweeners and sequences that advance with the frame loop
// (EngineLoop.Updated, by Time.deltaTime, or the unscaled step with SetUpdate(true)), interpolate their
// value with the chosen ease, loop, and call OnStart/OnUpdate/OnStepComplete/OnComplete/OnKill.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc,
        InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    /// <summary>A timed change: delay, duration, loops and ease, with its callbacks.</summary>
    public abstract class Tween
    {
        public object id;
        public object target;
        public float timeScale = 1f;
        public TweenCallback onPlay, onPause, onStart, onUpdate, onStepComplete, onComplete, onKill;

        internal float Duration;
        internal float Delay;
        internal int Loops = 1;
        internal LoopType LoopType;
        internal Ease EaseType = Ease.OutQuad;
        internal AnimationCurve EaseCurve;
        internal bool AutoKill = true;
        internal bool IsRelative;
        internal bool IgnoreTimeScale;
        internal GameObject Link;
        internal bool HasLink;
        internal Sequence Parent;

        internal bool Active = true;
        internal bool Playing = true;
        internal bool Started;
        internal bool Completed;
        internal float Elapsed;
        internal int CompletedLoops;

        protected Tween() { TweenManager.Add(this); }

        /// <summary>Delay plus every loop; a tween that loops forever counts one loop (inside a sequence).</summary>
        internal float FullDuration { get { return Delay + Duration * (Loops < 0 ? 1 : Loops); } }

        internal virtual void Startup() { }
        internal abstract void Render(float easedTime, int loop);

        /// <summary>Moves to the given time (delay included) and calls the callbacks passed on the way.</summary>
        internal void Advance(float time)
        {
            if (!Active) return;
            Elapsed = time;
            if (Elapsed < Delay) return;
            // Unlike DOTween, which also calls onPlay when a tween first starts playing after its
            // delay, this stub calls only onStart at this point, so onPlay fires only from Play
            // after a Pause or from Restart.
            if (!Started) { Started = true; Startup(); onStart?.Invoke(); }
            var t = Elapsed - Delay;
            var done = Loops >= 0 && (Duration <= 0f || t >= Duration * Loops);
            int loop; float pos;
            if (done) { loop = Math.Max(Loops - 1, 0); pos = Duration; }
            else { loop = Duration > 0f ? (int)(t / Duration) : 0; pos = t - loop * Duration; }
            while (CompletedLoops < loop)
            {
                CompletedLoops++;
                if (LoopType == LoopType.Restart || LoopType == LoopType.Incremental) OnLoopRestart();
                onStepComplete?.Invoke();
                if (!Active) return;
            }
            var p = Duration > 0f ? pos / Duration : 1f;
            if (LoopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            Render(EaseCurve != null ? EaseCurve.Evaluate(p) : Easing.Evaluate(EaseType, p), loop);
            onUpdate?.Invoke();
            if (done && !Completed && Active)
            {
                Completed = true;
                CompletedLoops = Loops;
                onStepComplete?.Invoke();
                onComplete?.Invoke();
                if (AutoKill && Parent == null) Kill();
            }
        }

        internal virtual void OnLoopRestart() { }

        /// <summary>Back to the start: time 0, values as at the start.</summary>
        internal virtual void Reset()
        {
            Elapsed = 0f; CompletedLoops = 0; Completed = false;
            if (Started) Render(Easing.Evaluate(EaseType, 0f), 0);
        }

        internal void DoKill()
        {
            if (!Active) return;
            Active = false;
            TweenManager.Remove(this);
            onKill?.Invoke();
        }

        public void Kill(bool complete = false)
        {
            if (!Active) return;
            if (complete) DoComplete();
            if (Parent == null) DoKill(); else Active = false;
            OnKilled();
        }

        internal virtual void OnKilled() { }

        internal void DoComplete()
        {
            if (!Active || Completed) return;
            Advance(FullDuration);
        }

        public void Play() { if (Active && !Playing) { Playing = true; onPlay?.Invoke(); } }
        public void Pause() { if (Active && Playing) { Playing = false; onPause?.Invoke(); } }
        public void Restart(bool includeDelay = true)
        {
            if (!Active) return;
            Reset();
            if (!includeDelay) Elapsed = Delay;
            Playing = true;
            onPlay?.Invoke();
        }
        public bool IsPlaying() { return Active && Playing && !Completed; }
        public bool IsComplete() { return Completed; }
    }

    public abstract class Tweener : Tween
    {
        internal bool IsFrom;
    }

    /// <summary>A timeline of tweens and callbacks: each placed at a time, played as one tween.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float At, Tween Tween)> _items = new List<(float, Tween)>();
        readonly List<(float At, TweenCallback Call)> _callbacks = new List<(float, TweenCallback)>();
        float _last;
        float _lastTime = -1f;

        internal Sequence() { EaseType = Ease.Linear; }

        internal Sequence Insert(float at, Tween t)
        {
            if (t == null) return this;
            TweenManager.Remove(t);
            t.Parent = this;
            _items.Add((at, t));
            _last = at;
            Duration = Math.Max(Duration, at + t.FullDuration);
            return this;
        }

        internal Sequence InsertCallback(float at, TweenCallback call)
        {
            _callbacks.Add((at, call));
            Duration = Math.Max(Duration, at);
            return this;
        }

        internal Sequence Prepend(float length)
        {
            for (var i = 0; i < _items.Count; i++) _items[i] = (_items[i].At + length, _items[i].Tween);
            for (var i = 0; i < _callbacks.Count; i++) _callbacks[i] = (_callbacks[i].At + length, _callbacks[i].Call);
            _last += length;
            Duration += length;
            return this;
        }

        internal float End { get { return Duration; } }
        internal float LastStart { get { return _last; } }

        internal override void Render(float easedTime, int loop)
        {
            var time = easedTime * Duration;
            foreach (var (at, call) in _callbacks.ToArray())
                if (at > _lastTime && at <= time) call?.Invoke();
            foreach (var (at, t) in _items.ToArray())
                if (time >= at && t.Active) t.Advance(Math.Min(time - at, t.FullDuration));
            _lastTime = time;
        }

        internal override void OnLoopRestart()
        {
            _lastTime = -1f;
            foreach (var (_, t) in _items) if (t.Active) t.Reset();
        }

        internal override void Reset()
        {
            _lastTime = -1f;
            foreach (var (_, t) in _items) if (t.Active) t.Reset();
            Elapsed = 0f; CompletedLoops = 0; Completed = false;
        }

        internal override void OnKilled() { foreach (var (_, t) in _items) t.Active = false; }
    }

    /// <summary>Runs the tweens that stand alone (not in a sequence) once a frame.</summary>
    static class TweenManager
    {
        static readonly List<Tween> Tweens = new List<Tween>();
        static bool _hooked;

        internal static void Add(Tween t)
        {
            if (!_hooked) { _hooked = true; EngineLoop.Updated += Update; }
            Tweens.Add(t);
        }

        internal static void Remove(Tween t) { Tweens.Remove(t); }
        internal static List<Tween> All { get { return new List<Tween>(Tweens); } }

        static void Update()
        {
            foreach (var t in Tweens.ToArray())
            {
                if (!t.Active || t.Parent != null) continue;
                if (t.HasLink && t.Link == null) { t.Kill(); continue; }
                if (!t.Playing || t.Completed) continue;
                var dt = (t.IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) * t.timeScale * DOTween.timeScale;
                try { t.Advance(t.Elapsed + dt); }
                catch (Exception e) { Debug.LogWarning("DOTween: a tween's target failed and the tween was killed: " + e.Message); t.Kill(); }
            }
        }
    }

    static class Easing
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - Mathf.Pow(1f - t, 3f);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
                case Ease.InQuart: return Mathf.Pow(t, 4f);
                case Ease.OutQuart: return 1f - Mathf.Pow(1f - t, 4f);
                case Ease.InOutQuart: return t < 0.5f ? 8f * Mathf.Pow(t, 4f) : 1f - Mathf.Pow(-2f * t + 2f, 4f) / 2f;
                case Ease.InQuint: return Mathf.Pow(t, 5f);
                case Ease.OutQuint: return 1f - Mathf.Pow(1f - t, 5f);
                case Ease.InOutQuint: return t < 0.5f ? 16f * Mathf.Pow(t, 5f) : 1f - Mathf.Pow(-2f * t + 2f, 5f) / 2f;
                case Ease.InExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * t - 10f);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    return t <= 0f ? 0f : t >= 1f ? 1f : t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
                case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
                case Ease.OutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - Mathf.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
                case Ease.InBack: return (Back + 1f) * t * t * t - Back * t * t;
                case Ease.OutBack: return 1f + (Back + 1f) * Mathf.Pow(t - 1f, 3f) + Back * Mathf.Pow(t - 1f, 2f);
                case Ease.InOutBack:
                    {
                        const float c = Back * 1.525f;
                        return t < 0.5f
                            ? Mathf.Pow(2f * t, 2f) * ((c + 1f) * 2f * t - c) / 2f
                            : (Mathf.Pow(2f * t - 2f, 2f) * ((c + 1f) * (t * 2f - 2f) + c) + 2f) / 2f;
                    }
                case Ease.InElastic: return 1f - Evaluate(Ease.OutElastic, 1f - t);
                case Ease.OutElastic:
                    return t <= 0f ? 0f : t >= 1f ? 1f : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
                case Ease.InOutElastic:
                    return t < 0.5f ? Evaluate(Ease.InElastic, t * 2f) / 2f : 0.5f + Evaluate(Ease.OutElastic, t * 2f - 1f) / 2f;
                case Ease.InBounce: return 1f - Evaluate(Ease.OutBounce, 1f - t);
                case Ease.OutBounce:
                    {
                        const float n = 7.5625f, d = 2.75f;
                        if (t < 1f / d) return n * t * t;
                        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
                        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
                        t -= 2.625f / d; return n * t * t + 0.984375f;
                    }
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - Evaluate(Ease.OutBounce, 1f - 2f * t)) / 2f : (1f + Evaluate(Ease.OutBounce, 2f * t - 1f)) / 2f;
                default: return t;
            }
        }
    }
}
