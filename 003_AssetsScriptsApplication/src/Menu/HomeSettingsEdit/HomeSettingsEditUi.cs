/*
 * Unity view for the home settings edit screen, driven by two reactive properties. Mode switcher
 * events set the mode, which shows at most one of the photo and background selectors; Idle hides
 * both. Pane button events set the pane state. Expanding plays the animation and then shows the
 * selector contents, while collapsing hides the contents first and then animates. Missing
 * serialized references are skipped, or replaced by no-op fake selectors so that callers never get
 * null.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Oshiselect;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class HomeSettingsEditUi : MonoBehaviour, IHomeSettingsEditUi, IOshimenDisplay
    {
        [SerializeField]
        PhotoSelector photoSelector;

        [SerializeField]
        BackgroundSelector backgroundSelector;

        [SerializeField]
        ModeSwitcher modeSwitcher;

        [SerializeField]
        PaneSwitchingButton paneSwitchingButton;

        [SerializeField]
        PaneAnimation paneAnimation;

        [SerializeField]
        OshimenDisplay oshimenDisplay;

        /// <summary>
        /// Both properties start at Idle. A ReactiveProperty pushes its current value when
        /// subscribed, so the mode handler runs once in Awake and hides both selectors.
        /// </summary>
        readonly ReactiveProperty<HomeSettingsEditUi.Mode> mode = new ReactiveProperty<Mode>(Mode.Idle);
        readonly ReactiveProperty<HomeSettingsEditUi.PaneStates> paneState = new ReactiveProperty<PaneStates>(PaneStates.Idle);

        void Awake()
        {
            if (modeSwitcher != null)
            {
                modeSwitcher.ObserveStartToSelectPhoto().SubscribeWithState(mode, (_, p) =>
                {
                    p.Value = Mode.SelectPhoto;
                }).AddTo(this);
                modeSwitcher.ObserveStartToSelectBackground().SubscribeWithState(mode, (_, p) =>
                {
                    p.Value = Mode.SelectBackground;
                }).AddTo(this);
            }
            // Goes through the PhotoSelector and BackgroundSelector properties rather than the
            // fields, so missing selectors become fakes whose Show and Hide do nothing.
            mode.SubscribeWithState2(PhotoSelector, BackgroundSelector, (x, _photoSelector, _backgroundSelector) =>
            {
                if (x == Mode.SelectPhoto)
                {
                    _photoSelector.Show();
                }
                else
                {
                    _photoSelector.Hide();
                }

                if (x == Mode.SelectBackground)
                {
                    _backgroundSelector.Show();
                }
                else
                {
                    _backgroundSelector.Hide();
                }
            }).AddTo(this);
            if (paneSwitchingButton != null)
            {
                paneSwitchingButton.ObserveExpand().SubscribeWithState(paneState, (_, p) =>
                {
                    p.Value = PaneStates.Expanded;
                }).AddTo(this);
                paneSwitchingButton.ObserveCollapse().SubscribeWithState(paneState, (_, p) =>
                {
                    p.Value = PaneStates.Collapsed;
                }).AddTo(this);
            }
            if (paneAnimation != null)
            {
                // Startup sequence: snap the pane shut, then start the expand animation on the
                // next frame. The contents are shown right away instead of waiting for the
                // animation. None of this runs when paneAnimation is missing.
                paneAnimation.CollapseImmediate();
                Observable.NextFrame().ChainTo(() => paneAnimation.ExpandAsync()).Subscribe().AddTo(this);
                if (photoSelector != null)
                {
                    photoSelector.ShowContents();
                }
                if (backgroundSelector != null)
                {
                    backgroundSelector.ShowContents();
                }
            }
            // The initial Idle value matches no case, so subscribing has no effect until a pane
            // button fires.
            paneState.Subscribe(x =>
            {
                switch (x)
                {
                    case PaneStates.Expanded:
                        if (paneAnimation != null)
                        {
                            // The contents appear only when the expand animation completes;
                            // Subscribe is what starts the animation.
                            paneAnimation.ExpandAsync().DoOnCompleted(() =>
                            {
                                if (photoSelector != null)
                                {
                                    photoSelector.ShowContents();
                                }
                                if (backgroundSelector != null)
                                {
                                    backgroundSelector.ShowContents();
                                }
                            }).Subscribe().AddTo(this);
                        }
                        break;
                    case PaneStates.Collapsed:
                        // The contents are hidden before the collapse animation starts. If
                        // paneAnimation is missing, neither branch touches the contents.
                        if (paneAnimation != null)
                        {
                            if (photoSelector != null)
                            {
                                photoSelector.HideContents();
                            }
                            if (backgroundSelector != null)
                            {
                                backgroundSelector.HideContents();
                            }
                            paneAnimation.CollapseAsync().Subscribe().AddTo(this);
                        }
                        break;
                }
            }).AddTo(this);
        }

        public void SetOshimen(IMember oshimen)
        {
            // Throws on null even when no display is assigned.
            if (oshimen == null)
            {
                throw new ArgumentNullException("oshimen");
            }

            if (oshimenDisplay != null)
            {
                oshimenDisplay.SetOshimen(oshimen);
            }
        }

        public IPhotoSelector PhotoSelector
        {
            // Creates a new fake on each access when the field is empty; fakes hold no state, so
            // every copy behaves the same.
            get { return photoSelector != null ? (IPhotoSelector)photoSelector : new FakePhotoSelector(); }
        }

        public IBackgroundSelector BackgroundSelector
        {
            get { return backgroundSelector != null ? (IBackgroundSelector)backgroundSelector : new FakeBackgroundSelector(); }
        }

        /// <summary>
        /// No-op selector: the methods do nothing, and AddAsync and ObserveDecide never emit, so
        /// presenters bound to it stay idle.
        /// </summary>
        class FakePhotoSelector : IPhotoSelector
        {
            public IObservable<IPhotoContent> AddAsync()
            {
                return Observable.Never<IPhotoContent>();
            }

            public void Show()
            {
            }

            public void Hide()
            {
            }

            public void ShowContents()
            {
            }

            public void HideContents()
            {
            }

            public void EnableButtonToDecide()
            {
            }

            public void DisableButtonToDecide()
            {
            }

            public void SelectElement(IListContent element)
            {
            }

            public IObservable<Unit> ObserveDecide()
            {
                return Observable.Never<Unit>();
            }

            public void SetPreviewResourceId(ResourceId value)
            {
            }
        }

        /// <summary>
        /// Same no-op pattern for the background selector.
        /// </summary>
        class FakeBackgroundSelector : IBackgroundSelector
        {
            public IObservable<IBackgroundContent> AddAsync()
            {
                return Observable.Never<IBackgroundContent>();
            }

            public void Show()
            {
            }

            public void Hide()
            {
            }

            public void ShowContents()
            {
            }

            public void HideContents()
            {
            }

            public void EnableButtonToDecide()
            {
            }

            public void DisableButtonToDecide()
            {
            }

            public void SelectElement(IListContent element)
            {
            }

            public IObservable<Unit> ObserveDecide()
            {
                return Observable.Never<Unit>();
            }

            public void SetPreview(ResourceId resourceId)
            {
            }
        }

        enum Mode
        {
            Idle,
            SelectPhoto,
            SelectBackground,
        }

        /// <summary>
        /// Idle is only the starting value and is not handled by the pane switch.
        /// </summary>
        enum PaneStates
        {
            Idle,
            Expanded,
            Collapsed,
        }
    }
}
