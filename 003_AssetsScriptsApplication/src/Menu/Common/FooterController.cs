/*
 * A footer bar with four tab buttons that ask a scene manager to change scene and mark the chosen
 * tab; it slides in and out using named DOTween presets. Awake hides the object and parks moveRoot
 * at the out preset's end position, and a companion camera follows the object's enabled state.
 * OnInitailize wires the buttons, clears every highlight and plays the in animation.
 * SetSceneManager must be called before clicks have any effect. nowActive records the marked tab
 * so ChangeActiveObj can unmark it before marking the next one.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.DoTween;
using Assets.Scripts.Application.UI;
using DG.Tweening;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// フッターコントローラー
    /// この先後でシーンを変更できるプレハブ（基本的にAシーン）
    /// </summary>
    public class FooterController : ControllerBase
    {
        #region Properties

        /// <summary>
        /// フッターで表すシーン
        /// </summary>
        public enum ActiveScene
        {
            Home,
            Member,
            Gacha,
            Menu,
            Other
        }

        /// <summary>
        /// フッターボタン
        /// </summary>
        [Serializable]
        private class FooterButton
        {
            /// <summary>
            /// Highlight object shown while this tab is the current one.
            /// </summary>
            public GameObject ObjActive;
            public UIButton Button;
            public Effect.MeshAnime StaetBGAnime;

            public void Initialize(UnityAction onClick)
            {
                Button.onClick.AddListener(onClick);
            }

            /// <summary>
            /// An active tab has its button disabled so it can't be pressed again. The background
            /// animation is enabled only when isAnime is true, and ResetStatus is then called on
            /// it.
            /// </summary>
            public void SetActive(bool isActive, bool isAnime = false)
            {
                ObjActive.SetActive(isActive);
                Button.enabled = !isActive;
                StaetBGAnime.enabled = isAnime;
                if (isAnime)
                {
                    StaetBGAnime.ResetStatus();
                }
            }
        }

        [SerializeField]
        private FooterButton home;
        [SerializeField]
        private FooterButton member;
        [SerializeField]
        private FooterButton gacha;
        [SerializeField]
        private FooterButton menu;
        [SerializeField]
        private GameObject moveRoot;
        [SerializeField]
        private GameObject objCamera;
        [SerializeField, DoTweenAnimationPresetPulldown]
        private string presetNameInAnimation;
        [SerializeField, DoTweenAnimationPresetPulldown]
        private string presetNameOutAnimation;

        private DoTweenAnimationPreset presetInAnimation = null;
        private DoTweenAnimationPreset presetOutAnimation = null;

        private ManagerBase sceneManager;

        private ActiveScene nowActive;

        #endregion

        private void Awake()
        {
            // Both subscriptions are made before the object is deactivated below, so that
            // deactivation already turns the camera off.
            this.OnEnableAsObservable().Subscribe(_ =>
            {
                objCamera.SetActive(true);
            }).AddTo(this);

            this.OnDisableAsObservable().Subscribe(_ =>
            {
                objCamera.SetActive(false);
            }).AddTo(this);

            this.gameObject.SetActive(false);
            presetInAnimation = DoTweenAnimationPresetSettings.Instance[presetNameInAnimation];
            presetOutAnimation = DoTweenAnimationPresetSettings.Instance[presetNameOutAnimation];
            // Starting at the out preset's end value puts the footer in its hidden position, where
            // the in animation later picks it up.
            moveRoot.transform.localPosition = presetOutAnimation.endValueV3;
        }

        protected override void OnInitailize()
        {
            base.OnInitailize();

            home.Initialize(OnClickHomeButton);
            member.Initialize(OnClickMemberButton);
            gacha.Initialize(OnClickGachaButton);
            menu.Initialize(OnClickMenuButton);

            // Other with no tab highlighted is the starting state, so the first ChangeActiveObj
            // call has nothing of its own to unmark.
            nowActive = ActiveScene.Other;
            ResetActiveObj();

            StartInAnimation();
        }

        /// <summary>
        /// 遷移するシーンを管理しているmanagerを渡す
        /// </summary>
        /// <param name="scene"></param>
        public void SetSceneManager(ManagerBase scene)
        {
            sceneManager = scene;
        }

        /// <summary>
        /// アクティブオブジェクトをリセットする
        /// </summary>
        private void ResetActiveObj()
        {
            home.SetActive(false);
            member.SetActive(false);
            gacha.SetActive(false);
            menu.SetActive(false);
        }

        /// <summary>
        /// アクティブオブジェクトを設定する
        /// </summary>
        /// <param name="activeScene">アクティブにするシーン</param>
        private void SetActiveObj(ActiveScene activeScene, bool isActive = true, bool isAnime = false)
        {
            switch (activeScene)
            {
                case ActiveScene.Home:
                    {
                        home.SetActive(isActive, isAnime);
                        break;
                    }

                case ActiveScene.Member:
                    {
                        member.SetActive(isActive, isAnime);
                        break;
                    }

                case ActiveScene.Gacha:
                    {
                        gacha.SetActive(isActive, isAnime);
                        break;
                    }

                case ActiveScene.Menu:
                    {
                        menu.SetActive(isActive, isAnime);
                        break;
                    }

                // Other has no button of its own: with isActive true it clears all four tabs, and
                // with false it does nothing.
                case ActiveScene.Other:
                    {
                        if (isActive)
                        {
                            home.SetActive(false);
                            member.SetActive(false);
                            gacha.SetActive(false);
                            menu.SetActive(false);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// アクティブオブジェを切り替える
        /// </summary>
        /// <param name="activeScene">アクティブにするシーン</param>
        public void ChangeActiveObj(ActiveScene activeScene, bool isAnime = false)
        {
            // Unmarks the previous tab first, without animation, then records and marks the new
            // one. For example, Home to Gacha turns Home's highlight off and re-enables its
            // button, then turns Gacha's on.
            SetActiveObj(nowActive, false, false);
            nowActive = activeScene;
            SetActiveObj(activeScene, true, isAnime);
        }

        /// <summary>
        /// ボタンが押された時処理
        /// </summary>
        public void OnClickHomeButton()
        {
            // Without a scene manager the click is ignored and the highlight does not change.
            if (sceneManager == null)
            {
                return;
            }

            // IsDone takes whatever SetNextScene returns; the tab is marked with animation
            // whatever that value is.
            sceneManager.IsDone = sceneManager.SetNextScene("home", null, true);
            ChangeActiveObj(ActiveScene.Home, true);
        }

        /// <summary>
        /// ボタンが押された時処理
        /// </summary>
        public void OnClickMemberButton()
        {
            if (sceneManager == null)
            {
                return;
            }

            sceneManager.IsDone = sceneManager.SetNextScene("member", null, true);
            ChangeActiveObj(ActiveScene.Member, true);
        }

        /// <summary>
        /// ボタンが押された時処理
        /// </summary>
        public void OnClickGachaButton()
        {
            if (sceneManager == null)
            {
                return; 
            }

            sceneManager.IsDone = sceneManager.SetNextScene("gacha", null, true);
            ChangeActiveObj(ActiveScene.Gacha, true);
        }

        /// <summary>
        /// ボタンが押された時処理
        /// </summary>
        public void OnClickMenuButton()
        {
            if (sceneManager == null)
            {
                return;
            }

            sceneManager.IsDone = sceneManager.SetNextScene("menu", null, true);
            ChangeActiveObj(ActiveScene.Menu, true);
        }

        public void StartInAnimation()
        {
            // Returns when already shown, so a visible footer does not replay the slide-in.
            // Because Awake deactivated the object, the first call gets through.
            if (gameObject.activeSelf)
            {
                return;
            }
            gameObject.SetActive(true);
            // Reuses the DOTweenAnimation on moveRoot that carries the preset's id, and adds a new
            // component only when none is found.
            DOTweenAnimation animation = moveRoot.GetDoTweenAnimation(presetInAnimation.id) ??
                moveRoot.AddComponent<DOTweenAnimation>();
            animation.Copy(presetInAnimation);
            animation.endValueV3 = presetInAnimation.endValueV3;
            animation.target = moveRoot.GetComponent<RectTransform>();
            // The tween is built from the copied settings and the RectTransform target before
            // DOPlay starts it.
            animation.CreateTween();
            animation.DOPlay();
        }

        public void StartOutAnimation()
        {
            // Returns when already hidden, so there is no slide-out from a hidden state.
            if (!gameObject.activeSelf)
            {
                return;
            }
            DOTweenAnimation animation = moveRoot.GetDoTweenAnimation(presetOutAnimation.id) ??
                moveRoot.AddComponent<DOTweenAnimation>();
            animation.Copy(presetOutAnimation);
            animation.target = moveRoot.GetComponent<RectTransform>();
            animation.CreateTween();
            // The object is deactivated only after the slide-out finishes, which also turns the
            // camera off through the disable subscription.
            animation.tween.OnComplete(() => gameObject.SetActive(false));
            animation.DOPlay();
        }

        public void SetEnable(bool isEnable)
        {
            // Kills any in or out tween first, so a pending slide-out completion can't deactivate
            // the footer after this call has shown it.
            var removables = moveRoot.GetDoTweenAnimation(presetOutAnimation.id);
            if (removables != null)
            {
                removables.DOKill();
            }
            removables = moveRoot.GetDoTweenAnimation(presetInAnimation.id);
            if (removables != null)
            {
                removables.DOKill();
            }
            gameObject.SetActive(isEnable);
            // Snaps into place without animation, using zero as the shown position and the out
            // preset's end value as the hidden one.
            moveRoot.transform.localPosition = isEnable ? Vector3.zero : presetOutAnimation.endValueV3;
        }

        public bool GetEnable()
        {
            return gameObject.activeSelf;
        }
    }
}
