/*
 * Scene entry component that wires a Profile to the ProfileSceneUi and to scene navigation. In
 * Awake it builds the Profile with a composed text verifier and pushes every profile stream into
 * the matching UI setter. Each edit event from the UI is passed to the matching Profile setter,
 * and rejected text is turned into a notification. Navigation events are forwarded to
 * SceneTransition. The Profile and the subscriptions set up in Awake are tied to this component's
 * lifetime through AddTo(this).
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class ProfileScene : MonoBehaviour
    {
        [SerializeField] ProfileSceneUi ui;
        [SerializeField] SceneTransition sceneTransition;
        [SerializeField] NgWordTable ngWordTable;

        void Awake()
        {
            // Only the UI is required; a missing sceneTransition just makes the navigation methods
            // do nothing.
            if (ui == null)
                throw new Exception("Reference to ui is not found.");

            // AddTo(this) disposes the Profile, and with it all of its properties, when this
            // component is destroyed.
            var profile =
                new Profile(
                    new TextVerifier(ngWordTable).Compose(new ProvisionalTextVerifier())
                        ).AddTo(this);

            // These subscriptions deliver the values loaded from the user immediately, so the UI
            // shows them as soon as Awake finishes.
            profile.ObserveFullname().Subscribe(x => ui.SetFullname(x)).AddTo(this);
            profile.ObserveNickname().Subscribe(x => ui.SetNickname(x)).AddTo(this);
            profile.ObserveBirthday().Subscribe(x => ui.SetBirthday(x)).AddTo(this);
            profile.ObserveComment().Subscribe(x => ui.SetComment(x)).AddTo(this);
            profile.ObserveOshimentName().Subscribe(x => ui.SetOshimenName(x)).AddTo(this);

            ui.ObserveFullnameEditted()
                .Subscribe(x =>
                {
                    // Each edit builds and subscribes a new request stream, which starts the
                    // server coroutine. Only InvalidTextErrorException is replaced by the
                    // invalid-text notification.
                    profile.SetFullnameAsync(x)
                        .Catch<Unit, InvalidTextErrorException>(_ => NotificationWhenFoundInvalidText.StartAsync())
                        .Subscribe();
                })
                .AddTo(this);
            ui.ObserveNicknameEditted()
                .Subscribe(x =>
                {
                    profile.SetNicknameAsync(x)
                        .Catch<Unit, InvalidTextErrorException>(_ => NotificationWhenFoundInvalidText.StartAsync())
                        .Subscribe();
                })
                .AddTo(this);
            ui.ObserveCommentEditted()
                .Subscribe(x =>
                {
                    profile.SetCommentAsync(x)
                        .Catch<Unit, InvalidTextErrorException>(_ => NotificationWhenFoundInvalidText.StartAsync())
                        .Subscribe();
                })
                .AddTo(this);
            ui.ObserveGoToBack().Subscribe(_ => GoToBack()).AddTo(this);
            ui.ObserveGoToOshimenEdit().Subscribe(_ => GoToOshimentEdit()).AddTo(this);
            ui.ObserveGoToHomeSettingsEdit().Subscribe(_ => GoToHomeSettingsEdit()).AddTo(this);
        }

        void GoToBack()
        {
            // When no SceneTransition is assigned, the request is ignored.
            if (sceneTransition != null)
            {
                sceneTransition.BackScene();
            }
        }

        void GoToOshimentEdit()
        {
            if (sceneTransition != null)
            {
                sceneTransition.ChangeScene("oshiselect");
            }
        }

        void GoToHomeSettingsEdit()
        {
            if (sceneTransition != null)
            {
                sceneTransition.ChangeScene("homesettingsedit");
            }
        }

        /// <summary>
        ///     仮の暫定的なインターフェイスです。
        /// </summary>
        class ProvisionalTextVerifier : ITextVerifier
        {
            /// <summary>
            /// Delegates the check to the shared NgWord singleton.
            /// </summary>
            public bool IsValidText(string text)
            {
                return Singleton<NgWord>.Instance.IsValid(text);
            }
        }
    }
}
