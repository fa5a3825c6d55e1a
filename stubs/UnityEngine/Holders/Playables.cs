// Stand-in for the Unity engine: the playables of timelines. Nothing plays them here: a graph holds
// the behaviours created in it, and an asset creates its playable as the code says.
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }

    public enum DirectorWrapMode
    {
        Hold = 0,
        Loop = 1,
        None = 2
    }

    public struct FrameData
    {
        public float deltaTime { get; set; }
        public float weight { get; set; }
        public float effectiveSpeed { get; set; }
    }

    public struct PlayableGraph
    {
        internal List<object> behaviours;
        public static PlayableGraph Create() { return new PlayableGraph { behaviours = new List<object>() }; }
        public static PlayableGraph Create(string name) { return Create(); }
        internal IExposedPropertyTable resolver;
        public IExposedPropertyTable GetResolver() { return resolver; }
        public void SetResolver(IExposedPropertyTable value) { resolver = value; }
        public bool IsValid() { return behaviours != null; }
        /// <summary>
        /// Destroy nulls the list in this copy only. Other copies of the struct, including those
        /// held by playables, stay valid, and no OnPlayableDestroy is called. In Unity a graph is a
        /// shared handle, so destroying it invalidates every copy and destroys its playables.
        /// </summary>
        public void Destroy() { behaviours = null; }
    }

    public struct Playable
    {
        internal object behaviour;
        internal PlayableGraph graph;
        public static Playable Null { get { return new Playable(); } }
        public static Playable Create(PlayableGraph graph) { return new Playable { graph = graph }; }
        /// <summary>
        /// The input count is ignored and GetInputCount gives 0, unlike Unity, where the playable
        /// gets that many inputs.
        /// </summary>
        public static Playable Create(PlayableGraph graph, int inputCount) { return Create(graph); }
        public PlayableGraph GetGraph() { return graph; }
        public bool IsValid() { return graph.IsValid(); }
        /// <summary>
        /// Time and duration are fixed at 0 in this stub; in Unity they report the playable's local
        /// time and set duration.
        /// </summary>
        public double GetTime() { return 0; }
        public double GetDuration() { return 0; }
        public int GetInputCount() { return 0; }
    }

    public interface IPlayableBehaviour
    {
        void OnGraphStart(Playable playable);
        void OnGraphStop(Playable playable);
        void OnPlayableCreate(Playable playable);
        void OnPlayableDestroy(Playable playable);
        void OnBehaviourPlay(Playable playable, FrameData info);
        void OnBehaviourPause(Playable playable, FrameData info);
        void PrepareFrame(Playable playable, FrameData info);
        void ProcessFrame(Playable playable, FrameData info, object playerData);
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour, ICloneable
    {
        public virtual void OnGraphStart(Playable playable) { }
        public virtual void OnGraphStop(Playable playable) { }
        public virtual void OnPlayableCreate(Playable playable) { }
        public virtual void OnPlayableDestroy(Playable playable) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
        public virtual void PrepareFrame(Playable playable, FrameData info) { }
        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
        public virtual object Clone() { return MemberwiseClone(); }
    }

    public struct ScriptPlayable<T> where T : class, IPlayableBehaviour, new()
    {
        Playable playable;

        public static ScriptPlayable<T> Create(PlayableGraph graph) { return Create(graph, new T()); }
        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount) { return Create(graph, new T()); }
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template) { return Create(graph, template, 0); }
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount)
        {
            T behaviour = template is ICloneable c ? (T)c.Clone() : template ?? new T();
            graph.behaviours?.Add(behaviour);
            var result = new ScriptPlayable<T> { playable = new Playable { behaviour = behaviour, graph = graph } };
            behaviour.OnPlayableCreate(result.playable);
            return result;
        }

        public T GetBehaviour() { return playable.behaviour as T; }
        public static implicit operator Playable(ScriptPlayable<T> playable) { return playable.playable; }
    }

    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(PropertyName id, out bool idValid);
        void SetReferenceValue(PropertyName id, Object value);
    }

    public interface IPlayableAsset
    {
        double duration { get; }
        Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        public virtual double duration { get { return 0; } }
    }

    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        readonly Dictionary<PropertyName, Object> references = new Dictionary<PropertyName, Object>();

        public PlayableAsset playableAsset { get; set; }
        public PlayState state { get; private set; }
        public DirectorWrapMode extrapolationMode { get; set; }
        public double time { get; set; }
        public double duration { get { return playableAsset != null ? playableAsset.duration : 0; } }
        public PlayableGraph playableGraph { get; private set; }

        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> stopped;

        /// <summary>
        /// Play only changes the state and raises played. No graph is built, so playableGraph stays
        /// default and no behaviour callbacks run, unlike Unity.
        /// </summary>
        public void Play() { state = PlayState.Playing; played?.Invoke(this); }
        public void Play(PlayableAsset asset) { playableAsset = asset; Play(); }
        public void Pause() { state = PlayState.Paused; }
        public void Resume() { state = PlayState.Playing; }
        public void Stop() { state = PlayState.Paused; time = 0; stopped?.Invoke(this); }
        public void Evaluate() { }

        public Object GetReferenceValue(PropertyName id, out bool idValid)
        {
            idValid = references.TryGetValue(id, out var value);
            return value;
        }
        public void SetReferenceValue(PropertyName id, Object value) { references[id] = value; }
    }
}

namespace UnityEngine
{
    public struct PropertyName : IEquatable<PropertyName>
    {
        readonly string name;
        public PropertyName(string name) { this.name = name; }
        public static implicit operator PropertyName(string name) { return new PropertyName(name); }
        public bool Equals(PropertyName other) { return name == other.name; }
        public override bool Equals(object other) { return other is PropertyName p && Equals(p); }
        public override int GetHashCode() { return name?.GetHashCode() ?? 0; }
        public override string ToString() { return name; }
    }

    // A reference to a scene object that a timeline asset resolves through its director.
    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
        public Object defaultValue;

        public T Resolve(Playables.IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                Object value = resolver.GetReferenceValue(exposedName, out bool valid);
                if (valid) return value as T;
            }
            return defaultValue as T;
        }
    }
}
