/*
 * Runs the title scene: it readies storage, sound and a resident common asset bundle, sets up the
 * title buttons, then repeats device authentication followed by a takeover check until that check
 * succeeds, and only then enables input. A Start press chains authentication, a terms agreement
 * when the stored revision differs from the session's, and NextSequenceDownload, which fetches the
 * resource list, master data, pending billing and user data. It then settles tutorial interruption
 * and pending encore or puzzle resumes, and picks the next scene. Several coroutines run at once
 * and coordinate through shared flags: dialogs and the progress indicator wait for
 * _isLoadResource, and _authProcessFlag decides whether Auth authenticates again. IsDone turns
 * true only once NextSequenceDownload has finished.
 */
namespace Assets.Scripts.Application.Scene
{
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Dialog;
    using Assets.Scripts.Application.Inquiries;
    using Assets.Scripts.Application.Interactions;
    using Assets.Scripts.Application.Loading;
    using Assets.Scripts.Application.Mails;
    using Assets.Scripts.Application.Menu;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.ResourceFile;
    using Assets.Scripts.Application.Service;
    using Assets.Scripts.Application.Title;
    using Assets.Scripts.Application.UI;
    using Sollevik;
    using Quanonia;
    using System;
    using System.Collections;
    using System.Linq;
    using System.Net;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.SceneManagement;
    using Assets.Scripts.Profiles;

    /// <summary>
    /// Title scene object; it overrides the base lifecycle steps PreLoad, Initialize, IsDone and
    /// Destroy, and launches its own coroutines with StartCoroutine.
    /// </summary>
    public class GameTitle : Base<object>
    {
        /// <summary>
        /// Local save key for the agreed terms revision; Agreements stores _agreementRevision here
        /// as a string, and MainStart reads it back as an int to decide whether agreement must run
        /// again.
        /// </summary>
        private readonly string AgreeRevision = "AgreeRevision";
        bool _agreementDoneFlag = false;                                           /// 同意したかどうかのフラグ.
        /// <summary>
        /// Set from the authenticated session's use-policy revision after Auth succeeds, and 0
        /// until then; for example, session 3 against a stored 2 makes MainStart run Agreements.
        /// </summary>
        int _agreementRevision = 0;                                                /// 把握しているリビジョンによる同意を行うかのフラグ.
        /// <summary>
        /// Written only by TakeOver; InitializeCoroutine keeps retrying Auth plus TakeOver until it
        /// is true.
        /// </summary>
        bool _authDoneFlag = false;
        /// <summary>
        /// Turns true once LoadResource has created the dialog manager and common resources; every
        /// path that shows a dialog or the indicator waits for it first.
        /// </summary>
        bool _isLoadResource = false;
        /// <summary>
        /// True while an authenticated title flow is active; Auth skips a new device authentication
        /// while it is set, and MainStart stops early when it is clear. Auth errors, declined
        /// takeovers, successful code inheritance and the end of NextSequenceDownload all clear it.
        /// </summary>
        bool _authProcessFlag = false;
        /// <summary>
        /// Returned by IsDone; set only at the end of NextSequenceDownload.
        /// </summary>
        bool _isReadyForProcess = false;
        /// <summary>
        /// Set when the user declines a forced takeover dialog and no reinstall session exists;
        /// Initialize resets it.
        /// </summary>
        protected bool _isForceTakeOverConfirm = false;

        /// <summary>
        /// Back-key subscription from InitializeCoroutine; it is disposed both when MainStart
        /// begins and when NextSequenceDownload ends, and nulled so the second dispose is skipped.
        /// </summary>
        IDisposable backButtonEvent;

        private const string _inquiryUrl = "http://inquiry.example/contact/";
        /// <summary>
        /// Used by the Inquiry button to send a support mail with a localized subject and body.
        /// </summary>
        private readonly IInquirySender inquirySender = new InquirySender(new Mailer());

        /// <summary>
        /// Stages shown by the progress indicator; the number of names (six) sizes the indicator,
        /// and a stage's ordinal is passed to it when the indicator first opens.
        /// </summary>
        private enum ProcessIndicatorState
        {
            Auth,
            Inheritance,
            ResourceList,
            DownloadMaster,
            ShopBilling,
            UserLoad
        }
        ProcessIndicatorState processIndicatorState;
        /// <summary>
        /// Requested indicator state: true asks ProcessIndicatorCoroutine to open or advance the
        /// indicator, false asks it to close.
        /// </summary>
        bool processIndicatorFlag = false;
        /// <summary>
        /// Guard so only one ProcessIndicatorCoroutine acts at a time; later starts exit at once
        /// while it is set.
        /// </summary>
        bool processIndicatorExec = false;
        /// <summary>
        /// Fake progress of the current stage shown on the indicator;
        /// ProcessIndicatorSimgleRatioUpdate raises it toward 1 frame by frame.
        /// </summary>
        float processIndicatorSimgleRatio = 0;
        /// <summary>
        /// Guard so only one ratio-animation loop runs at a time.
        /// </summary>
        bool processIndicatorSimgleRatioUpdateExec = false;

        /// <summary>
        /// The state and jump arguments go straight to the base class; only the scene name is fixed
        /// here.
        /// </summary>
        public GameTitle(State st = State.Next, string jump = null) : base(st, jump)
        {
            this.SetSceneName("gametitle");
        }

        /// <summary>
        /// あらかじめ準備するもの.
        /// </summary>
        /// <param name="arg"> 引数 </param>
        public override void PreLoad(object arg)
        {
            // Storage is initialized before anything reads save data; on failure, local save data
            // and the common bundle are skipped and the default volume is used instead.
            Storage storage = Storage.Instance;
            storage.Initialize();

            if (storage.IsInitializeError)
            {
                Sound.Instance.InitializeVolumeDefault();
            }
            else
            {
                LocalSaveData.Instance.LoadLocalSaveData();

                // Requests the common resources asset bundle from streaming assets with the
                // Resident option, under the platform-specific AssetBundle folder.
                DesignPattern.SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(
                    int.MinValue,
                    Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Category.AssetBundle,
                    System.IO.Path.Combine(Assets.Scripts.Application.AsyncLoading.GamePath.PlatformPathName, System.IO.Path.Combine("AssetBundle", "commonresources")),
                    null,
                    Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Option.Resident | Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets
                );

                // The power-saving setting defaults to false when nothing has been saved.
                bool energySave = LocalSaveData.Instance.GetSaveData(LocalSaveData.KeyPowerSaveing, false);
                App.SaveEnergy(energySave);
                Sound.Instance.InitializeVolume();
            }

            // Both built-in cue sheets are loaded on either branch, so the title BGM can play even
            // after a storage failure.
            Sound.Instance.LoadInBuild("in_build_bgm.acb", true);
            Sound.Instance.LoadInBuild("in_build_se.acb", false);
        }

