// Stand-in for the Spine runtime's AnimationState and TrackEntry: tracks play animations by name
// for their length (from the skeleton data), loop or stop, and fire Complete at each end.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        public float TimeScale { get; set; } = 1f;
        public float TrackTime { get; set; }

        private int completedLoops;

        /// <summary>The time within the animation: wrapped while looping, held at the end otherwise.</summary>
        public float AnimationTime
        {
            get
            {
                var duration = Animation.Duration;
                if (duration <= 0f)
                {
                    return 0f;
                }
                return Loop ? TrackTime % duration : System.Math.Min(TrackTime, duration);
            }
        }

        internal void Update(float delta)
        {
            TrackTime += delta * TimeScale;
            var duration = Animation.Duration;
            var ends = duration <= 0f ? completedLoops + 1 : (int)(TrackTime / duration);
            if (!Loop)
            {
                ends = System.Math.Min(ends, 1);
            }
            while (completedLoops < ends)
            {
                completedLoops++;
                Complete?.Invoke(this);
            }
        }
    }

    public class AnimationState
    {
        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        /// <summary>
        /// Takes the skeleton data directly here; Spine's AnimationState takes an
        /// AnimationStateData, which also holds the mix times between animations.
        /// </summary>
        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public float TimeScale { get; set; } = 1f;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            // A name the skeleton data lacks becomes a zero-length animation here, which completes
            // on the next update; Spine's AnimationState throws an ArgumentException for an
            // unknown animation name.
            var entry = new TrackEntry
            {
                Animation = data.FindAnimation(animationName) ?? new Animation(animationName, 0f),
                Loop = loop,
            };
            tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex < tracks.Count)
            {
                tracks[trackIndex] = null;
            }
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public void Update(float delta)
        {
            foreach (var entry in tracks.ToArray())
            {
                entry?.Update(delta * TimeScale);
            }
        }
    }
}
