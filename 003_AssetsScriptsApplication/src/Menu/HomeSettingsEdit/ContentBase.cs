/*
 * Base for list content components. It relays clicks from an optional button as a Unit stream,
 * shows and hides the whole GameObject, and toggles an optional selection icon.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public abstract class ContentBase
        : MonoBehaviour, IListContent
    {
        protected ContentBase()
        {
        }


        protected virtual void OnDestroy()
        {
        }


        /// <summary>
        /// A subclass that overrides Awake must call this base version, or clicks will no longer
        /// reach ObserveClicked.
        /// </summary>
        protected virtual void Awake()
        {
            if (clickListener != null)
            {
                clickListener
                    .OnClickAsObservable()
                    .SubscribeWithState(onClicked, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }
        }


        protected virtual void Start()
        {
        }


        public void Show()
        {
            gameObject.SetActive(true);
        }


        public void Hide()
        {
            gameObject.SetActive(false);
        }


        /// <summary>
        /// Enables the icon's Image component rather than its GameObject. The call does nothing
        /// when no icon is assigned.
        /// </summary>
        public void ShowSelectionIcon()
        {
            if (selectionIcon != null)
            {
                selectionIcon.enabled = true;
            }
        }


        public void HideSelectionIcon()
        {
            if (selectionIcon != null)
            {
                selectionIcon.enabled = false;
            }
        }


        public IObservable<Unit> ObserveClicked()
        {
            return onClicked;
        }


        private readonly Subject<Unit> onClicked = new Subject<Unit>();

        [SerializeField]
        private Image selectionIcon;
        [SerializeField]
        private Button clickListener;
    }
}
