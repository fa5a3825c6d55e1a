/*
 * Unlock effect that hides its own GameObject once a delay set in the inspector has passed after
 * initialization.
 */
using System;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Unlock
{
    public class UnlockEffectController : PrefabControllerBase
    {
        [SerializeField, Range(0, 5)]
        private float duration;

        public float Duration
        {
            get { return duration; }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The timer emits once after Duration seconds (0 to 5 from the inspector) and then
            // completes, and only the completion callback deactivates the object; disposing the
            // base's compositeDisposable before then cancels the hide.
            Observable.Timer(TimeSpan.FromSeconds(Duration))
                .Subscribe(
                    _ => { },
                    () => { gameObject.SetActive(false); }
                ).AddTo(compositeDisposable);
        }
    }
}