        /// <summary>
        /// Passes forceReset false, so a press while the flow is already authenticated goes
        /// straight to nextEnumerator without authenticating again.
        /// </summary>
        public void StartAuth(IEnumerator nextEnumerator)
        {
            StartCoroutine(Auth(nextEnumerator, false));
        }

        /// <summary>
        /// Creates the dialog manager before loading the common menu resources; the flag is raised
        /// only after both finish, so anything waiting on it can safely open dialogs.
        /// </summary>
        IEnumerator LoadResource()
        {
            yield return DialogManager.CreateDialogManagerAsync();
            yield return DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.LoadCommonResource();

            _isLoadResource = true;
        }

        /// <summary>
        /// ソフトリセットの挙動.
        /// </summary>
        public void SoftReset()
        {
            // Registered as the soft-reset callback during Initialize and removed at the end of
            // NextSequenceDownload.
            MasterCacher.Instance.IsRequestUpdateMaster = false;
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="arg"> 引数 </param>
        /// <returns> コルーチン </returns>
        public override IEnumerator Initialize(object arg)
        {
            // Profiles the synchronous part of initialization; InitializeCoroutine is started
            // rather than awaited, so its time is not part of the total.
            var timeLogger = ProfileService.StartLogging(ProfileService.Subjects.Others, nameof(GameTitle) + ".Initialize");

            yield return timeLogger.TraceCoroutine("base.Initialize", () => base.Initialize(arg));

            // ソフトリセットの挙動を登録する
            timeLogger.Trace("Register callback for softreset",
            () => SoftResetManager.Instance.OnExecSoftResetCallBack += new UnityAction(SoftReset));

            timeLogger.Trace("Initialize fields", () =>
            {
                // Resets the per-run flags before LoadResource and InitializeCoroutine start,
                // since both of those read them.
                this._agreementRevision = 0;
                this._isLoadResource = false;
                this._agreementDoneFlag = false;
                this._authDoneFlag = false;
                this._isForceTakeOverConfirm = false;
            });

            // LoadResource runs concurrently with InitializeCoroutine; the dialog-showing steps
            // synchronize on _isLoadResource.
            timeLogger.Trace("StartCoroutine(LoadResource())", () => StartCoroutine(LoadResource()));

            // Not awaited, so Initialize returns while permission checks and authentication are
            // still running.
            StartCoroutine(InitializeCoroutine(timeLogger));
            
            var profile = ProfileService.EndLogging(timeLogger);
            // Logs are sent only for slow starts, for example a total of 620 ms, but not 480 ms.
            if (profile.TotalTime >= TimeSpan.FromMilliseconds(500))
            {
                ProfileService.SendLastLogAsync(ProfileService.Subjects.Others).Subscribe();
            }
        }

        /// <summary>
        /// ゲームタイトル内で処理しているInGameSplash部分からの初期化処理.
        /// </summary>
        protected void InitializeAfterInGameSplash()
        {
            // Enables the title display, stops any running BGM, and starts the built-in title BGM.
            GameTitleManager.GetInstance().SetTitleEnable();

            Sound.Instance.StopBgm();
            Sound.Instance.StopInBuildBgm();
            Sound.Instance.Play(new Sound.PlayInfoInBuildBgm(), false);
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="isGameSplash"> InGameSplashから呼ばれるかどうか.</param>
        /// <returns> コルーチン. </returns>
        protected virtual IEnumerator InitializeCoroutine(ITimeLogger timeLogger, bool isGameSplash = false)
        {
            // Only the normal path runs the title-enable and BGM step here; callers that pass
            // isGameSplash true skip it.
            if (!isGameSplash)
            {
                timeLogger.Trace(nameof(InitializeAfterInGameSplash), InitializeAfterInGameSplash);
            }

            // プッシュ通知更新
            PushNotify.Instance.Register(timeLogger);

            timeLogger.Trace(nameof(ProcessIndicatorInitialize), ProcessIndicatorInitialize);

            // On a storage failure, every button is blocked, the error dialog and soft reset run
            // in their own coroutine, and the rest of the setup is skipped.
            if (Storage.Instance.IsInitializeError)
            {
                var tracing = timeLogger.StartTrace("fatal error");

                GameTitleManager.GetInstance().AllButtonBlocking();
                StartCoroutine(InitializeErrorCoroutine());

                tracing.End();
                yield break;
            }

            timeLogger.Trace("...Dialog.Initailize", () => GameTitleManager.GetInstance().Dialog.Initailize());
            
            // 各ボタンの初期化
            {
                var tracing = timeLogger.StartTrace("setup buttons");

                // Buttons start disabled with the cover enabled, so nothing can be pressed until
                // authentication and the takeover check finish.
                GameTitleManager.GetInstance().InitializeButtons();
                GameTitleManager.GetInstance().EnableButtons(false);
                GameTitleManager.GetInstance().EnableCoverButton(true);

                tracing.End();
            }

            // 各ボタンのコールバック登録
            {
                var tracing = timeLogger.StartTrace("register callback to buttons");

                // Start authenticates if needed, then runs MainStart.
                GameTitleManager.GetInstance().Start = () => StartAuth(MainStart());
                // The inheritance coroutine is wrapped to ignore clicks while it runs and is tied
                // to the sequence component's lifetime before it is passed to StartAuth.
                GameTitleManager.GetInstance().Inheritance = () => StartAuth(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(Inheritance).AddTo(SequenceComponent));
                GameTitleManager.GetInstance().Inquiry = () =>
                {
                    // Missing uid or version values are replaced with placeholder text in the
                    // inquiry body.
                    var uid = LocalSaveData.Instance.GetSaveData(LocalSaveData.Uid);
                    var version = LocalSaveData.Instance.GetSaveData(LocalSaveData.Version);

                    inquirySender.Execute(
                        GetTextByLabel("Title/LabelInquirySubject"),
                        string.Format(GetTextByLabel("Title/LabelInquiryBodyTemplate"), 
                            string.IsNullOrEmpty(uid) ? "------" : uid, 
                            string.IsNullOrEmpty(version) ? "0.0.0" : version));
                };
                GameTitleManager.GetInstance().CacheClear = () => StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(ChacheClear).AddTo(SequenceComponent));

                // On Android the back key quits the app; on other platforms the listener does
                // nothing, but it still holds the back key until it is disposed.
                this.backButtonEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() =>
                {
                    if (Platform.IsAndroid)
                    {
                        UnityEngine.Application.Quit();
                    }
                }).AddTo(SequenceComponent);

                tracing.End();
            }
            
            // 端末の権限確認のメッセージ ユーザー操作が必要なので一番最初に表示
            var permissionChecked = timeLogger.Trace(
                "GetSaveData(KeyPermissionChecked)",
                () => LocalSaveData.Instance.GetSaveData(LocalSaveData.KeyPermissionChecked, false));
            
            // The permission check runs only until a grant has been recorded in local save data.
            if (!permissionChecked)
            {
                yield return timeLogger.TraceCoroutine(nameof(CheckPermission), CheckPermission);
            }

            // Each pass runs Auth with TakeOver as the next step; if Auth fails, its error branch
            // never runs TakeOver, so _authDoneFlag stays false and the loop retries once the
            // error dialog closes.
            do
            {
                timeLogger.Trace(nameof(GameTitleManager.ResetCover), () => GameTitleManager.GetInstance().ResetCover());
                yield return timeLogger.TraceCoroutine("Auth(TakeOver())", () => Auth(TakeOver()));
            }
            while (!_authDoneFlag);


            {
                var tracing = timeLogger.StartTrace("activate buttons");

                // The cover is removed and the buttons are enabled only after the takeover check
                // has succeeded.
                GameTitleManager.GetInstance().EnableCoverButton(false);
                GameTitleManager.GetInstance().EnableButtons(true);

                tracing.End();
            }
        }

