/*
 * Shows a target object while this track is enabled and, in limit mode, hides it again once the
 * inherited thisTime reaches visibileTime. The target is checked once; without one the component
 * disables itself and the other methods return early. Disabling the track hides the target when
 * hideWhenStoped is set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UnityEngine;

namespace Effect.TimeLineLike
{
    public class TimeLineLikeVisibility : TimeLineLikeTrack
    {
        public enum Mode
        {
            show,
            limit
        }

        [SerializeField]
        GameObject targetObject;
        [SerializeField]
        float visibileTime;
        [SerializeField]
        Mode mode;
        [SerializeField]
        bool hideWhenStoped = (true);

        bool initialized;

        bool errCheck  = true;


        void Initialize()
        {
            if (initialized)
            {
                return;
            }
            initialized=true;

            if (targetObject==null)
            {
                enabled = false;
                errCheck = true;
                return;
            }

            errCheck = false;
        }

        protected override void Update()
        {
            // In show mode base.Update is not called, so this track's time is not advanced here
            // and nothing is hidden by time.
            if (mode==Mode.limit)
            {
                base.Update();
                // Example: with visibileTime 2, the first Update where thisTime is 2 or more hides
                // both objects; deactivating this object also runs OnDisable.
                if (visibileTime <= thisTime)
                {
                    targetObject.SetActive(false);
                    gameObject.SetActive(false);
                }

            }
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

            // This also runs when limit mode deactivates this object, after the target has already
            // been hidden.
            if (hideWhenStoped)
            {
                 targetObject.SetActive(false);
            }
        }

        void Play()
        {
            targetObject.SetActive(true);
        }

        public override void Skip(float skipTime)
        {
            base.Skip(skipTime);
            Initialize();

            if (errCheck)
            {
                return;
            }

            if (enabled && gameObject.activeSelf)
            {
                Play();
            }


        }
    }

}
