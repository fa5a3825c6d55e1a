// Stand-in for the Unity engine: bodies, colliders and particles. There is no physics and no
// particle simulation: they are holders that keep what is set; a played particle system reads as
// playing until it is stopped.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Rigidbody's force methods leave velocity as it is. ParticleSystem keeps only a playing flag,
    /// a paused flag and its module settings, which MainModule and EmissionModule read and write on
    /// the owning system.
    /// </summary>
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public void AddForce(Vector3 force) { }
        public void AddForce(Vector3 force, ForceMode mode) { }
        public void AddTorque(Vector3 torque, ForceMode mode) { }
        public void AddRelativeTorque(Vector3 torque) { }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider?.gameObject; } }
        public Transform transform { get { return collider?.transform; } }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider?.gameObject; } }
        public Transform transform { get { return collider?.transform; } }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public class Joint2D : Behaviour
    {
        public float breakForce { get; set; } = float.PositiveInfinity;
        public float breakTorque { get; set; } = float.PositiveInfinity;
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        bool paused;

        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !playing; } }
        public bool isEmitting { get { return isPlaying; } }
        public float time { get; set; }
        /// <summary>
        /// Always 0, and time never advances on its own, where Unity counts live particles and
        /// moves time while playing.
        /// </summary>
        public int particleCount { get { return 0; } }
        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        internal float duration = 5f;
        internal bool loop = true;
        internal bool playOnAwake = true;
        internal float simulationSpeed = 1f;
        internal MinMaxGradient startColor = new MinMaxGradient(Color.white);
        internal MinMaxCurve startSize = new MinMaxCurve(1f);
        internal MinMaxCurve startLifetime = new MinMaxCurve(5f);
        internal MinMaxCurve startSpeed = new MinMaxCurve(5f);
        internal MinMaxCurve startDelay = new MinMaxCurve(0f);
        internal bool emissionEnabled = true;
        internal MinMaxCurve rateOverTime = new MinMaxCurve(10f);

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            playing = true;
            paused = false;
            if (withChildren) foreach (var child in GetComponentsInChildren<ParticleSystem>()) if (child != this) child.Play(false);
        }
        public void Pause() { Pause(true); }
        /// <summary>
        /// Children are not paused even when asked, unlike Unity.
        /// </summary>
        public void Pause(bool withChildren) { paused = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            playing = false;
            paused = false;
            if (withChildren) foreach (var child in GetComponentsInChildren<ParticleSystem>()) if (child != this) child.Stop(false, stopBehavior);
        }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        /// <summary>
        /// Follows isPlaying, so a paused or stopped system reads as dead; in Unity a system with
        /// living particles is alive.
        /// </summary>
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }
        public void Simulate(float t) { time = t; }
        /// <summary>
        /// The restart flag and children are ignored: time is set to t either way, where Unity adds
        /// t to the current time when restart is false.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { time = t; }
        public void Emit(int count) { }

        public struct MainModule
        {
            readonly ParticleSystem owner;
            internal MainModule(ParticleSystem owner) { this.owner = owner; }
            public float duration { get { return owner.duration; } set { owner.duration = value; } }
            public bool loop { get { return owner.loop; } set { owner.loop = value; } }
            public bool playOnAwake { get { return owner.playOnAwake; } set { owner.playOnAwake = value; } }
            public float simulationSpeed { get { return owner.simulationSpeed; } set { owner.simulationSpeed = value; } }
            public MinMaxGradient startColor { get { return owner.startColor; } set { owner.startColor = value; } }
            public MinMaxCurve startSize { get { return owner.startSize; } set { owner.startSize = value; } }
            public MinMaxCurve startLifetime { get { return owner.startLifetime; } set { owner.startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return owner.startSpeed; } set { owner.startSpeed = value; } }
            public MinMaxCurve startDelay { get { return owner.startDelay; } set { owner.startDelay = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem owner;
            internal EmissionModule(ParticleSystem owner) { this.owner = owner; }
            public bool enabled { get { return owner.emissionEnabled; } set { owner.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return owner.rateOverTime; } set { owner.rateOverTime = value; } }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; }
            public float constant { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { this.color = color; }
            public Color color { get; set; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
    }
}
