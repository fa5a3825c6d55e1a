// Stand-in for the Unity engine: Animator and Animation. Nothing moves: they keep the parameters,
// states and clips set on them, and a played state reads as playing until its clip's length has
// passed (an unknown clip has no length, so it ends at once). A legacy Animation advances its
// playing state's time each frame by its speed, and sends its clip's events to the object when
// their time is reached, as the engine does; time set by a script skips the events it jumps over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Animator and Animation keep their state in plain fields and dictionaries and read the time
    /// from Time.time or Time.deltaTime only when asked. The engine's state machine, transitions,
    /// blending and layers are absent, so every query answers for one layer and one current state.
    /// </summary>
    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;

        /// <summary>
        /// All three hashes give the one state-name hash, where Unity's full path hash also covers
        /// the layer name; speed, loop and tag hash below are fixed values, not the state's.
        /// </summary>
        public int fullPathHash { get { return m_Name; } }
        public int shortNameHash { get { return m_Name; } }
        public int nameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return 1f; } }
        public bool loop { get { return false; } }
        public int tagHash { get { return 0; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == m_Name || Animator.StringToHash(name.Split('.').Last()) == m_Name; }
        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;
        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return m_Weight; } }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get { overrides.TryGetValue(name, out var c); return c; } set { overrides[name] = value; } }
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly Dictionary<int, float> stateStart = new Dictionary<int, float>();
        int currentState;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized { get { return runtimeAnimatorController != null; } }
        public int layerCount { get { return 1; } }

        /// <summary>
        /// The numbers this hash gives are not the ones Unity's StringToHash gives, so a hash
        /// copied as a constant from the engine will not match a state or parameter here.
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = 23;
                foreach (char c in name ?? "") hash = hash * 31 + c;
                return hash;
            }
        }

        /// <summary>
        /// A trigger stays true until ResetTrigger or Rebind, since no transition here ever
        /// consumes it as Unity's does.
        /// </summary>
        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
        public void SetTrigger(int id) { parameters[id] = true; }
        public void ResetTrigger(string name) { parameters[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { parameters[id] = false; }
        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return parameters.TryGetValue(id, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { parameters[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return parameters.TryGetValue(id, out var v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return parameters.TryGetValue(id, out var v) && v is int i ? i : 0; }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
        /// <summary>
        /// The layer argument is ignored.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            currentState = stateNameHash;
            stateStart[stateNameHash] = Time.time - normalizedTime * ClipLength(stateNameHash);
        }
        /// <summary>
        /// Cross-fades switch at once: the transition duration is ignored and IsInTransition stays
        /// false.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { Play(stateName, layer, normalizedTimeOffset); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration) { Play(stateHashName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }
        public void Rebind() { parameters.Clear(); currentState = 0; }
        /// <summary>
        /// Does nothing, unlike Unity, where it steps the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }
        public bool HasState(int layerIndex, int stateID) { return ClipLength(stateID) > 0f || stateStart.ContainsKey(stateID); }

        float ClipLength(int stateHash)
        {
            var clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && StringToHash(c.name) == stateHash);
            return clip != null ? clip.length : 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length = ClipLength(currentState);
            float start = stateStart.TryGetValue(currentState, out var s) ? s : 0f;
            return new AnimatorStateInfo
            {
                m_Name = currentState,
                m_Length = length,
                m_NormalizedTime = length > 0f ? (Time.time - start) * speed / length : 1f
            };
        }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            var clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && StringToHash(c.name) == currentState);
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { m_Clip = clip, m_Weight = 1f } };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        public void SetLayerWeight(int layerIndex, float weight) { }
        public int GetLayerIndex(string layerName) { return 0; }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public AnimationClip clip { get; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        string playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                var state = states.FirstOrDefault(s => s.name == name);
                if (state == null && clip != null && clip.name == name) states.Add(state = new AnimationState(clip, name));
                return state;
            }
        }

        public bool isPlaying { get { return playing != null && IsPlaying(playing); } }
        public bool IsPlaying(string name)
        {
            if (playing != name) return false;
            var state = this[name];
            return state != null && (state.wrapMode == WrapMode.Loop || state.time < state.length);
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(clip, newName));
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public int GetClipCount() { return states.Count; }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }

        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// The play mode is ignored: only one state plays at a time, so starting one stops every
        /// other.
        /// </summary>
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var state = this[animation];
            if (state == null) return false;
            if (!IsPlaying(animation)) state.time = 0f;
            playing = animation;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        /// <summary>
        /// Plays the clip at once instead of queueing it after the current one, and returns the
        /// shared state rather than a queued copy as Unity does.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public void Rewind() { var state = playing == null ? null : this[playing]; if (state != null) state.time = 0f; }
        /// <summary>
        /// Empty: no pose is applied, unlike Unity's Sample.
        /// </summary>
        public void Sample() { }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

        void Update()
        {
            var state = playing == null ? null : this[playing];
            if (state == null) return;
            float from = state.time;
            float to = from + Time.deltaTime * state.speed;
            bool loop = state.wrapMode == WrapMode.Loop;
            if (!loop) to = Mathf.Min(to, state.length);
            state.time = to;
            if (state.clip != null)
                foreach (var e in state.clip.events)
                    if (e.time >= from && (e.time < to || !loop && to >= state.length && e.time <= to) && to > from)
                    {
                        object value = e.objectReferenceParameter ?? (object)(e.stringParameter ?? (e.intParameter != 0 ? (object)e.intParameter : e.floatParameter));
                        if (e.stringParameter == null && e.objectReferenceParameter == null && e.intParameter == 0 && e.floatParameter == 0f) value = null;
                        gameObject.SendMessage(e.functionName, value, SendMessageOptions.DontRequireReceiver);
                    }
            if (loop && state.length > 0f && state.time >= state.length) state.time -= state.length;
        }
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }
}
