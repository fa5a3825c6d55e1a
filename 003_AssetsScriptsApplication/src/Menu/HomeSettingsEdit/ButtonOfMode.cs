/*
 * A mode button that forwards clicks from an optional Unity Button. It shows one of two optional
 * child objects depending on whether it is set up as selected or not.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class ButtonOfMode : MonoBehaviour
    {
        public ButtonOfMode()
        {
        }


        void Awake()
        {
            // With no button assigned, ObserveClicked never emits. The subscription ends when this
            // component is destroyed.
            if (button != null)
            {
                button
                    .OnClickAsObservable()
                    .SubscribeWithState(onClicked, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }

            // Both subscriptions fire at once with the starting NotSelected value. From Awake on,
            // the not-selected content is therefore shown and the selected content hidden. The
            // null checks let either object be left unassigned.
            state
                .SubscribeWithState(contentAtSelected, (x, c) =>
                {
                    if (c != null)
                    {
                        c.SetActive(x == States.Selected);
                    }
                })
                .AddTo(this);

            state
                .SubscribeWithState(contentAtNotSelected, (x, c) =>
                {
                    if (c != null)
                    {
                        c.SetActive(x == States.NotSelected);
                    }
                })
                .AddTo(this);

        }


        /// <summary>
        /// Setting the state it already has emits nothing, since ReactiveProperty skips equal
        /// values, so the child objects are left untouched.
        /// </summary>
        public void SetupAsSelected()
        {
            state.Value = States.Selected;
        }

        public void SetupAsNotSelected()
        {
            state.Value = States.NotSelected;
        }

        public IObservable<Unit> ObserveClicked()
        {
            return onClicked;
        }


        private readonly Subject<Unit> onClicked = new Subject<Unit>();
        private readonly ReactiveProperty<States> state = new ReactiveProperty<States>(States.NotSelected);

        [SerializeField]
        private Button button;
        [SerializeField]
        private GameObject contentAtSelected;
        [SerializeField]
        private GameObject contentAtNotSelected;
        

        private enum States
        {
            NotSelected,
            Selected,
        }
    }
}
