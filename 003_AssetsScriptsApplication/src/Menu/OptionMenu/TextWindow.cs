/*
 * Shows a title and body in a window that closes by destroying its own game object. Closing comes
 * from the close button or from back-key events redirected to that button. The destroyed flag is
 * set once in OnDestroy; after that the setters do nothing and ObserveClosed returns an immediate
 * signal. Before destruction, subscribers get one close notification followed by completion.
 */
using System;
using Buttons = Assets.Scripts.Application.Menu.MenuRoot.GeneralButton;
using BackKeyEvent = Assets.Scripts.Application.Interactions.BackKeyEvent;
using IBackKeyEventExtensions = Assets.Scripts.Application.Interactions.IBackKeyEventExtensions;
using UI = UnityEngine.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.OptionMenu
{
    public class TextWindow : MonoBehaviour, ITextWindow
    {
        [SerializeField]
        private UnityEngine.UI.Text title;

        [SerializeField]
        private UnityEngine.UI.Text body;

        [SerializeField]
        private Buttons buttonToClose;

        private bool destroyed;
        private readonly Subject<Unit> onClosed = new Subject<Unit>();

        /// <summary>
        /// The guard keeps the subject from being signalled, completed or disposed twice.
        /// </summary>
        void OnDestroy()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;

            onClosed.OnNext(Unit.Default);
            onClosed.OnCompleted();
            onClosed.Dispose();
        }

        void Awake()
        {
            if (buttonToClose != null)
            {
                // Without a close button the window has no way of its own to close.
                buttonToClose.ObserveClicked().Subscribe(_ =>
                {
                    if (destroyed)
                    {
                        return;
                    }

                    Destroy(gameObject);
                }).AddTo(this);
                IBackKeyEventExtensions.RedirectTo(BackKeyEvent.AsInterface(), buttonToClose).AddTo(this);
            }
        }

        public void SetTitle(string value)
        {
            if (destroyed)
            {
                return;
            }

            if (title != null)
            {
                title.text = value ?? string.Empty;
            }
        }

        public void SetBody(string value)
        {
            if (destroyed)
            {
                return;
            }

            if (body != null)
            {
                body.text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// A subscriber that arrives after destruction still gets one close signal at once.
        /// </summary>
        public IObservable<Unit> ObserveClosed()
        {
            return destroyed ? (IObservable<Unit>)Observable.ReturnUnit() : onClosed;
        }
    }
}