        /// <summary>
        /// After the storage error dialog closes, a soft reset is requested from the Sequence
        /// object in the scene, if one exists.
        /// </summary>
        IEnumerator InitializeErrorCoroutine()
        {
            if (Storage.Instance.IsInitializeError)
            {
                yield return CreateOkDialogWait("Label_StorageInitializeError_Title", "Label_StorageInitializeError_Body", "Label_Close");
            }

            var sequence = UnityEngine.Object.FindObjectOfType<Sequence>();
            if (sequence != null)
            {
                sequence.SoftReset();
            }
        }

        /// <summary>
        /// 破棄.
        /// </summary>
        /// <returns> コルーチン(破棄完了時). </returns>
        public override IEnumerator Destroy()
        {
            // The download indicator is destroyed before the base destruction runs.
            ProcessIndicatorDestroy();
            yield return base.Destroy();
        }

        #region 端末の権限確認

        /// <summary>
        /// Loops until every requested permission is granted; a denial shows a dialog, asks for the
        /// permission, and waits for a re-check before the next pass checks again. The grant is
        /// recorded only on success.
        /// </summary>
        IEnumerator CheckPermission()
        {
            var platform = Sollevik.Service.GetService<IPlatform>();
            var permissions = new[] { Permission.READ_PHONE_STATE };
            var permissionerror = false;
            var permisiionReady = false;

            platform.Init();

            do
            {
                yield return HasPermission(platform, permissions, (isError) => { permissionerror = isError; });

                if (permissionerror)
                {
                    yield return CreateOkDialogWait("Label_PermissionError_Title", "Label_PermissionError_Body", "Label_Back", () => AddLog("Permission Error"));
                    platform.requestPermission(permissions);
                    yield return HasPermission(platform, permissions);
                }
                else
                {
                    permisiionReady = true;
                    LocalSaveData.Instance.SetSaveData(LocalSaveData.KeyPermissionChecked, true);
                }
            }
            while (!permisiionReady);

            AddLog("Permission Ready");
        }

        /// <summary>
        /// ダイアログ表示後 ユーザー操作管理.
        /// </summary>
        /// <param name="title">タイトル.</param>
        /// <param name="text">本文.</param>
        /// <param name="buttonText">ボタンテキスト.</param>
        /// <param name="buttonAction">ボタンアクション.</param>
        IEnumerator CreateOkDialogWait(string title, string text, string buttonText, UnityAction buttonAction = null)
        {
            // Dialogs need the dialog manager that LoadResource creates, so this waits for it
            // first.
            if (!_isLoadResource)
            {
                yield return new WaitUntil(() => _isLoadResource);
            }

            var result = DialogManager.CreateOkDialog(title, text, buttonText, buttonAction);
            yield return new WaitUntil(() => result == null);
        }

        /// <summary>
        /// プラットフォームの権限確認をする
        /// </summary>
        /// <param name="platform">プラットフォーム.</param>
        /// <param name="permissions">チェックする権限リスト.</param>
        /// <param name="result">確認完了時のコールバック（trueで権限エラー.）.</param>
        IEnumerator HasPermission(IPlatform platform, Permission[] permissions, Action<bool> result = null)
        {
            // The platform callback signals completion and reports an error when any permission
            // result is false; an empty result list counts as no error.
            var waitProcess = false;
            var permissionerror = false;

            platform.hasPermission(permissions, (ps) =>
            {
                waitProcess = true;
                permissionerror = ps.Any(p => !p.result);
            });

            yield return new WaitUntil(() => waitProcess);

            if (result != null)
            {
                result(permissionerror);
            }
        }



        #endregion 

        /// <summary>
        /// 認証
        /// </summary>
        protected virtual IEnumerator Auth(IEnumerator nextEnumerator, bool forceReset = false)
        {
            // A full device authentication runs only when no authenticated flow is active or
            // forceReset is set; otherwise only nextEnumerator runs.
            if (!_authProcessFlag || forceReset)
            {
                _authProcessFlag = true;

                ProcessIndicatorOpen(ProcessIndicatorState.Auth);

                var isAuth = false;
                var errorbody = string.Empty;
                var isYgpNotBoot = false;

                AddLog("Connecting.. ");

                // The AlreadySession error still counts as authenticated; every other error leaves
                // isAuth false and records its code for the detail text.
                yield return global::App.Service.SollevikBridge.Authorization.RequestAutorizeWithDevice(
                    (session) =>
                    {
                        AddLog("RequestAutorizeWithDevice Success");
                        isAuth = true;
                    },
                    (error) =>
                    {
                        AddLog("RequestAutorizeWithDevice Failure : (" + error + ")");
                        isAuth = error == global::App.Service.SollevikBridge.Authorization.AuthorizeErrorType.AlreadySession;
                        isYgpNotBoot = error == global::App.Service.SollevikBridge.Authorization.AuthorizeErrorType.YgpNotBootingError;
                        errorbody = "code:" + error;
                    }
                );
                // Waits for resources even on success, because the following branches may open
                // dialogs.
                yield return new WaitUntil(() => _isLoadResource);

                // Ygpが起動してなかった場合は、ダイアログを終了させてまた認証フェイズに戻す
                if (isYgpNotBoot)
                {
                    ProcessIndicatorClose();
                    var result = DialogManager.CreateOkDialog("Label_Respons_Error_Ttile", "Label_YGP_NO_HUB", "Label_Back", () => AddLog("Ygp Coect Error"));
                    result.AddTextAreaDetailInfo(errorbody);
                    yield return new WaitUntil(() => result.IsFinish);
                    _authProcessFlag = false;
                }
                else if (!isAuth)
                {
                    // Any other failure shows the generic error dialog with the code and clears
                    // the flag; nextEnumerator is skipped, so callers such as the
                    // InitializeCoroutine loop try again.
                    ProcessIndicatorClose();

                    var result = DialogManager.CreateOkDialog("Label_Respons_Error_Ttile", "Label_Error_Panic", "Label_Back", () => AddLog("Read Agreements Panic Error"));
                    result.AddTextAreaDetailInfo(errorbody);
                    yield return new WaitUntil(() => result.IsFinish);
                    _authProcessFlag = false;
                }
                else
                {
                    // On success, a token is requested before the session's policy revision is
                    // recorded, and only then is the follow-up coroutine run.
                    yield return AppHttpClient.RequestToken(true);
                    AddLog("Auth Done.");
                    _agreementRevision = global::App.Service.SollevikBridge.Authorization.Session.UsepolicyRev;
                    ProcessIndicatorClose();

                    yield return nextEnumerator;
                }
            }
            else
            {
                yield return nextEnumerator;
            }

            yield return null;
        }

