/*
 * Plays a legacy AnimationClip on an Animation component as a track of a timeline-like effect,
 * starting the clip at an offset taken from the inherited thisTime. Setup is checked once, on the
 * first enable or skip; if it fails the component disables itself and later calls return early.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UnityEngine;

namespace Effect.TimeLineLike
{
    public class TimeLineLikeAnimation : TimeLineLikeTrack
    {
        [SerializeField]
        new Animation animation;
        [SerializeField]
        AnimationClip clip;
        [SerializeField]
        float startTime;

        bool initialized;
        bool errCheck  = true;

        /// <summary>
        /// The checks run only once: initialized is set before them, so a failed check is not
        /// retried even if the fields are assigned later.
        /// </summary>
        void Initialize()
        {
            if (initialized)
            {
                return;
            }
            initialized=true;

            if (animation==null || clip == null)
            {
                enabled=false;
                errCheck = true;
                return;
            }
            if (!clip.legacy)
            {
                Debug.LogError(gameObject.name+ "(AnimationStart) : Clip is not legacy. \""+clip.name+".clip\"");
                enabled=false;
                errCheck=true;
                return;
            }
            errCheck=false;
        }

        protected override void OnEnable()
        {
            base.OnEnable ();
            Initialize();

            if (errCheck)
            {
                return;
            }

            Play();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (errCheck)
            {
                return;
            }

            // On disable the clip's state is moved to its end.
            animation[clip.name].time = clip.length;
        }

        void Play()
        {
            animation.gameObject.SetActive(true);
            animation.AddClip(clip, clip.name);
            animation.Play(clip.name);
            // Example: with thisTime 1.5 and startTime 0.5 the clip starts 1.0 seconds in.
            animation[clip.name].time = thisTime - startTime;
        }

        public override void Skip(float skipTime)
        {
            base.Skip(skipTime);
            Initialize();

            if (errCheck)
            {
                return;
            }

            // Playback restarts only when this track is active, so the offset is recomputed from
            // thisTime as base.Skip left it.
            if (enabled && gameObject.activeSelf)
            {
                Play();
            }


        }
    }

}
