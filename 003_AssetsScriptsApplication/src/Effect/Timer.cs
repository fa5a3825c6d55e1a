/*
 * Shows, hides or destroys a target object once a set time has passed: enable mode shows it,
 * disable mode hides it, and kill mode hides it under a ReuseManager or destroys it otherwise.
 * Start prepares the target and, for a timer that must show its own object, hands the countdown to
 * a Timer on a new parent object, since an inactive object gets no Update. OnEnable after Start
 * restores the starting state so the effect can run again, and Update counts elapsed time until
 * Results runs once.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Effect
{
    public class Timer : MonoBehaviour
    {
        public enum tMode
        {
            enable,
            disable,
            kill
        }
        public tMode mode;
        public GameObject targetObj;
        public float timer;
        private GameObject tempObj;

        private float thisTime;
        private float deltaTime;
        [HideInInspector]
        public bool startFlg = (false);
        private bool updateFlg = true;
        ReuseManager reuseManager;

        /// <summary>
        /// startFlg is a public serialized field, so it can already be true at Awake, for example
        /// on an instantiated copy of a started object; the state is then reset at once.
        /// </summary>
        void Awake()
        {
            if (startFlg)
            {
                ResetStatus();
            }
        }

        void Start()
        {
            if (targetObj == null)
            {
                targetObj = gameObject;
            }

            reuseManager = gameObject.GetComponentInParent<ReuseManager>();

            // Registering the target lets the ReuseManager switch it back on when the effect is
            // enabled again.
            if (mode == tMode.disable || mode == tMode.kill)
            {
                if (reuseManager != null && !reuseManager.reuseObjects.Contains(targetObj))
                {
                    reuseManager.reuseObjects.Add(targetObj);
                }
            }

            if (startFlg)
            {
                return;
            }

            // The helper created below carries this name and gets its target set directly, so it
            // only marks itself started.
            if (gameObject.name == ("TimerTempObj"))
            {
                startFlg = (true);
                return;
            }

            if (mode == tMode.enable)//反転
            {
                // A Timer on its own object cannot count while that object is hidden, so it wraps
                // the object in a new parent, gives the parent a Timer in the default enable mode
                // with the same target and time, hides the object and disables itself.
                if (targetObj == gameObject)//単体で使われている場合。
                {
                    tempObj = new GameObject("TimerTempObj");//仮オブジェクト生成;
                    SetParentTimerTempObj();
                    var tempTimer = tempObj.AddComponent<Timer>();
                    tempTimer.targetObj = (targetObj);
                    tempTimer.timer = timer;
                    targetObj.SetActive(false);
                    enabled=false;
                    return;
                }
                else if (reuseManager != null && targetObj.name.IndexOf("(TimerTempObj)") == -1)
                {
                    tempObj = new GameObject(targetObj.name + "(TimerTempObj)");//仮オブジェクト生成;
                    SetParentTimerTempObj();
                    targetObj = tempObj;

                }

                targetObj.SetActive(false);
            }

            startFlg = (true);
        }

        void SetParentTimerTempObj()
        {
            // The helper goes under the target's parent just after the target in sibling order,
            // with a RectTransform when the parent has one, and its local transform is reset so
            // the target keeps its placement when moved under it.
            if (targetObj.transform.parent != null)//親でまとめたら
            {
                var trans = targetObj.transform;
                var parent = trans.parent;
                var rectTrans = parent.GetComponent<RectTransform>();

                if (rectTrans !=null)
                {
                    tempObj.AddComponent <RectTransform>();
                }
                tempObj.transform.SetParent(parent);
                tempObj.transform.SetSiblingIndex(trans.GetSiblingIndex()+1);
            }
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localEulerAngles = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;

            // The target's local scale is saved before reparenting and restored after it.
            var scale = targetObj.transform.localScale;
            targetObj.transform.SetParent(tempObj.transform);
            targetObj.transform.localScale = scale;
        }

        void Update()
        {
            if (!updateFlg)
            {
                return;
            }
            thisTime += Time.deltaTime;
            // Example: with timer 1.0 and a 0.02 second frame time, Results runs on about the 50th
            // Update; a timer of 0 fires on the first one. updateFlg then stops counting until
            // ResetStatus.
            if (thisTime >= timer)
            {
                Results();
            }
        }

        void OnEnable()
        {
            if (!startFlg)
            {
                return;
            }
            ResetStatus();

        }

        public void ResetStatus()
        {
            // Puts the target back in its state before the countdown: hidden for enable mode,
            // shown for disable and kill.
            switch (mode)
            {
                case tMode.enable:
                    targetObj.SetActive(false);
                    break;
                case tMode.disable:
                    targetObj.SetActive(true);
                    break;
                case tMode.kill:
                    targetObj.SetActive(true);
                    break;
                default:
                    break;
            }
            thisTime = 0;
            updateFlg = true;
        }

        void Results()
        {
            switch (mode)
            {
                case tMode.enable: targetObj.SetActive(true);
                    break;
                case tMode.disable: targetObj.SetActive(false);
                    break;
                case tMode.kill:
                    // With a ReuseManager the target is only hidden, so the manager can switch it
                    // back on for reuse.
                    if (reuseManager != null)
                    {
                        targetObj.SetActive(false);
                    }
                    else
                    {
                        Destroy(targetObj);
                    }

                    break;
                default:
                    break;
            }
            updateFlg = false;
        }//End;
    }
}
