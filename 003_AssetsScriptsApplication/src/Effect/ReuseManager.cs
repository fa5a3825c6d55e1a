/*
 * Switches a group of objects back on each time this object is enabled again, and turns this
 * object off once none of its children are active. OnEnable, only after Start has run, activates
 * reuseObjects and sets the flag to ResetOnUpdate; the next Update activates xfxCompoObjects and
 * advances the flag, and LateUpdate returns it to None. Timer components add their targets to
 * reuseObjects and hide rather than destroy them when this manager is present.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UnityHelpers;
using UnityEngine;

namespace Effect
{
    [DisallowMultipleComponent]
    public class ReuseManager : MonoBehaviour
    {
        [HideInInspector]
        public bool startFlg = (false);
        [HideInInspector]
        public ResetFlag onEnableFlg;

        public List<GameObject> reuseObjects = new List<GameObject>();
        public List<GameObject> xfxCompoObjects = new List<GameObject>();

        void Start()
        {
            if (startFlg)
            {
                return;
            }
            startFlg = (true);

        }

        void Update()
        {
            if (onEnableFlg==ResetFlag.ResetOnUpdate)
            {
                foreach (var item in xfxCompoObjects)
                {
                    if (item!=null)
                    {
                        item.SetActive(true);
                    }
                }
                onEnableFlg = ResetFlag.ResetOnLateUpdate;
            }

            // Counts children whose own active flag is set; this runs after the reactivation
            // above, so objects turned on in this same Update are counted.
            var c = 0;
            foreach (var item in transform.AsEnumerable())
            {
                if (item.gameObject.activeSelf)
                {
                    c++;
                }
            }

            if (c==0)
            {
                gameObject.SetActive(false);
            }
        }

        void LateUpdate()
        {
            if (onEnableFlg!=ResetFlag.ResetOnLateUpdate)
	        {
                return;
	        }
            onEnableFlg=ResetFlag.None;
        }

        void OnEnable()
        {
            // The first OnEnable comes before Start, so nothing is reactivated on the initial
            // activation.
            if (!startFlg)
            {
                return;
            }
            foreach (var item in reuseObjects)
            {
                if (item!=null)
                {
                    item.SetActive(true);
                }
            }
            onEnableFlg=ResetFlag.ResetOnUpdate;
        }

        public enum ResetFlag
        {
            None,
            ResetOnUpdate,
            ResetOnLateUpdate
        }
    }
}
