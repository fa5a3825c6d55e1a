// Stand-in for Spine's Unity components (Spine.Unity): SkeletonRenderer holds the skeleton built from
// its SkeletonData, and SkeletonAnimation plays animations by name on its AnimationState each frame.
// Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

    public interface ISkeletonAnimation
    {
        event UpdateBonesDelegate UpdateComplete;

        Skeleton Skeleton { get; }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        /// <summary>The skeleton's make-up; a subclass that reads skeleton files sets it before Initialize.</summary>
        public SkeletonData skeletonData = new SkeletonData();

        [System.NonSerialized]
        public bool valid;

        [System.NonSerialized]
        public Skeleton skeleton;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        protected virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Builds the skeleton from skeletonData, again when overwrite is true.</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            skeleton = new Skeleton(skeletonData);
            valid = true;
        }
    }

    public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
    {
        public AnimationState state;
        public bool loop;
        public float timeScale = 1f;

        private string animationName;

        public event UpdateBonesDelegate UpdateComplete;

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        /// <summary>Setting another name starts that animation on track 0 with the current loop setting; an empty one clears the track.</summary>
        public string AnimationName
        {
            get { return animationName; }
            set
            {
                if (value == animationName)
                {
                    return;
                }
                animationName = value;
                if (string.IsNullOrEmpty(value))
                {
                    AnimationState.ClearTrack(0);
                }
                else
                {
                    AnimationState.SetAnimation(0, value, loop);
                }
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            base.Initialize(overwrite);
            state = new AnimationState(skeletonData);
            if (!string.IsNullOrEmpty(animationName))
            {
                state.SetAnimation(0, animationName, loop);
            }
        }

        protected virtual void Update()
        {
            if (!valid)
            {
                return;
            }
            state.Update(Time.deltaTime * timeScale);
            UpdateComplete?.Invoke(this);
        }
    }
}
