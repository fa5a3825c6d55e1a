/*
 * Turns clicks on the two mode buttons into an exclusive choice. Each click marks its own button
 * selected and the other not selected, then raises that mode's event, which listeners get through
 * the two Observe methods. The click subscriptions are made in Awake and end with the component's
 * life through AddTo.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// The two buttons that switch the settings screen between choosing a picture and choosing a
    /// background; the one chosen shows as selected.
    /// </summary>
    public class ModeSwitcher : MonoBehaviour
    {
        [SerializeField]
        private ButtonOfMode buttonToSelectPhoto;

        [SerializeField]
        private ButtonOfMode buttonToSelectBackground;

        private readonly Subject<Unit> onStartToSelectPhoto = new Subject<Unit>();
        private readonly Subject<Unit> onStartToSelectBackground = new Subject<Unit>();

        void Awake()
        {
            buttonToSelectPhoto.ObserveClicked().Subscribe(_ =>
            {
                // The buttons' looks change before the event goes out, so a listener already sees
                // the new selection. A click on the button already selected raises its event
                // again, since nothing filters repeats.
                buttonToSelectPhoto.SetupAsSelected();
                buttonToSelectBackground.SetupAsNotSelected();
                onStartToSelectPhoto.OnNext(Unit.Default);
            }).AddTo(this);
            buttonToSelectBackground.ObserveClicked().Subscribe(_ =>
            {
                buttonToSelectPhoto.SetupAsNotSelected();
                buttonToSelectBackground.SetupAsSelected();
                onStartToSelectBackground.OnNext(Unit.Default);
            }).AddTo(this);
        }

        public IObservable<Unit> ObserveStartToSelectPhoto()
        {
            return onStartToSelectPhoto;
        }

        public IObservable<Unit> ObserveStartToSelectBackground()
        {
            return onStartToSelectBackground;
        }
    }
}
