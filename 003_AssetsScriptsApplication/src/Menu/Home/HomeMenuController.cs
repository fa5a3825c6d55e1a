/*
 * Drives the home screen in two layers: HomeSceneManager sets up the background and
 * favourite-member images, tracks user data and then initializes HomeMenuController, which wires
 * the menu buttons, badges, appointment timer and event banner. Both classes subscribe to keyed
 * UserService store updates via UniRx, tied to the component's lifetime with AddTo, so badges and
 * images follow server data. Scene changes go through HomeSceneManager.Instance: SetNextScene
 * picks the target, an optional SetJumpArg passes a parameter, and IsDone is set only when the
 * change is accepted. Textures that are not yet cached are shown with a loading icon while a
 * coroutine polls for them each frame.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using UniRx;
using I2.Loc;

using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Home.Unlock;
using Assets.Scripts.Application.Menu.MenuRoot;

using Quanonia;
using Dorvatro;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Home
{
    /// <summary>
    /// ホーム：ホームメニューコントローラー
    /// </summary>
    public class HomeMenuController : ControllerBase
    {
        /// <summary>
        /// Each button gets its click handler in OnInitailize; the appointment button's handler can
        /// later be swapped by SetAppointmentButtonEvent.
        /// </summary>
        [SerializeField]
        private UIButton buttonLiveLesson;
        [SerializeField]
        private UIButton buttonEvent;
        [SerializeField]
        private UIButton buttonChallenge;
        [SerializeField]
        private UIButton buttonAppointment;
        [SerializeField]
        private UIButton buttonPresent;
        [SerializeField]
        private UIButton buttonFollow;
        [SerializeField]
        private UIButton buttonNews;

        /// <summary>
        /// Swipe banner; its filter predicate is set from outside through SetBannerFilter.
        /// </summary>
        [SerializeField]
        private BannerController bannerController; // バナー
        [SerializeField]
        private BadgeController badgeCharenge; // バッジ=チャレンジ
        [SerializeField]
        private BadgeController badgeAppintment;
        [SerializeField]
        private BadgeController badgePresent;
        [SerializeField]
        private BadgeController badgeFollow;

        /// <summary>
        /// Mark on the event button showing the linked feature is in session; UpdateBannerButton
        /// hides it and loadEventButtonTexture shows it again after the banner image loads.
        /// </summary>
        [SerializeField]
        private GameObject objEventTimeStatusOpen;
        /// <summary>
        /// Lock icon on the appointment button, toggled by CheckButtonLock from
        /// UserService.IsAppointmentLocked.
        /// </summary>
        [SerializeField]
        private GameObject IconMeetingLock;
        /// <summary>
        /// Countdown shown on the appointment button; SetupAppointment stops and restarts it, and
        /// hides it once the appointment is cleared.
        /// </summary>
        [SerializeField]
        private AppointmentTimer objAppointmentTimer;
        /// <summary>
        /// Receives the localized "LabelUnset" text when the appointment status is not Open.
        /// </summary>
        [SerializeField]
        private Text textAppointmentTimer;
        [SerializeField]
        private RawImage imgEventButton;
        [SerializeField]
        private Assets.Scripts.Application.Transision.TransisionAnimationController transisionLiveLesson;
        [SerializeField]
        private Assets.Scripts.Application.Transision.TransisionAnimationController transisionEvent;
        
        /// <summary>
        /// Loading spinner under the event button image, alive only while loadEventButtonTexture
        /// waits; OnDestroy removes it if the wait was cut short.
        /// </summary>
        private GameObject eventButtonLoadingIcon;
        /// <summary>
        /// Texture request for the event button; kept so OnDestroy can hand it back to
        /// MenuResourceManager.UnloadTexResource.
        /// </summary>
        private MenuResourceManager.TextureResource texResEventButton;

        /// <summary>
        /// バナー用Master情報
        /// </summary>
        private Quanonia.Banner eventButtonBanner;

        /// <summary>
        /// Localization term for the timer text when the appointment status is not Open; an empty
        /// string is used if the term has no translation.
        /// </summary>
        private const string UnsetLabelTerm = "LabelUnset";

        // レベルが足りないというダイアログの文言
        private const string LabelUnlockLevelNotReachedDescriptionFormatTerm = "Dialog/LabelUnlockLevelNotReachedDescriptionFormat";

        // プレゼント回数
        private long lastPresentCount = 0; // 0から呼ばれる用

        // アンロック条件判定フラグ
        private bool isCheckUnlock = false;
        // アンロック条件判定用コルーチン
        private Coroutine checkUnlockCoroutine;

        #region Module
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnInitailize()
        {
            // ボタンイベント登録
            buttonLiveLesson.onClick.AddListener(OnClickLiveLessonButton);
            // Listeners are added, not replaced, so OnInitailize is expected to run once per
            // instance.
            buttonEvent.onClick.AddListener(OnClickEventButton);
            buttonChallenge.onClick.AddListener(OnClickChallengeButton);
            buttonAppointment.onClick.AddListener(OnClickAppointmentButton);
            buttonPresent.onClick.AddListener(OnClickPresentButton);
            buttonFollow.onClick.AddListener(OnClickFollowButton);
            buttonNews.onClick.AddListener(OnClickNewsButton);

            //プレゼント数
            UserService.OnUpdateStoredDataAsObserval("present_count")
            .Subscribe(_ =>
            {
                // Skips badge animation and present-list reload when the store update left the
                // count unchanged, e.g. a refresh that still reports 3 presents.
                if (this.lastPresentCount == UserService.StoredData.present_count)
                {
                    // 値が変わっていない
                    return;
                }
                this.lastPresentCount = UserService.StoredData.present_count;
                // Animated here, unlike the non-animated initial set-up further down, so only live
                // changes animate.
                badgePresent.Initialize((int)this.lastPresentCount, true);

                // プレゼント箱の中身データを更新 & もしダイアログ開いていたら中身も更新
                Dialog.HomeDialogManager.Instance.PresentDialog.UpdateList();
            }).AddTo(this);

            //アポ情報チェック
            UserService.OnUpdateStoredDataAsObserval("appointment")
            .Subscribe(_ =>
            {
                // アポの状況をセットアップしなおす
                this.SetupAppointment();
            }).AddTo(this);

            //チャレンジ数
            UserService.OnUpdateStoredDataAsObserval("challenge_done")
                .Subscribe(_ => this.UpdateChallengeBadge(true)).AddTo(this);
            // レベルアップで入るのでこちら
            UserService.OnUpdateStoredDataAsObserval("user")
            .Subscribe(_ =>
            {
                // A "user" update can come from a level-up, which can change both the challenge
                // count and the appointment lock, so both are refreshed before the unlock check.
                this.UpdateChallengeBadge(true);

                // Re-evaluates the appointment lock icon after the user record changes.
                CheckButtonLock();

                // アンロック報告
                this.StartCheckUnlock();
            })
            .AddTo(this);

            //フォロー数
            UserService.OnUpdateStoredDataAsObserval("received_greeting_count")
                .Subscribe(_ => this.UpdateFollowBadge(true)).AddTo(this);

            // アイテム数取得
            UserService.OnUpdateStoredDataAsObserval("item")
                .Subscribe(_ =>
                {
                    // アンロック報告
                    this.StartCheckUnlock();
                }).AddTo(this);

            //----------------------------------

            //プレゼント数
            this.lastPresentCount = UserService.StoredData.present_count;
            // The initial badge values are set without animation after all subscriptions are in
            // place.
            badgePresent.Initialize((int)this.lastPresentCount, false);
            //アポ情報チェック
            this.SetupAppointment();
            //チャレンジ数
            this.UpdateChallengeBadge();
            //各ボタンのロック情報
            this.CheckButtonLock();
            //フォロー数
            this.UpdateFollowBadge();
            //イベントバナー
            this.UpdateBannerButton();
            //スワイプバナー
            bannerController.Initialize();

            // 次アポ用の場合はそのままアポダイアログへ移動
            if (AppointmentService.IsClear())
            {
                // When the appointment is already cleared on entry, the appointment dialog opens
                // at once, with the same lock check as a button tap.
                this.OnClickAppointmentButton();
            }

            // ソフトリセットコールバックタイミングでアンロックコルーチンが動いてた場合は止める
            var srManager = Singleton<SoftResetManager>.Instance;
            // SoftReset stops a pending unlock-check coroutine; OnDestroy removes this handler
            // again.
            srManager.OnExecSoftResetCallBack += this.SoftReset;

            // アンロック報告
            this.StartCheckUnlock();
        }

        /// <summary>
        /// アポのロック状態のチェック
        /// </summary>
        private void CheckButtonLock()
        {
            // Active exactly while UserService reports the appointment locked.
            IconMeetingLock.SetActive(UserService.IsAppointmentLocked());
        }

        /// <summary>
        /// チャレンジバッジの状態を更新
        /// </summary>
        /// <param name="isAnimate"></param>
        private void UpdateChallengeBadge(bool isAnimate = false)
        {
            // Can be null before the challenge data has loaded, in which case the badge shows 0.
            var challengeDoneCount = UserService.StoredData.challenge_done;
            //まだロードしていないかもしれない
            var done = 0L;
            // Worked example: total 2, daily 3, limit_day 1 gives 6 if the limited-day challenge
            // is unlocked and 5 if locked; while the beginner challenge is uncleared the value is
            // replaced by beginner alone, e.g. 4.
            if (null != challengeDoneCount)
            {
                // Total and daily counts are always included once the data exists.
                done =
                    challengeDoneCount.total +
                    challengeDoneCount.daily;

                // 期間限定チャレンジ条件クリアチェック
                if (!UserService.IsLimitdayChallengeLocked())
                {
                    // limit_day counts only while the limited-day challenge is not locked.
                    done += challengeDoneCount.limit_day;
                }

                // ビギナーズチャレンジ所得状況
                if (!UserService.IsClearBeginnerChallenge())
                {
                    // 今日やるべきの表示
                    done = challengeDoneCount.beginner;
                }
            }
            // The long sum is cast to int for the badge.
            badgeCharenge.Initialize((int)done, isAnimate);
        }

        /// <summary>
        /// フォローバッジの状態を更新
        /// </summary>
        /// <param name="isAnimate"></param>
        private void UpdateFollowBadge(bool isAnimate = false)
        {
            // Casts the long greeting count to int; animation only on live updates.
            badgeFollow.Initialize((int)UserService.StoredData.received_greeting_count, isAnimate);
        }

        /// <summary>
        /// アポの状態を更新
        /// </summary>
        private void SetupAppointment()
        {
            // タイマーが止まるタイミングで呼ばれるので念のため表示
            objAppointmentTimer.gameObject.SetActive(true);

            // 両方共、一旦プレイ中であれば止めておく
            this.objAppointmentTimer.Stop();

            // Not cleared: the badge text is emptied and either a label or the countdown is shown;
            // cleared: the badge shows "!" and the timer is hidden.
            if (!AppointmentService.IsClear())
            {
                // アポ未クリアならタイマーを動かす
                this.badgeAppintment.Initialize(string.Empty);
                // Any status other than Open shows a static label instead of a countdown.
                if (UserService.Appointment.status != (int)Brarevel.AppointmentStatus.Open)
                {
                    // Schedule有りのタイマー
                    string startlabelText;
                    // Falls back to an empty string when the term has no translation.
                    if (!LocalizationManager.TryGetTermTranslation(UnsetLabelTerm, out startlabelText))
                    {
                        // Keeps the label empty instead of showing a missing-term placeholder.
                        startlabelText = string.Empty;
                    }
                    // In this branch the timer was stopped above and is not restarted, so only the
                    // label text is shown.
                    this.textAppointmentTimer.text = startlabelText;
                }
                else
                {
                    // Default
                    System.DateTime startDateTime;
                    // パース失敗
                    if (!System.DateTime.TryParse(UserService.Appointment.start_date, out startDateTime))
                    {
                        // On a bad start_date the method ends early and the timer stays stopped
                        // but visible.
                        Debug.LogErrorFormat("parse failed a:{0}", UserService.Appointment.start_date);
                        return;
                    }

                    // Example: wait_min 30 and short_min 10 give 20, which becomes 1200 after the
                    // multiplication by 60 on the next line.
                    var waitTime = UserService.Appointment.wait_min - UserService.Appointment.short_min;
                    // The start time plus the scaled wait sets the countdown.
                    this.objAppointmentTimer.Initialize(startDateTime, waitTime * 60);
                    // When the countdown ends, SetupAppointment runs again to re-read the
                    // appointment state and redraw the button.
                    this.objAppointmentTimer.PlayCallback(() =>
                    {
                        //終わったので、再度SETUP = ボタンプッシュ状態になる
                        SetupAppointment();
                    });
                }
            }
            else
            {
                // ポップアップ登録
                this.badgeAppintment.Initialize("!");
                // アポ待機中なら止めておく
                this.objAppointmentTimer.Stop();
                // Hidden only in the cleared branch; the next call re-activates it at the top.
                this.objAppointmentTimer.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// アンロック条件判定
        /// </summary>
        private void StartCheckUnlock()
        {
            // Calls arriving while a check is already pending (init, "user" and "item" updates)
            // are dropped, so at most one unlock dialog sequence runs at a time.
            if (this.isCheckUnlock)
            {
                return;
            }
            this.isCheckUnlock = true;
            // The handle is kept so SoftReset can stop it.
            this.checkUnlockCoroutine = this.StartCoroutine(this.CheckUnlockCondition());
        }

        /// <summary>
        /// Waits for a moment with no open dialog, then shows unlock reports, so they never stack
        /// on top of another dialog.
        /// </summary>
        private IEnumerator CheckUnlockCondition()
        {
            // Checks both dialog managers once per frame, at end of frame, until neither has a
            // dialog open.
            while (HomeDialogManager.Instance.IsDialogOpen() || DialogManager.Instance.IsDiaogOpen())
            {
                // A cached end-of-frame yield, so each waiting frame does not allocate a new
                // instruction.
                yield return YieldCache.WaitForEndOfFrame;
            }

            // アンロック報告
            yield return Unlock.HomeUnlockCondition.ShowUnlockDialog();

            // Cleared only after ShowUnlockDialog finishes, which lets the next StartCheckUnlock
            // call run again.
            this.isCheckUnlock = false;
            this.checkUnlockCoroutine = null;
        }

        /// <summary>
        /// Undoes what OnInitailize and loadEventButtonTexture set up: the soft-reset handler, the
        /// spinner and the banner texture.
        /// </summary>
        private void OnDestroy()
        {
            // ここでも初期化しておく
            var srManager = Singleton<SoftResetManager>.Instance;
            // The handler is removed only when the delegate has any subscriber at all.
            if (null != srManager.OnExecSoftResetCallBack)
            {
                srManager.OnExecSoftResetCallBack -= this.SoftReset;
            }

            //ローディング中のアイコンが生き残っていたら削除
            if (null != this.eventButtonLoadingIcon)
            {
                // Removes a spinner left behind when the object is destroyed before the banner
                // texture finished loading.
                Destroy(this.eventButtonLoadingIcon);
                this.eventButtonLoadingIcon = null;
            }

            //Texture類の解放
            if (null != this.texResEventButton)
            {
                // Gives the banner texture back to the resource manager so it can be released.
                MenuResourceManager.Instance.UnloadTexResource(this.texResEventButton);
                this.texResEventButton = null;
            }
        }

        /// <summary>
        /// ソフトリセットコールバック
        /// </summary>
        private void SoftReset()
        {
            // Stops a pending unlock check during a soft reset.
            if (null != this.checkUnlockCoroutine)
            {
                this.StopCoroutine(checkUnlockCoroutine);
                this.checkUnlockCoroutine = null;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// ライブレッスンボタンクリック
        /// </summary>
        public void OnClickLiveLessonButton()
        {
            // IsDone takes the result of SetNextScene, so a refused scene change leaves it false.
            HomeSceneManager.Instance.IsDone =
                HomeSceneManager.Instance.SetNextScene("livelesson", this.transisionLiveLesson, false);
        }

        /// <summary>
        /// イベントボタンクリック
        /// </summary>
        public void OnClickEventButton()
        {
            // バナー登録されていなければもちろん何もしない
            if (null == this.eventButtonBanner)
            {
                return;
            }
            // Only event-type banners are gated by the user's level; other banner types go
            // straight to the link handling.
            if(this.eventButtonBanner.resource_type == (long)ResourceBanner.Type.Event && !MasterUtil.IsFeatureUnlocked(UserService.User.level))
            {
                // レベルが足りないよ画面
                var excuteDialog = DialogManager.CreateUnlockDialog(
                    "Dialog/LabelUnlockLevelNotReachedDescriptionFormat",
                    "Dialog/LabelOkButton",
                    null);
                // The detail text is the constant stored under unlock_level_event, read as a
                // string.
                excuteDialog.AddTextAreaDetailInfo(MasterUtil.GetConstantValue<string>(ConstantKeyString.unlock_level_event));
                // While the dialog is open, the back key is routed to it; the routing is tied to
                // this component's lifetime.
                BackKeyEvent.AsInterface().RedirectTo(excuteDialog).AddTo(this);
                return;
            }
            // link_type picks the action; unknown values fall to default and do nothing.
            switch ((MasterUtil.BannerLinkType)this.eventButtonBanner.link_type)
            {
                case MasterUtil.BannerLinkType.SceneJump:
                    // Jumps to the scene named in the banner's link field, using the event
                    // transition.
                    if (HomeSceneManager.Instance.SetNextScene(this.eventButtonBanner.link, this.transisionEvent, false))
                    {
                        HomeSceneManager.Instance.IsDone = true;
                    }
                    break;
                // Opens the notify scene on its news tab.
                case MasterUtil.BannerLinkType.SceneJumpNotify:
                    if (HomeSceneManager.Instance.SetNextScene("notify", this.transisionEvent, false))
                    {
                        HomeSceneManager.Instance.SetJumpArg(new NotifyFlag(NotifyFlag.News));
                        HomeSceneManager.Instance.IsDone = true;
                    }
                    break;
                // The gacha top receives the banner's resource_id as its jump argument.
                case MasterUtil.BannerLinkType.SceneJumpGacha:
                    if (HomeSceneManager.Instance.SetNextScene("gacha", this.transisionEvent, false))
                    {
                        HomeSceneManager.Instance.SetJumpArg(new GachaTop(this.eventButtonBanner.resource_id));
                        HomeSceneManager.Instance.IsDone = true;
                    }
                    break;
                // Opens the challenge dialog in place without leaving the scene; nothing happens
                // if the dialog is null.
                case MasterUtil.BannerLinkType.OpenChallenge:
                    var challengeDialog = HomeDialogManager.Instance.ChallengeDialog;
                    if (null != challengeDialog)
                    {
                        challengeDialog.Show();
                    }
                    break;
                case MasterUtil.BannerLinkType.SceneJumpMenu:
                    if (HomeSceneManager.Instance.SetNextScene("menu", this.transisionEvent, false))
                    {
                        // Only "shop" and "kakerashop" set a menu part; any other argument opens
                        // the menu scene with no jump argument.
                        switch (this.eventButtonBanner.link_argument)
                        {
                            case "shop":
                                HomeSceneManager.Instance.SetJumpArg<object>(MenuParts.Shop);
                                break;
                            case "kakerashop":
                                HomeSceneManager.Instance.SetJumpArg<object>(MenuParts.KakeraShop);
                                break;
                        }
                        HomeSceneManager.Instance.IsDone = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// チャレンジボタンクリック
        /// </summary>
        public void OnClickChallengeButton()
        {
            // Until the beginner challenge is cleared, the button opens its own scene instead of
            // the challenge dialog.
            if (!UserService.IsClearBeginnerChallenge())
            {
                HomeSceneManager.Instance.IsDone =
                    HomeSceneManager.Instance.SetNextScene("beginnerschallenge", null, false);
                return;
            }
            var dialog = HomeDialogManager.Instance.ChallengeDialog;
            dialog.Show();
        }

        /// <summary>
        /// アポボタンクリック
        /// </summary>
        public void OnClickAppointmentButton()
        {
            // Locked: shows the level-required dialog with the unlock level from
            // unlock_level_appointment; unlocked: hides the character and opens the appointment
            // dialog.
            if (UserService.IsAppointmentLocked())
            {
                // レベルが足りないよ画面
                var excuteDialog =
                    DialogManager.CreateUnlockDialog(
                        LabelUnlockLevelNotReachedDescriptionFormatTerm,
                        "Dialog/LabelOkButton",
                        null);
                // Read as a long and shown as its decimal text, e.g. 10 gives "10".
                var unlockLv = MasterUtil.GetConstantValue<long>(ConstantKeyString.unlock_level_appointment);
                excuteDialog.AddTextAreaDetailInfo(unlockLv.ToString());
                BackKeyEvent.AsInterface().RedirectTo(excuteDialog).AddTo(this);
                return;
            }
            var dialog = HomeDialogManager.Instance.AppointmentDialog;
            // Reset before every open so the dialog starts in its not-cleared state.
            dialog.IsClearAppointment = false;
            // Hides the character image and today's greeting while the dialog is shown.
            HomeSceneManager.Instance.HideCharacter();
            dialog.Show();
        }

        /// <summary>
        /// プレゼントボタンクリック
        /// </summary>
        public void OnClickPresentButton()
        {
            // Same dialog whose list the present_count subscription refreshes.
            var dialog = HomeDialogManager.Instance.PresentDialog;
            dialog.Show();
        }

        /// <summary>
        /// フォローボタンクリック
        /// </summary>
        public void OnClickFollowButton()
        {
            // Scene change only; IsDone follows whether SetNextScene accepted it.
            HomeSceneManager.Instance.IsDone =
                    HomeSceneManager.Instance.SetNextScene("friend", null, false);
        }
        
        /// <summary>
        /// ニュースボタンクリック
        /// </summary>
        public void OnClickNewsButton()
        {
            // Opens the notify scene and sets the news jump argument.
            HomeSceneManager.Instance.IsDone =
                HomeSceneManager.Instance.SetNextScene("notify", null, false);
            HomeSceneManager.Instance.SetJumpArg(new NotifyFlag(NotifyFlag.News));
        }

        #endregion

        #region Method
        /// <summary>
        /// イベントボタンの画像を取得
        /// </summary>
        /// <returns></returns>
        private IEnumerator loadEventButtonTexture()
        {
            //ローディング用インスタンス生成
            this.eventButtonLoadingIcon = LoadingIcon.CreateLoadingIcon(this.imgEventButton.transform, Vector3.zero);

            //ローディング中だよって演出
            this.imgEventButton.enabled = false;

            //リクエストコンテナ生成
            this.texResEventButton = new MenuResourceManager.TextureResource();
            // File name is built from the fixed banner size prefix, the banner's resource type and
            // resource id, plus a trailing 0L.
            this.texResEventButton.FileName =
                ResourceBanner.FileName(
                    ResourceBanner.Prefix.Banner46_400x160,
                    (ResourceBanner.Type)this.eventButtonBanner.resource_type,
                    this.eventButtonBanner.resource_id,
                    0L);
            // Bundle name is derived from the same prefix and the file name just built.
            this.texResEventButton.AssetBundleName =
                ResourceBanner.AssetBundleName(
                    ResourceBanner.Prefix.Banner46_400x160,
                    this.texResEventButton.FileName);

            //リソースロード開始待ち
            yield return MenuResourceManager.Instance.LoadRequestTextureResource(this.texResEventButton);

            // Assigned whatever the request produced once the wait ends.
            this.imgEventButton.texture = this.texResEventButton.Texture;
            this.imgEventButton.enabled = true;

            //ローディング用インスタンスの削除
            if (null != this.eventButtonLoadingIcon)
            {
                // Spinner removed only after the image is back on screen.
                Destroy(this.eventButtonLoadingIcon);
                this.eventButtonLoadingIcon = null;
            }

            // イベントが開催中なら開催中マークを出す
            var feature = MasterUtil.GetFeatureByFeatureId(this.eventButtonBanner.feature_id);
            // The open mark is shown only for a banner whose feature exists and is in session at
            // AppTimeUtil.Now; otherwise it stays hidden.
            if(feature != null)
            {
                var excuteNow = AppTimeUtil.Now;
                if(MasterUtil.IsFeatureSession(feature, excuteNow))
                {
                    this.objEventTimeStatusOpen.SetActive(true);
                }
            }
        }

        /// <summary>
        /// イベントボタン描画タイプによって登録するバナーを決める
        /// </summary>
        public void UpdateBannerButton()
        {
            // Banners of the HomeEventButton type; only the first one is used.
            var bannerArray = MasterUtil.GeBannerList(MasterUtil.BannerType.HomeEventButton);

            // Reset before loading, so a stale open mark never stays from a previous banner.
            this.objEventTimeStatusOpen.SetActive(false);
            // バナーがないならイベントボタンは消す
            if (bannerArray.Count > 0)
            {
                // Made visible before the texture request starts; the image itself stays disabled
                // until the load ends.
                this.buttonEvent.gameObject.SetActive(true);

                // 現在はバナー配列の中で先頭のものを利用する
                this.eventButtonBanner = bannerArray[0];

                // バナー表示登録
                StartCoroutine(this.loadEventButtonTexture());
            }
            else
            {
                // With no banner the button is hidden and eventButtonBanner is left untouched.
                this.buttonEvent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Stores the predicate on the banner controller for it to filter its banners.
        /// </summary>
        public void SetBannerFilter(System.Func<Quanonia.Banner,bool> func)
        {
            this.bannerController.predicateBanner = func;
        }

        /// <summary>
        /// Replaces every listener, including the default one added in OnInitailize, with the given
        /// call; the tutorial methods of HomeSceneManager use this to swap and restore it.
        /// </summary>
        public void SetAppointmentButtonEvent(UnityAction call)
        {
            // Clearing first stops the default and the new handler from both running on one tap.
            this.buttonAppointment.onClick.RemoveAllListeners();
            this.buttonAppointment.AddOnClick(call);
        }
        #endregion
    }

    // ホーム：ホームマネージャＰｌｕｓ
    public class HomeSceneManager : ManagerBase
    {
        // == Static ==
        private static HomeSceneManager instance;

        // == Inspector設定 ==
        /// <summary>
        /// 今日の挨拶のビュー
        /// </summary>
        [SerializeField]
        private TodayWordController todayWord;
        /// <summary>
        /// Initialized by InitializeHome at the end of StartScene, and the target of the tutorial
        /// and banner filter calls.
        /// </summary>
        [SerializeField]
        private HomeMenuController homeMenu;
        [SerializeField]
        private FeedTextController FeedText;
        [SerializeField]
        private RawImage Character;
        [SerializeField]
        private RawImage BackGround;
        /// <summary>
        /// Optional object shown while the background texture is missing and hidden once it is set;
        /// every use checks it for null.
        /// </summary>
        [SerializeField]
        private GameObject BackGroundAnder;
        /// <summary>
        /// Optional; when set it is initialized in StartScene and only then can SetGyroEnable reach
        /// it.
        /// </summary>
        [SerializeField]
        private GyroscopeTransform gyro; // ジャイロ演算前提
        // == メンバ変数 ==
        /// <summary>
        /// キャラクターローディング
        /// </summary>
        private GameObject characterLoadingIcon;
        /// <summary>
        /// 背景ローディング
        /// </summary>
        private GameObject backGroundLoadingIcon;

        // == static プロパティ　==
        /// <summary>
        /// インスタンスアクセサー
        /// </summary>
        public static HomeSceneManager Instance
        {
            // Set in Awake and null after OnDestroy, so callers using it outside that span get
            // null.
            get { return instance; }
        }

        // == Unity呼び出し ==
        /// <summary>
        /// 初期化
        /// </summary>
        private void Awake()
        {
            // Last Awake wins; the field holds the most recent instance.
            instance = this;

            // == メンバ変数 ==
            this.characterLoadingIcon = null;
            // No loading icon exists until a texture turns out to be missing.
            this.backGroundLoadingIcon = null;
        }

        /// <summary>
        /// 破棄された時に呼ばれる
        /// </summary>
        private void OnDestroy()
        {
            // Clears the static access so later callers do not reach a destroyed manager.
            instance = null;

            // Only the references are dropped here; the icons themselves are removed in EndScene
            // or by the load coroutines.
            this.characterLoadingIcon = null;
            this.backGroundLoadingIcon = null;
        }

        // == public ==
        /// <summary>
        /// シーン開始
        /// </summary>
        /// <param name="scene"></param>
        public override void StartScene(Scene.Base scene)
        {
            // The base set-up runs before any image or subscription is set up here.
            base.StartScene(scene);

            //------------------------------------------
            //旧TopMenuScene以降初期化

            //背景セットアップ
            this.SetupBackGround();
            //キャラセットアップ
            this.SetupCharacter();

            // ユーザー情報の追従
            UserService.OnUpdateStoredDataAsObserval("user")
                .Subscribe(_ =>
                {
                    // A "user" update can change the background id and the favourite member id, so
                    // both are rebuilt.
                    this.SetupBackGround();
                    this.SetupCharacter();
                })
                .AddTo(this);

            // 推し好みに変更があった場合，またはメンバーへのリンクを追加された場合に追従
            UserService.OnUpdateStoredDataAsObserval("member")
                .Subscribe(_ => this.SetupCharacter()).AddTo(this);

            // 推しメンのり服に変更があったときに追従
            UserService.OnUpdateStoredDataAsObserval("member_picture")
                .Subscribe(_ => this.SetupCharacter()).AddTo(this);

            // The gyro reference is optional in the scene.
            if (null != this.gyro)
            {
                // Initialize is left to decide whether the device supports a gyroscope.
                this.gyro.Initialize(); // サポートしているデバイスならジャイロのコールバック開始
            }

            //初期化
            this.InitializeHome();
        }

        /// <summary>
        /// アポチュートリアルを開始する
        /// </summary>
        /// <param name="observer">アポチュートリアル終了通知イベント</param>
        public void StartAppointmentTutorial(System.IObserver<UniRx.Unit> observer)
        {
            // During the tutorial the appointment button completes the observer first, then opens
            // the tutorial form of the dialog instead of the normal one.
            this.homeMenu.SetAppointmentButtonEvent(() =>
            {
                // フローダイアグラムを終わらせる
                observer.OnCompleted();
                
                // Same reset and character hiding as OnClickAppointmentButton, then ShowTutorial
                // in place of Show.
                var dialog = HomeDialogManager.Instance.AppointmentDialog;
                dialog.IsClearAppointment = false;
                this.HideCharacter();
                dialog.ShowTutorial();
            });
        }

        /// <summary>
        /// アポチュートリアルを終了する
        /// </summary>
        public void EndAppointmentTutorial()
        {
            // Puts the normal click handler back after the tutorial.
            this.homeMenu.SetAppointmentButtonEvent(this.homeMenu.OnClickAppointmentButton);
        }

        /// <summary>
        /// キャラクターのセットアップ
        /// </summary>
        public void SetupCharacter()
        {
            // 現在の推しメン
            var member = UserService.GetMember(UserService.User.oshimen_id);
            // A member id not found by GetMember falls back to a fixed member and picture pair.
            if (null == member)
            {
                // CSVにないIDの場合はデフォルト推しメン＋デフォルト服
                this.Character.texture =
                    MenuResourceManager.Instance.RequestLoadCommonTextureResource(
                        MenuResourceManager.ResourceCategory.Character,
                        1L,
                        100101L);
            }
            else
            {
                // The member's picture id is turned into the resource id used for the character
                // texture.
                var picture = MasterUtil.GetHomeMemberPicture(member.member_picture_id);
                this.Character.texture =
                    MenuResourceManager.Instance.RequestLoadCommonTextureResource(
                        MenuResourceManager.ResourceCategory.Character,
                        member.member_id,
                        picture.resource_id);
            }
            // 本日の挨拶
            if (this.todayWord.gameObject.activeSelf)
            {
                // Refreshed only while the greeting is visible, so a hidden greeting stays as it
                // is.
                todayWord.Initialize();
            }
            
            // A null result means the texture is not cached yet: the image is hidden and
            // InitializeCharacter polls until it arrives.
            if (null == this.Character.texture)
            {
                // Hidden so nothing stale shows while loading.
                this.Character.enabled = false;
                this.StartCoroutine(this.InitializeCharacter());
            }
            else
            {
                this.Character.enabled = true;
                // Flags for the greeting view that the character picture is in place.
                this.todayWord.IsLoadPicture = true;
            }
        }

        /// <summary>
        /// Reverses HideCharacter; the image and the greeting are shown together.
        /// </summary>
        public void ShowCharacter()
        {
            this.Character.gameObject.SetActive(true);
            this.todayWord.gameObject.SetActive(true);
        }

        public void HideCharacter()
        {
            // Hides the character and the greeting together, as used before the appointment dialog
            // opens.
            this.Character.gameObject.SetActive(false);
            this.todayWord.gameObject.SetActive(false);
        }

        /// <summary>
        /// 背景のセットアップ
        /// </summary>
        public void SetupBackGround()
        {
            // 現在の背景
            var back = MasterUtil.GetHomeBackground(UserService.StoredData.user.home_background_id);
            // A background id unknown to MasterUtil falls back to a fixed background resource.
            if (null == back)
            {
                // CSVにないIDの場合はデフォルトの背景
                this.BackGround.texture =
                    MenuResourceManager.Instance.RequestLoadCommonTextureResource(
                        MenuResourceManager.ResourceCategory.BackGround,
                        1000000001,
                        0);
            }
            else
            {
                this.BackGround.texture =
                    MenuResourceManager.Instance.RequestLoadCommonTextureResource(
                        MenuResourceManager.ResourceCategory.BackGround,
                        back.resource_id,
                        0);
            }

            // Same pattern as the character: a missing texture hides the image, shows
            // BackGroundAnder and starts polling in InitializeBackGround.
            if(null == this.BackGround.texture)
            {
                if (null != this.BackGroundAnder)
                {
                    this.BackGroundAnder.SetActive(true);
                }
                this.BackGround.enabled = false;
                this.StartCoroutine(this.InitializeBackGround());
            }
            else
            {
                if (null != this.BackGroundAnder)
                {
                    this.BackGroundAnder.SetActive(false);
                }
                this.BackGround.enabled = true;
            }
        }

        /// <summary>
        /// シーン終了
        /// </summary>
        /// <returns></returns>
        public override IEnumerator EndScene()
        {
            // Cleanup runs only after the base EndScene completes.
            yield return base.EndScene();
            //ローディング中のアイコンが生き残っていたら削除
            if (null != this.characterLoadingIcon)
            {
                // Spinners left by load coroutines that have not finished yet are removed here.
                Destroy(this.characterLoadingIcon);
                this.characterLoadingIcon = null;
            }
            if (null != this.backGroundLoadingIcon)
            {
                Destroy(this.backGroundLoadingIcon);
                this.backGroundLoadingIcon = null;
            }
        }

        /// <summary>
        /// ホーム初期化
        /// </summary>
        private void InitializeHome()
        {
            //ホームメニュー初期化
            this.homeMenu.Initialize();
            //フィードテキスト初期化
            this.FeedText.Initialize();
            // Set after both the menu and feed text are initialized.
            this.initialize = true;
        }

        /// <summary>
        /// リソースロード処理
        /// </summary>
        /// <returns>コルーチン</returns>
        public override IEnumerator LoadResource()
        {
            // Adds nothing to the base loading.
            yield return base.LoadResource();
        }

        /// <summary>
        /// 背景を初期化する
        /// </summary>
        /// <returns>コルーチン用</returns>
        private IEnumerator InitializeBackGround()
        {
            // Reuses an existing spinner, so repeated calls do not stack icons.
            if (null == this.backGroundLoadingIcon)
            {
                //ローディング用インスタンス生成
                this.backGroundLoadingIcon = LoadingIcon.CreateLoadingIcon(BackGround.transform, Vector3.zero);
            }

            // テクスチャが取得できるまで抜け出せない
            while (true)
            {
                // Yields before the first try, so the check starts on the next frame; the loop
                // runs until a texture is returned, or until the coroutine stops along with this
                // component.
                yield return null;
                // テクスチャの取得を試みる
                Texture2D outputTexture = null;
                // The manager reports through the return value whether the current home background
                // is ready.
                if(MenuResourceManager.Instance.GetCurrentHomeBackGroundTexture(out outputTexture))
                {
                    this.BackGround.texture = outputTexture;
                    this.BackGround.enabled = true;

                    //ローディング用インスタンスの削除
                    if (null != this.backGroundLoadingIcon)
                    {
                        // Removed once the texture is assigned.
                        Destroy(this.backGroundLoadingIcon);
                        this.backGroundLoadingIcon = null;
                    }
                    if (null != this.BackGroundAnder)
                    {
                        this.BackGroundAnder.SetActive(false);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// キャラクターを初期化する（服がダウンロードが完了していない場合は代替品をセットしてコルーチンで待つ）
        /// </summary>
        /// <returns>コルーチン用</returns>
        private IEnumerator InitializeCharacter()
        {
            // Only one character spinner exists even if several polls are started.
            if (null == this.characterLoadingIcon)
            {
                //ローディング用インスタンス生成
                this.characterLoadingIcon = LoadingIcon.CreateLoadingIcon(Character.transform, Vector3.zero);
            }

            // テクスチャが取得できるまで抜け出せない
            while (true)
            {
                // Polls once per frame; there is no timeout.
                yield return null;
                // テクスチャの取得を試みる
                Texture2D outputTexture = null;
                // Asks for the current home character texture, which follows the latest member
                // set-up.
                if (MenuResourceManager.Instance.GetCurrentHomeCharacterTexture(out outputTexture))
                {
                    this.Character.texture = outputTexture;
                    this.Character.enabled = true;
                    // Marks the greeting's picture as loaded, as in the cached path of
                    // SetupCharacter.
                    this.todayWord.IsLoadPicture = true;

                    //ローディング用インスタンスの削除
                    if (null != this.characterLoadingIcon)
                    {
                        Destroy(this.characterLoadingIcon);
                        this.characterLoadingIcon = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 遷移前に新しいストーリー解放ができるか見る
        /// </summary>
        public void CheckInterruptOpenNewStory()
        {
            // The dialog is created only when UserService reports unlockable stories.
            if (UserService.CanOpenUnlockStoriesDialog())
            {
                // The callback marks the scene as done and returns true; the current scene is
                // passed to the dialog.
                DialogManager.CreateOpenNewStoryDialog((arg) =>
                {
                    // 遷移処理スルー
                    this.IsDone = true;
                    return true;
                }, this.GetScene());
            }
        }

        /// <summary>
        /// ジャイロ機能の有効無効化
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetGyroEnable(bool isEnable)
        {
            // Does nothing when the gyro is absent or was never initialized.
            if (null == gyro || !gyro.IsInitialize) { return; }
            gyro.SetGyroEnable(isEnable);
        }

        /// <summary>
        /// ホームの「今日という日は」を一時的に消す
        /// </summary>
        public void DisableTodayWord()
        {
            this.todayWord.gameObject.SetActive(false);
        }

        /// <summary>
        /// ホームの「今日という日は」を一時的に消したもの出現させる
        /// </summary>
        public void ResumeTodayWord()
        {
            // The flag is saved before Initialize and written back afterwards, so the value held
            // before resuming is kept whatever Initialize does with it.
            var isLoad = this.todayWord.IsLoadPicture;
            this.todayWord.gameObject.SetActive(true);
            todayWord.Initialize();
            this.todayWord.IsLoadPicture = isLoad;
        }

        public void SetBannerFilter()
        {
            // Restricts the swipe banners to SceneJump links that point at "beginnerschallenge".
            this.homeMenu.SetBannerFilter(b => (b.link_type == (long)MasterUtil.BannerLinkType.SceneJump && b.link == "beginnerschallenge"));
        }
    }
}
