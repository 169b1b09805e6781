// Stand-in for Unity's Animator, AnimatorStateInfo, AnimationClip and AnimationEvent (Unity engine).
// Nothing is animated: an Animator keeps its parameters (bools, floats, triggers) and the state last
// played; the current state reads as a one-second clip started when it was entered. The clips its
// controller plays are the prefab's data, each named by the trigger or state that plays it: as one plays
// (at the animator's speed), its events are sent by name to the object's behaviours at their time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int NameHash;
        internal float Entered;
        public float length { get { return 1f; } }
        public float speed { get { return 1f; } }
        public float normalizedTime { get { return (Time.time - Entered) / length; } }
        public bool loop { get { return false; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == NameHash; }
    }

    /// <summary>A clip of an animator's controller: its length and the events it sends as it plays.</summary>
    [Serializable]
    public class AnimationClip
    {
        public string name;
        public float length = 1f;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    /// <summary>A clip's event: the function it calls on the object's behaviours, at its time in the clip.</summary>
    [Serializable]
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        AnimatorStateInfo _state = new AnimatorStateInfo { NameHash = StringToHash("Entry") };
        [SerializeField] AnimationClip[] _clips = new AnimationClip[0];
        AnimationClip _playing;
        float _clipTime;

        /// <summary>The clip of that trigger or state plays from its start (one at a time), its events sent as their time comes.</summary>
        void PlayClip(int hash)
        {
            var clip = _clips.FirstOrDefault(c => StringToHash(c.name) == hash);
            if (clip == null) return;
            if (_playing == null) EngineLoop.Updated += StepClip;
            _playing = clip;
            _clipTime = 0f;
        }

        void StepClip()
        {
            if (Destroyed || gameObject == null || _playing == null) { EngineLoop.Updated -= StepClip; return; }
            if (!isActiveAndEnabled) return;
            var clip = _playing;
            var from = _clipTime;
            _clipTime += Time.deltaTime * speed;
            if (_clipTime == from) return;
            foreach (var e in clip.events.Where(e => (from == 0f ? e.time >= 0f : e.time > from) && e.time <= _clipTime))
                gameObject.SendMessage(e.functionName);
            if (_playing == clip && _clipTime >= clip.length) { _playing = null; EngineLoop.Updated -= StepClip; }
        }

        public float speed { get; set; } = 1f;
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        /// <summary>A stable hash of a state or parameter name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                var h = (int)2166136261;
                foreach (var ch in name ?? "") h = (h ^ ch) * 16777619;
                return h;
            }
        }

        T Get<T>(int id) { return _parameters.TryGetValue(id, out var v) && v is T t ? t : default; }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { _parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { _parameters[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return Get<float>(id); }
        public void SetInteger(int id, int value) { _parameters[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return Get<int>(id); }
        /// <summary>A trigger stays set until reset (there are no transitions to use it up).</summary>
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { _parameters[id] = true; PlayClip(id); }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { _parameters[id] = false; }

        public void Play(string stateName) { Play(StringToHash(stateName)); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName)); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, 0, 0f); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            _state = new AnimatorStateInfo { NameHash = stateNameHash, Entered = Time.time - normalizedTime * _state.length };
            PlayClip(stateNameHash);
        }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return _state; }
        public bool IsInTransition(int layerIndex) { return false; }
        public void Rebind() { _parameters.Clear(); }
        public void StopPlayback() { }
        public void Update(float deltaTime) { }
    }
}
