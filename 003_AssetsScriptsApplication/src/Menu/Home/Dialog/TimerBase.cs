/*
 * Drives a countdown Timer through coroutines and passes its changes to subclasses. Play starts
 * the timer's own coroutine and UpdateRoutine, which polls every frame and calls UpdateTimer only
 * when remainTime changes. When the timer finishes, UpdateRoutine runs FinishTimer and the
 * completion callback. A timer must be set by an Initialize overload, or by Start with
 * playAtStart, before Play, because Play dereferences it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public abstract class TimerBase : MonoBehaviour
    {
        [SerializeField]
        protected Text label;

        [SerializeField]
        private int time;

        [SerializeField]
        private bool playAtStart;

        private Timer timer;

        private Action onCompleteCallback;

        /// <summary>
        /// Set by the Play variants and cleared by Stop, StopSimple and UpdateRoutine, it keeps a
        /// second Play from starting duplicate coroutines.
        /// </summary>
        private bool isPlaying;

        protected abstract void UpdateTimer(Timer timer);

        protected abstract void FinishTimer();

        

        #region -----=====< interface >=====-----

        public void Initialize(Timer timer)
        {
            this.timer = timer;
        }

        public void Initialize(int time)
        {
            if (timer == null)
            {
                timer = new Timer();
            }

            timer.Initialize(time);
        }

        public void Initialize(int time, int remainTime)
        {
            if (timer == null)
            {
                timer = new Timer();
            }

            timer.Initialize(time, remainTime);
        }

        public void Initialize(DateTime date, long time)
        {
            if (timer == null)
            {
                timer = new Timer();
            }

            // The narrowing cast wraps values beyond the int range.
            timer.Initialize(date, (int)time);
        }

        public Timer Timer()
        {
            return timer;
        }

        public bool IsFinished()
        {
            // A component with no timer reports finished, so an uninitialized one counts as done.
            return timer == null || timer.isFinished;
        }

        public bool IsPlaying()
        {
            return isPlaying;
        }

        public void Play()
        {
            if (!isPlaying)
            {
                isPlaying = true;
                StartCoroutine(timer.Start());
                // Started by name so that Stop and OnDisable can stop it by the same name.
                StartCoroutine("UpdateRoutine");
            }
        }

        public void PlayCallback(Action onComplete)
        {
            onCompleteCallback = onComplete;

            Play();
        }

        /// <summary>
        /// The callback is invoked only from UpdateRoutine, which this variant does not start.
        /// </summary>
        public void PlayCallbackSimple(Action onComplete)
        {
            onCompleteCallback = onComplete;

            if (!isPlaying)
            {
                isPlaying = true;
                StartCoroutine(timer.Start());
            }
        }

        public void Stop()
        {
            isPlaying = false;
            onCompleteCallback = null;

            if (timer != null)
            {
                timer.Stop();
            }

            StopCoroutine("UpdateRoutine");
        }

        public void StopSimple()
        {
            isPlaying = false;
            onCompleteCallback = null;

            if (timer != null)
            {
                timer.Stop();
            }
        }

        #endregion

        #region -----=====< local function >=====-----

        private void Callback()
        {
            if (onCompleteCallback != null)
            {
                onCompleteCallback();
            }
        }

        private IEnumerator UpdateRoutine()
        {
            // Starting at -1 makes the first frame differ from any non-negative remainTime, so the
            // display is drawn at once: remainTime 10 differs from -1, and UpdateTimer runs.
            int remain = -1;

            while (!timer.isFinished)
            {
                if (remain != timer.remainTime)
                {
                    UpdateTimer(timer);
                }

                remain = timer.remainTime;

                yield return 0;
            }

            // A final refresh shows the end value even if remainTime changed on the frame the loop
            // exited.
            UpdateTimer(timer);

            // Once a stop has cleared isPlaying, this is skipped, so FinishTimer and the callback
            // run at most once per play.
            if (isPlaying)
            {
                isPlaying = false;
                FinishTimer();

                Callback();
            }
        }

        #endregion

        #region -----=====< EventFunction >=====-----

        private void OnEnable()
        {
            if (IsPlaying())
            {
                // The routine restarts with remain at -1, so the display is redrawn immediately.
                StartCoroutine("UpdateRoutine");
            }
        }

        private void OnDisable()
        {
            if (IsPlaying())
            {
                StopCoroutine("UpdateRoutine");
            }
        }

        private void Start()
        {
            // Initialize reuses an existing timer rather than replacing it.
            if (playAtStart && time > 0)
            {
                Initialize(time);
                Play();
            }
        }
        
        #endregion
    }
}