        /// <summary>
        /// 引継ぎ.
        /// </summary>
        /// <returns> コルーチン. </returns>
        public IEnumerator Inheritance()
        {
            // Buttons stay disabled for the whole inheritance exchange and are enabled again
            // afterwards, whatever the outcome.
            GameTitleManager.GetInstance().EnableButtons(false);
            yield return InheritanceCore();
            GameTitleManager.GetInstance().EnableButtons(true);
        }

        /// <summary>
        /// Repeats until a code authorization succeeds: the input dialog comes first, then a
        /// confirmation dialog, then the request; cancelling either dialog ends the loop without
        /// changes.
        /// </summary>
        public IEnumerator InheritanceCore()
        {
            var isDialogFinish = false;
            var isInhertiance = false;
            var isSuccess = false;
            do
            {
                var code = string.Empty;
                var mail = string.Empty;
                var confirm = false;
                var errorbody = string.Empty;
                isDialogFinish = false;
                
                GameTitleManager.GetInstance().Dialog.OpenDialog(
                    DialogController.DialogType.TakeOverInput,
                    (hash) =>
                    {
                        // A result that lacks a key counts as cancelled or empty input, never as
                        // an error.
                        isInhertiance = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                        code = hash.ContainsKey("code") ? (string)hash["code"] : string.Empty;
                        mail = hash.ContainsKey("mail") ? (string)hash["mail"] : string.Empty;

                        isDialogFinish = true;
                    }
                );

                yield return new WaitUntil(() => isDialogFinish);

                if (isInhertiance)
                {
                    AddLog("Inhertiance Success");
                }
                else
                {
                    AddLog("No Inhertiance!!");
                    break;
                }
                

                // A missing code or mail shows an input error; continue jumps to the loop test,
                // where isSuccess is still false, so the input dialog opens again.
                if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(mail))
                {
                    var result = DialogManager.CreateOkDialog("Label_Inheritance_Input_Error_Title", "Label_Inheritance_Input_Error_Body", "Label_Back", () => AddLog("Error Quit"));
                    // Redirects the back key to the error dialog while it is open.
                    BackKeyEvent.AsInterface().RedirectTo(result);
                    yield return new WaitUntil(() => result.IsFinish);
                    continue;
                }

                confirm = false;
                isDialogFinish = false;
                GameTitleManager.GetInstance().Dialog.OpenDialog(
                    DialogController.DialogType.TakeOverInputConfirm,
                    (hash) =>
                    {
                        confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                        isDialogFinish = true;
                    }
                );

                yield return new WaitUntil(() => isDialogFinish);

                if (confirm)
                {
                    AddLog("Take Over Session.");
                }
                else
                {
                    AddLog("Cancel Take Over.");
                    break;
                }

                // The indicator shows the Inheritance stage only while the authorization request
                // is in progress.
                ProcessIndicatorOpen(ProcessIndicatorState.Inheritance);
                errorbody = string.Empty;

                yield return global::App.Service.SollevikBridge.Authorization.RequestAuthorizeWithCode(code, mail,
                    (session) =>
                    {
                        isSuccess = true;
                        // On success, local save data is wiped and the uid display is cleared;
                        // clearing _authProcessFlag makes the next Start authenticate again
                        // against the inherited session.
                        _authProcessFlag = false;
                        LocalSaveData.Instance.ClearSaveData();
                        GameTitleManager.GetInstance().UpdateDispUid(null);
                    },
                    (error) =>
                    {
                        AddLog("RequestAutorizeWithCode Failure : (" + error + ")");
                        errorbody = error.ToString();
                    }
                );

                ProcessIndicatorClose();

                // A failed request shows the error code and loops back to the input dialog.
                if (!isSuccess)
                {
                    AddLog("error : " + errorbody);

                    var result = DialogManager.CreateOkDialog("Label_Inheritance_Error_Title", "Label_Inheritance_Error_Body", "Label_Back", () => AddLog("Error Quit"));
                    result.AddTextAreaDetailInfo(errorbody);
                    yield return new WaitUntil(() => result.IsFinish);
                }
                
            }
            while (!isSuccess);
        }

        /// <summary>
        /// After confirmation, deletes and recreates the game root directory, clears Storage, and
        /// shows a completion dialog; declining returns without touching anything.
        /// </summary>
        public IEnumerator ChacheClear()
        {
            var confirm = false;
            var isDialogFinish = false;

            GameTitleManager.GetInstance().Dialog.OpenDialog(
                DialogController.DialogType.CasheClear,
                (hash) =>
                {
                    confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                    isDialogFinish = true;
                }
            );

            yield return new WaitUntil(() => isDialogFinish);

            if (confirm)
            {
                AddLog("ChacheClear");
            }
            else
            {
                AddLog("No Clear");
                yield break;
            }

            // The existence check matters because Directory.Delete throws
            // DirectoryNotFoundException for a missing path; the recursive flag removes every file
            // under the directory.
            if (System.IO.Directory.Exists(Assets.Scripts.Application.AsyncLoading.GamePath.RootDirectory))
            {
                System.IO.Directory.Delete(Assets.Scripts.Application.AsyncLoading.GamePath.RootDirectory, true);
                System.IO.Directory.CreateDirectory(Assets.Scripts.Application.AsyncLoading.GamePath.RootDirectory);
            }

            Storage.Instance.Clear();

            isDialogFinish = false;
            GameTitleManager.GetInstance().Dialog.OpenDialog(
                DialogController.DialogType.CasheClearConfirm,
                (hash) =>
                {
                    isDialogFinish = true;
                }
            );

            yield return new WaitUntil(() => isDialogFinish);
        }
        
