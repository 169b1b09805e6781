// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine): a coroutine is stepped
// once a frame by EngineLoop and waits on what it yields.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour _owner;
        internal readonly IEnumerator Routine;
        object _waitingOn;
        public bool Done { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { _owner = owner; Routine = routine; }

        internal void Stop() { Done = true; _owner.Coroutines.Remove(this); }

        internal void Step()
        {
            if (Done || Waiting()) return;
            bool more;
            try { more = Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { Stop(); return; }
            _waitingOn = Routine.Current;
            if (_waitingOn is WaitForSeconds w) w.Until = (w.Realtime ? Time.realtimeSinceStartup : Time.time) + w.Seconds;
            if (_waitingOn is IEnumerator nested) _waitingOn = _owner.StartCoroutine(nested);
        }

        bool Waiting()
        {
            switch (_waitingOn)
            {
                case WaitForSeconds w: return (w.Realtime ? Time.realtimeSinceStartup : Time.time) < w.Until;
                case Coroutine c: return !c.Done;
                case CustomYieldInstruction y: return y.keepWaiting;
                case AsyncOperation a: return !a.isDone;
                // Anything else, WaitForEndOfFrame and WaitForFixedUpdate included, resumes at the
                // next Step, whereas Unity resumes those at the end of the current frame and after
                // the next physics step.
                default: return false;
            }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        internal readonly bool Realtime;
        internal float Until;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
        internal WaitForSeconds(float seconds, bool realtime) { Seconds = seconds; Realtime = realtime; }
    }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return !_predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return _predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Operations start done, so yielding one never waits unless internal code clears isDone,
        /// whereas a Unity operation starts unfinished.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else Completed += value; }
            remove { Completed -= value; }
        }
        internal event Action<AsyncOperation> Completed;
        internal void Finish() { isDone = true; Completed?.Invoke(this); }
    }
}
