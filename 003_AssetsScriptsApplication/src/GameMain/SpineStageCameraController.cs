/*
 * Drives a stage camera rig. It plays randomly chosen clips from its Animation component, keeps
 * the rig aimed at a target each frame, and rolls the child camera according to sideways movement.
 * The clip list is filled with every clip in Awake. InitializeClipNames can rebuild it and
 * ApplyIgnoreList can trim it. ApplyIgnoreList has to run after a rebuild, because rebuilding
 * brings the ignored names back.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class SpineStageCameraController : MonoBehaviour
    {
        [SerializeField] StateMachine state;
        [SerializeField] bool useLookAt = true;
        [SerializeField] Transform lookAt;
        [SerializeField] Camera cam;
        [SerializeField] string[] ignoreList;
        [SerializeField] float rollPower;
        [SerializeField] Animation anim;

        List<string> clipNames = new List<string>();
        int lastIndex = -1;
        Vector3 lastPos;

        public Transform LookAt { get { return lookAt; } }

        public bool UseLookAt {
            get { return useLookAt;}
            set { useLookAt = value; }
        }

        public float RollPower {
            get { return rollPower; }
            set { rollPower = value; }
        }

        public Animation CameraAnimation { get { return anim; } }

        void Awake()
        {
            foreach (AnimationState state in anim)
            {
                clipNames.Add(state.clip.name);
            }
        }

        public void InitializeClipNames(bool isLive)
        {
            clipNames.Clear();

            foreach (AnimationState state in anim)
            {
                // && binds before ||, so live mode keeps only clips whose name contains "Live",
                // and non-live mode keeps only the rest.
                if(isLive && state.clip.name.Contains("Live") || isLive == false && state.clip.name.Contains("Live") == false)
                    clipNames.Add(state.clip.name);
            }
        }

        public void ApplyIgnoreList()
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (var i = clipNames.Count - 1; i >= 0; i--)
            {
                var s = clipNames[i];
                if (ignoreList.Contains(s))
                {
                    clipNames.RemoveAt(i);
                }
            }
        }

        void Update()
        {
            UpdateLookAt();
        }

        public void PlayFixedAnimation()
        {
            if (clipNames.Count == 0)
            {
                return;
            }

            // Rerolls until the pick differs from the last one. With a single clip that clip is
            // played again.
            var index = 0;
            do
            {
                index = UnityEngine.Random.Range(0, clipNames.Count);
            } while (index == lastIndex && clipNames.Count > 1);

            // Rewinds the clip so that a replay starts from its beginning.
            anim[clipNames[index]].time = 0.0f;
            anim.Play(clipNames[index]);
            lastIndex = index;
        }

        public void StopCurrentAnimation()
        {
            anim.Stop();
        }

        public void OnCompleteFixedAnimation()
        {
            state.CallEvent("EndFixedCamera", null);
        }

        void LateUpdate()
        {
            // The roll follows world x movement since the previous LateUpdate: moving 0.1 along x
            // with rollPower 30 aims for 3 degrees about z, and each frame covers half of the
            // remaining angle.
            var pos = transform.position - lastPos;

            cam.transform.localRotation = Quaternion.Lerp(cam.transform.localRotation,
                Quaternion.Euler(Vector3.forward * pos.x * rollPower), 0.5f);

            lastPos = transform.position;
        }

        /// <summary>
        /// Resets the reference position so that a jump to a new area does not count as one large
        /// movement and kick the roll.
        /// </summary>
        public void OnChangeArea()
        {
            lastPos = transform.position;
        }

        public void UpdateLookAt()
        {
            if (useLookAt)
            {
                transform.LookAt(lookAt);
            }
        }
    }
}