        /// <summary>
        /// 同意処理.
        /// </summary>
        private IEnumerator Agreements()
        {
            // Loops until the user agrees: fetch the status, fetch the use policy, show the terms,
            // and send the agreement; any failure or a decline shows the error dialog and starts
            // over.
            var agree = false;
            var errorbody = string.Empty;
            do
            {
                // Both services are fetched again on every pass of the loop.
                var service = Sollevik.Service.GetService<ITermsService>();
                var agreement = Sollevik.Service.GetService<IAgreementService>();

                Sollevik.Agreement agreementRespons = null;
                var wait = false;

                // 同意状況を確認する.
                service.GetStatus((status) =>
                {
                    agreement.GetUsePolicy((respons) =>
                    {
                        agreementRespons = respons;
                        AddLog("GetUsePolicy Success Rev : " + respons.Revision);
                        wait = true;
                    },
                    (error) =>
                    {
                        AddLog("GetUsePolicy Error : " + error.Code);
                        errorbody = "code:" + error.Code + " Message:" + error.Message + " Payload" + error.Payload;
                        wait = true;
                    });
                },
                (error) =>
                {
                    AddLog("GetStatus Error : " + error.Code);
                    errorbody = "code:" + error.Code + " Message:" + error.Message + " Payload" + error.Payload;
                    wait = true;
                }
                );

                yield return new WaitUntil(() => wait);

                // The terms dialog appears only when the policy arrived; a failure skips straight
                // to the error dialog with its detail text.
                if (agreementRespons != null)
                {
                    wait = false;
                    GameTitleManager.GetInstance().Dialog.OpenDialog(
                        DialogController.DialogType.TermsOfService,
                        agreementRespons,
                        (hash) =>
                        {
                            bool confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;

                            if (confirm)
                            {
                                // 同意済みリクエストを送る.
                                service.Agree(true, false, false, false, (terms) =>
                                {
                                    AddLog("Agree Reading");
                                    agree = true;
                                    // Saves the session's revision, not the response's, so the
                                    // next MainStart compares equal and skips the agreement.
                                    LocalSaveData.Instance.SetSaveData(AgreeRevision, _agreementRevision.ToString());
                                    wait = true;
                                },
                                (error) =>
                                {
                                    AddLog("Agree Error");
                                    errorbody = "code:" + error.Code + " Message:" + error.Message + " Payload" + error.Payload;
                                    wait = true;
                                });
                            }
                            else
                            {
                                // Declining still raises wait, but agree stays false, so the error
                                // dialog follows and the loop repeats.
                                wait = true;
                            }
                        }
                    );

                    yield return new WaitUntil(() => wait);
                }

                if (!agree)
                {
                    AddLog("error : " + errorbody);

                    var result = DialogManager.CreateOkDialog("Label_Respons_Error_Ttile", "Label_Error_Panic", "Label_Back", () => AddLog("Read Agreements Panic Error"));
                    result.AddTextAreaDetailInfo(errorbody);
                    yield return new WaitUntil(() => result.IsFinish);
                }
            }
            while (!agree);

            // Also set directly by MainStart when the revisions already match.
            _agreementDoneFlag = true;

            AddLog("Agreement Done. " + _agreementDoneFlag);
        }

        /// <summary>
        /// ユーザーデータの取得.
        /// </summary>
        public virtual IEnumerator TakeOver(bool forceTakeOver = false)
        {
            // The takeover dialog appears when the session reports a reinstall that has not yet
            // been confirmed, or when forceTakeOver is set; for example, reinstall true and
            // confirmed false shows it, while reinstall false without force succeeds at once.
            var isConfirmed = LocalSaveData.Instance.GetSaveDataBool(LocalSaveData.KeyTakeOverConfirmed);
            var isTakeOverSession = global::App.Service.SollevikBridge.Authorization.IsReinstallSession();
            var isAuthDone = false;

            AddLog("Check TakeOver Session.. " + isTakeOverSession);
            
            if ((isTakeOverSession && !isConfirmed) || forceTakeOver)
            {
                // The dialog needs the dialog manager, so this waits for resources before opening
                // it.
                yield return new WaitUntil(() => _isLoadResource);

                var isDialogFinish = false;
                var confirm = false;

                GameTitleManager.GetInstance().Dialog.OpenDialog(
                    DialogController.DialogType.TakeOver,
                    (hash) =>
                    {
                        confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                        isDialogFinish = true;
                    }
                );

                yield return new WaitUntil(() => isDialogFinish);

                // On decline with a reinstall session, the user is reset and only a successful
                // reset counts as done; without a reinstall session, which happens only when
                // forced, the decline counts as done and raises the force-confirm flag.
                if (!confirm)
                {
                    AddLog("Cancel Take Over ");
                    if (isTakeOverSession)
                    {
                        var wait = false;
                        yield return global::App.Service.SollevikBridge.Authorization.RequestUserReset(
                            (session) => 
                            { 
                                isAuthDone = true;
                                AddLog("RequestUserReset Success");
                                wait = true;
                            }, 
                            (error) => 
                            { 
                                AddLog("RequestUserReset Failure"); 
                                AddLog(error.Message);
                                AddLog(error.StackTrace);
                                wait = true;
                            }
                        );
                        yield return new WaitUntil(() => wait);
                    }
                    else
                    {
                        isAuthDone = true;
                        _isForceTakeOverConfirm = true;
                        AddLog("RequestUserReset Force Confirm");
                    }

                    // Clearing the flag after a decline makes the next Auth run a full device
                    // authentication.
                    _authProcessFlag = false;
                }
                else
                {
                    isAuthDone = true;
                    AddLog("Take Over Session ");
                    AddLog("RequestUserReset Success");
                }
            }
            else
            {
                isAuthDone = true;
                AddLog("RequestUserReset Success");
            }

            // Only success records the confirmation, so the dialog does not return on later
            // launches; failure shows the error dialog and leaves _authDoneFlag false, so the
            // InitializeCoroutine loop retries.
            _authDoneFlag = isAuthDone;
            if (!isAuthDone)
            {
                var result = DialogManager.CreateOkDialog("Label_Respons_Error_Ttile", "Label_Error_Panic", "Label_Back", () => AddLog("Error Quit"));
                yield return new WaitUntil(() => result.IsFinish);
            }
            else
            {
                LocalSaveData.Instance.SetSaveData<bool>(LocalSaveData.KeyTakeOverConfirmed, true);
            }

            yield return null;
        }

        /// <summary>
        /// ゲームスタート.
        /// </summary>
        public virtual IEnumerator MainStart(bool forceAgreement = false)
        {
            // The back-key listener is released as soon as the start press is handled.
            if(this.backButtonEvent != null)
            {
                this.backButtonEvent.Dispose();
                this.backButtonEvent = null;
            }
            if (!_authProcessFlag)
            {
                Debug.Log("it does not auth.");
                yield break;
            }

            // Compares the stored revision with the session revision; for example, 0 stored
            // against session 5 forces the agreement, while 5 against 5 skips it.
            var localSaveDataRevisonNumber = LocalSaveData.Instance.GetSaveDataInt(AgreeRevision);
            AddLog("SDK_Rev:" + _agreementRevision + " Save_Rev :" + localSaveDataRevisonNumber);

            if (forceAgreement || _agreementRevision != localSaveDataRevisonNumber)
            {
                yield return Agreements();
            }
            else
            {
                _agreementDoneFlag = true;
            }

            AddLog("Resource : " + _isLoadResource + " TakeOver: " + _authDoneFlag + " Agreement : " + _agreementDoneFlag);
            // Started rather than awaited, so MainStart itself finishes right away.
            StartCoroutine(NextSequenceDownload());
            yield return null;
        }

        /// <summary>
        /// Runs the data stages in order, switching the indicator to each one: resource list,
        /// master data, optional shop billing, then user data.
        /// </summary>
        IEnumerator NextSequenceDownload()
        {
            // アセットマスタ確認
            ProcessIndicatorOpen(ProcessIndicatorState.ResourceList);
            yield return Storage.Instance.RequestResourceList(true);

            ProcessIndicatorOpen(ProcessIndicatorState.DownloadMaster);
            PrepareMasterUtil();
            yield return MasterCacher.Instance.DownloadMaster(false);

            // The billing stage runs only when a billing flag is stored, and the flag is deleted
            // after the request; the indicator size depends on the same flag.
            if (LocalSaveData.Instance.IsExistSaveData(LocalSaveData.KeyShopBillingFlag))
            {
                ProcessIndicatorOpen(ProcessIndicatorState.ShopBilling);
                yield return ShopService.RequestShopBilling(true);
                ShopService.DeleteBillingFlag();
            }

            GameTitleManager.GetInstance().UpdateDispVersion();

            /// ユーザの取得
            ProcessIndicatorOpen(ProcessIndicatorState.UserLoad);
            yield return UserService.RequestGetUserLoad(true);

            ProcessIndicatorAllComplete();

            // With a loaded user, the uid is passed to the external reporting call and shown on
            // the title.
            if(UserService.User != null)
            {
                var uid = UserService.User.uid.ToString();
                SmartBeat.SmartBeat.setUserId(uid);
                GameTitleManager.GetInstance().UpdateDispUid(uid);
            }

            // チュートリアル中だった場合はチュートリアル後タイトルまで強制スキップするため.
            // ここで、新規取得完了を更新
            if (UserService.IsInTutorial())
            {
                yield return TutorialService.RequestDone(MasterUtil.TutorialTitle.Term);
            }

            var jumpScene = string.Empty;
            Action<SequenceArg> jumpArgSetAction = null;

            // 全バンドルDLのスキップ判定は次のシーンをゲームホームにした時async charloadがダウン判定になるため注意
            var skipDataLoad = new string[] { 
                "BGM.awb",
                "BGM.acb",
                "SE.acb",
                "VOICE.awb",
                "VOICE.acb",
            }.All(file => Storage.Instance.IsDownloaded(file));
            
            if (skipDataLoad)
            {
                jumpScene = "home";
                
                // ゲームホームの場合はBGMとVOICEだけ、あらかじめCueSheet内ファイルを
                // チェックしておくことでNotFoundの判定に入らないようにしておく
                Sound.Instance.Load("BGM", true);
                Sound.Instance.Load("VOICE", true);
                Sound.Instance.Load("SE", false);
                yield return DesignPattern.SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.IsFinishLoading();
                
                Sound.Instance.ValidateCue();
            }

            ProcessIndicatorClose();

            // A non-null result means a tutorial scene takes precedence over every other
            // destination.
            var nextTutorial = InterruptTutorial();
            bool isTutorial = nextTutorial != null;

            // リトライ中の場合は開始時の通信をスキップする
            GameManager.Instance.ExitRetryPuzzle();

            var isEncoreStarted = EncoreService.IsEncoreStarted;
            var isPuzzleStarted = PuzzleService.IsPuzzleStarted;
            
            // When a tutorial takes over, an open encore is ended and a started puzzle is failed,
            // and both locals are cleared so the resume dialogs are skipped.
            if (isTutorial)
            {
                // アンコール開始中の場合は終了通信を送る.
                if (isEncoreStarted)
                {
                    var encore = EncoreService.GetOpenEncore();

                    yield return EncoreService.RequestPostEncoreTimeOver(encore.puid, encore.feature_id);
                    isEncoreStarted = false;
                }

                if (isPuzzleStarted)
                {
                    yield return PuzzleService.RequestPostFail(UserService.StoredData.puzzle.puid, PuzzleService.FailReason.Tutorial);
                    isPuzzleStarted = false;
                }
            }

            // An encore that has timed out only shows a notice and posts the time-over; otherwise
            // a resume dialog offers a retry, and confirming sets the jump scene and the argument
            // action.
            if (isEncoreStarted && !GameManager.Instance.IsRetryPuzzle)
            {
                // 即アンコール確定: 進行中アンコールがあった場合はダイアログを表示する.
                var encore = EncoreService.GetOpenEncore();

                // タイムアウト チップリセット
                if (EncoreService.IsTimeOver(encore))
                {
                    var result = DialogManager.CreateOkDialog(
                        "Title/LabelEncoreResumeTitmeout",
                        "Title/LabelEncoreResumeTitmeoutText",
                        "Title/LabelEncoreResumeTitmeoutOK");
                    yield return new WaitUntil(() => result.IsFinish);

                    yield return EncoreService.RequestPostEncoreTimeOver(encore.puid, encore.feature_id);
                }
                else
                {
                    var param = new Hashtable();
                    param.Add(PuzzleResumeDialogController.TextKey.Title, GetTextByLabel("Title/LabelEncoreResume"));
                    param.Add(PuzzleResumeDialogController.TextKey.Text, GetTextByLabel("Title/LabelEncoreResumeText"));
                    param.Add(PuzzleResumeDialogController.TextKey.Caution, GetTextByLabel("Title/LabelEncoreResumeAttentionText"));
                    param.Add(PuzzleResumeDialogController.TextKey.Confirm, GetTextByLabel("Title/LabelEncoreResumption"));
                    param.Add(PuzzleResumeDialogController.TextKey.Cancel, GetTextByLabel("Title/LabelEncoreDiscontinuation"));

                    var confirm = false;
                    var isDialogFinish = false;

                    GameTitleManager.GetInstance().Dialog.OpenDialog(
                        DialogController.DialogType.PuzzleResume,
                        param,
                        (hash) =>
                        {
                            confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                            isDialogFinish = true;
                        }
                    );

                    yield return new WaitUntil(() => isDialogFinish);

                    if (confirm)
                    {
                        yield return EncoreService.RequestPostEncoreRetry(encore.puid, encore.feature_id);

                        // The second argument tells the retry builder whether no scene was chosen
                        // yet, for example true when the sound files were missing.
                        jumpScene = GameManager.Instance.CreateRetryEncore(encore, jumpScene == string.Empty);
                        jumpArgSetAction = (arg) => GameManager.Instance.SetRetryEncoreJumpArg(encore, arg);
                    }
                }
            }

            // アンコール開始中 or 即ガチャ確定通信が終わったらパズル開始中を確認.
            if (isPuzzleStarted && !GameManager.Instance.IsRetryPuzzle)
            {
                var param = new Hashtable();
                param.Add(PuzzleResumeDialogController.TextKey.Title, GetTextByLabel("Title/LabelPuzzleResume"));
                param.Add(PuzzleResumeDialogController.TextKey.Text, GetTextByLabel("Title/LabelPuzzleResumeText"));
                param.Add(PuzzleResumeDialogController.TextKey.Caution, GetTextByLabel("Title/LabelPuzzleResumeAttentionText"));
                param.Add(PuzzleResumeDialogController.TextKey.Confirm, GetTextByLabel("Title/LabelResumption"));
                param.Add(PuzzleResumeDialogController.TextKey.Cancel, GetTextByLabel("Title/LabelDiscontinuation"));

                var confirm = false;
                var isDialogFinish = false;

                GameTitleManager.GetInstance().Dialog.OpenDialog(
                    DialogController.DialogType.PuzzleResume,
                    param,
                    (hash) =>
                    {
                        confirm = hash.ContainsKey("confirm") ? (bool)hash["confirm"] : false;
                        isDialogFinish = true;
                    }
                );

                yield return new WaitUntil(() => isDialogFinish);

                if (confirm)
                {
                    yield return PuzzleService.RequestGetRetry(UserService.StoredData.puzzle.puid);

                    var stageId = UserService.StoredData.puzzle.stage_id;
                    jumpScene = GameManager.Instance.CreateRetryPuzzle(stageId, jumpScene == string.Empty);
                    jumpArgSetAction = (arg) => GameManager.Instance.SetRetryPuzzleJumpArg(stageId, jumpScene, arg);
                }
                else
                {
                    // Declining the resume reports the puzzle as failed with the retire reason.
                    yield return PuzzleService.RequestPostFail(UserService.StoredData.puzzle.puid, PuzzleService.FailReason.RetryRetire);
                }
            }

            // The tutorial branch ignores jumpScene: with all sounds downloaded it goes to the
            // tutorial branch scene, otherwise to the tutorial download scene, passing the
            // tutorial as the jump argument.
            if (isTutorial)
            {
                Debug.LogFormat("interrupt tutorial {0} -> {1}", jumpScene, nextTutorial.scene);

                if (skipDataLoad)
                {
                    Sound.Instance.StopInBuildBgm();
                    SetState(State.Jump, "tutorialbranch");
                }
                else
                {
                    SetState(State.Jump, "tutorialdownload");
                }

                SetJumpArg(nextTutorial);
            }
            else if (!string.IsNullOrEmpty(jumpScene))
            {
                // The jump argument is set up after SetState, then the BGM stops; with no tutorial
                // and an empty jumpScene, no state change is made here.
                SetState(State.Jump, jumpScene);

                // 次シーン引数をセットする必要がある場合.
                if (jumpArgSetAction != null)
                {
                    jumpArgSetAction(GetJumpArg());
                }

                // BGM止める
                Sound.Instance.StopBgm();
                Sound.Instance.StopInBuildBgm();
            }

            // 認証フローを終了する.
            _authProcessFlag = false;
            _isReadyForProcess = true;

            if (this.backButtonEvent != null)
            {
                this.backButtonEvent.Dispose();
                this.backButtonEvent = null;
            }

            // Removes the soft-reset callback added in Initialize.
            SoftResetManager.Instance.OnExecSoftResetCallBack -= new UnityAction(SoftReset);

            yield break;
        }

        private static void PrepareMasterUtil()
        {
            // 2018.02.22 フォロー期間中（2月末）まではエラーもしくは意味のないチューニングとなるため
            // マスタを先読みしない
            PrepareMasterUtilFake(MasterUtil.IsLoaded);
        }

        private static void PrepareMasterUtilFake<T>(T a)
        {
        }

        /// <summary>
        /// チュートリアルに割り込むか.
        /// </summary>
        /// <returns> 割り込む次のチュートリアル. 割り込まない場合はnull. </returns>
        Quanonia.Tutorial InterruptTutorial()
        {
            if (!UserService.IsInTutorial())
            {
                return null;
            }

            if (MasterUtil.IsLastTutorialStep(UserService.User.tutorial))
            {
                Debug.LogErrorFormat("Invalid tutorial status. status:{0}, step:{1}", UserService.User.status, UserService.User.tutorial);
                return null;
            }

            var tutorial = MasterUtil.GetNextTutorial(UserService.User.tutorial);
            if (string.IsNullOrEmpty(tutorial.scene))
            {
                Debug.LogErrorFormat("Next tutorial scene is null or empty. title:{0}, step:{1}", tutorial.title, tutorial.step);
                return null;
            }

            return tutorial;
        }

        /// <summary>
        /// 次シーンへ進む準備ができたか.
        /// </summary>
        /// <returns> true: 準備完了. </returns>
        public override bool IsDone()
        {
            return _isReadyForProcess;
        }

        /// <summary>
        /// Resets the indicator flags and turns the title half-blind off before any stage opens.
        /// </summary>
        void ProcessIndicatorInitialize()
        {
            processIndicatorFlag = false;
            processIndicatorExec = false;
            GameTitleManager.GetInstance().HalfBlindEnable(false);
        }

        /// <summary>
        /// Destroys the shared indicator instance.
        /// </summary>
        void ProcessIndicatorDestroy()
        {
            DLIndicatorManager.Destroy();
        }
        /// <summary>
        /// A missing instance counts as closed.
        /// </summary>
        bool IsProcessIndicatorOpen()
        {
            return DLIndicatorManager.Instance != null && DLIndicatorManager.Instance.IsOpen();
        }
        /// <summary>
        /// Stores the stage and starts the control coroutine; when one is already running, the new
        /// one exits at once, and the running one acts on whatever flag value it reads after its
        /// waits.
        /// </summary>
        void ProcessIndicatorOpen(ProcessIndicatorState state)
        {
            processIndicatorState = state;
            processIndicatorFlag = true;
            StartCoroutine(ProcessIndicatorCoroutine());
        }
        /// <summary>
        /// Only requests closing; the indicator actually closes if the control coroutine reaches
        /// its close branch.
        /// </summary>
        void ProcessIndicatorClose()
        {
            processIndicatorFlag = false;
            StartCoroutine(ProcessIndicatorCoroutine());
        }
        /// <summary>
        /// Marks the whole indicator complete after the user data stage.
        /// </summary>
        void ProcessIndicatorAllComplete()
        {
            DLIndicatorManager.Instance.FullComplete();
        }

        /// <summary>
        /// Waits for resources and for the start label to turn off, then skips opening while a
        /// dialog is shown and skips closing when nothing is open; otherwise it creates the
        /// indicator if needed, opens, advances or closes it, and matches the title half-blind to
        /// the flag.
        /// </summary>
        IEnumerator ProcessIndicatorCoroutine()
        {
            // 二重実行されないように
            if (processIndicatorExec)
            {
                yield break;
            }
            processIndicatorExec = true;

            if (!_isLoadResource)
            {
                yield return new WaitUntil(() => _isLoadResource);
            }
            if(GameTitleManager.GetInstance().IsStartLabelEnable())
            {
                // ゲームスタートが押されて処理中の場合待つ
                yield return new WaitWhile(() => GameTitleManager.GetInstance().IsStartLabelEnable());
            }

            if (processIndicatorFlag && DialogManager.Instance.IsDiaogOpen())
            {
                // 開くフラグが立っていてダイアログが起動している場合は開いてはいけない
                processIndicatorExec = false;
                yield break;
            }

            if(!processIndicatorFlag && !IsProcessIndicatorOpen())
            {
                // 開いてない閉じるフラグが立ってる場合は何もしない
                processIndicatorExec = false;
                yield break;
            }

            // ここまで来たらくるくるの制御をする
            if(DLIndicatorManager.Instance == null)
            {
                // くるくる生成
                DLIndicatorManager.Create();
            }

            if (processIndicatorFlag)
            {
                if(!DLIndicatorManager.Instance.IsOpen())
                {
                    // 開始の場合
                    var singleNum = Enum.GetNames(typeof(ProcessIndicatorState)).Length;
                    if(!LocalSaveData.Instance.IsExistSaveData(LocalSaveData.KeyShopBillingFlag))
                    {
                        singleNum--;
                    }

                    DLIndicatorManager.Instance.Open(singleNum, false, Assets.Scripts.Application.Menu.Common.LoadingBarGroupController.DispMode.Connecting, false);
                    // When the indicator first opens, the current stage's ordinal is passed, for
                    // example 3 for DownloadMaster.
                    DLIndicatorManager.Instance.CompleteSingle((int)processIndicatorState);
                }
                else
                {
                    DLIndicatorManager.Instance.CompleteSingle(1);
                }
                // Restarts the per-stage fake progress after each open or advance.
                StartCoroutine(ProcessIndicatorSimgleRatioUpdate());
            }
            else
            {
                // 終了の場合
                DLIndicatorManager.Instance.Close();
            }

            // ゲームタイトルの描画をon/off
            GameTitleManager.GetInstance().HalfBlindEnable(processIndicatorFlag);

            processIndicatorExec = false;
        }
        /// <summary>
        /// Each frame adds a random step between 0.002 and 0.002 plus a tenth of the remaining
        /// distance to 1, and never falls below the indicator's own ratio; for example, at 0 the
        /// step is at most 0.102, and at 0.9 it is at most 0.012. An open dialog closes the
        /// indicator and ends the loop.
        /// </summary>
        IEnumerator ProcessIndicatorSimgleRatioUpdate()
        {
            processIndicatorSimgleRatio = 0;

            if(processIndicatorSimgleRatioUpdateExec)
            {
                yield break;
            }
            processIndicatorSimgleRatioUpdateExec = true;

            while (IsProcessIndicatorOpen())
            {
                if (DialogManager.Instance.IsDiaogOpen())
                {
                    ProcessIndicatorClose();
                    processIndicatorSimgleRatioUpdateExec = false;
                    yield break;
                }

                if (processIndicatorSimgleRatio <= 1)
                {
                    var min = 0.002f;
                    processIndicatorSimgleRatio += UnityEngine.Random.Range(min, min + (1 - processIndicatorSimgleRatio) * 0.1f);
                    processIndicatorSimgleRatio = Mathf.Max(processIndicatorSimgleRatio, DLIndicatorManager.Instance.GetSingleRatio());

                    DLIndicatorManager.Instance.SetSingleRatio(processIndicatorSimgleRatio);
                }
                yield return null;
            }

            processIndicatorSimgleRatioUpdateExec = false;
        }

        /// <summary>
        /// Returns the localized text for a label, or an empty string when the term is missing or
        /// its translation is null.
        /// </summary>
        private static string GetTextByLabel(string label)
        {
            string text;
            if (I2.Loc.LocalizationManager.TryGetTermTranslation(label, out text))
            {
                return text ?? string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks that the mailer, subject and body are not null, throwing ArgumentNullException
        /// otherwise, and sends the mail to a fixed support recipient.
        /// </summary>
        private class InquirySender : IInquirySender
        {
            private readonly IMailer mailer;

            public InquirySender(IMailer mailer)
            {
                if (mailer == null)
                {
                    throw new ArgumentNullException("mailer");
                }
                this.mailer = mailer;
            }

            public void Execute(string title, string body)
            {
                if (title == null)
                {
                    throw new ArgumentNullException("title");
                }
                if (body == null)
                {
                    throw new ArgumentNullException("body");
                }
                mailer.Execute("support@inquiry.example", title, body);
            }
        }
    }
}
