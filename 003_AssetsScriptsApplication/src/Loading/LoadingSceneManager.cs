/*
 * Drives the loading flow from a scene object. StartDownloadRoutine runs a device check; when the
 * master constant enables it, input and screen are masked while SafetyNetManager's request
 * completes, and per-platform constants decide whether the Android integrity result or the iOS
 * jailbreak test counts. A failed check shows an OK dialog and never calls onComplete; otherwise
 * the download routine loads sound, shows the download indicator until AsyncLoadingManager
 * finishes, starts BGM and then calls onComplete.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using I2.Loc;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using JetBrains.Annotations;
using UnityEngine;
using Assets.Scripts.Application.SafetyNet;

namespace Assets.Scripts.Application.Loading
{
    public class LoadingSceneManager : MonoBehaviour
    {
        // シングルトンを維持する
        private static LoadingSceneManager instance;
		
        /// <summary>
        /// Returns the instance stored by the most recent Awake, or null before any Awake has run.
        /// </summary>
        public static LoadingSceneManager GetInstance()
        {
            return instance;
        }

        private void Awake()
        {
            instance = this;
        }

        public void StartDownloadRoutine(Action onComplete)
        {
            this.StartCoroutine(this.DeviceCheckRoutine(onComplete));
        }

        private IEnumerator DeviceCheckRoutine(Action onComplete)
        {
            bool isError = false;
            bool isCheckSafety = MasterUtil.GetConstantValue<bool>("enable_check_safety_device", false);
            if (isCheckSafety)
            {
                SharedInteractableMask.MaskOn(InteractableMask.Connecting);
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
                SafetyNetManager safetynet = new SafetyNetManager();
                safetynet.RequestCheck();
                yield return safetynet.IsFinishRequest();
                // The masks come off before the results are read, so both the error dialog and the
                // download start without the connecting masks.
                SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);

                bool isErrorAndroid = false;
                if (MasterUtil.GetConstantValue<bool>("enable_check_safety_device_android", false))
                {
                    isErrorAndroid = !safetynet.IsCtsProfileMatch() || !safetynet.IsBasicIntegrity();
                }

                bool isErrorIos = false;
                if (MasterUtil.GetConstantValue<bool>("enable_check_safety_device_ios", false))
                {
                    isErrorIos = JailbreakDetection.IsJailbreak();
                }

                // Either platform test failing makes it an error. Example: with only
                // enable_check_safety_device on, both platform flags stay false and the flow goes
                // on to DownloadRoutine once the request is done.
                isError = isErrorAndroid || isErrorIos;
            }

            if (isError)
            {
                // The follow-up routine is started on its own and this one ends; onComplete is
                // handed only to DownloadRoutine.
                this.StartCoroutine(this.ErrorDialogRoutine());
                yield break;
            }
            else
            {
                this.StartCoroutine(this.DownloadRoutine(onComplete));
                yield break;
            }
        }

        private IEnumerator DownloadRoutine(Action onComplete)
        {
            // ロード画面開始
            Singleton<Sound>.Instance.Load("BGM", true);
            Singleton<Sound>.Instance.Load("VOICE", true);
            Singleton<Sound>.Instance.Load("SE", false);
            DLIndicatorManager.Create();
            DLIndicatorManager.Instance.Open(true, false, LoadingBarGroupController.DispMode.Downloading);
            yield return SingletonBehaviour<AsyncLoadingManager>.Instance.IsFinishLoading();
            DLIndicatorManager.Instance.Close();
            DLIndicatorManager.Destroy();
            // The in-build BGM is stopped before PlayInfoBgm(1) starts, so the two do not play
            // together.
            Singleton<Sound>.Instance.StopInBuildBgm();
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1));

            if (onComplete != null) {
                onComplete();
            }
        }

        private IEnumerator ErrorDialogRoutine()
        {
            SharedInteractableMask.MaskOn(InteractableMask.ErrorResponse);
            // The current screen mask is saved and the loading object cleared while the dialog
            // shows; the saved mask is put back once the dialog reports IsFinish.
            ScreenMask isTransitionLoading = ObjectScreenMask.GetMask();
            ObjectScreenMask.LoadingObjecClear();

            ConfirmationDialog result = DialogManager.CreateOkDialog(
                "Dialog/LabelUnauthorizedTerminalTitle",
                GetErrorDialogMessage(),
                "Dialog/LabelOkButton",
                () =>
                {
                    // Pressing OK soft-resets the first Sequence found in the scene; if there is
                    // none, nothing else happens.
                    var seq = FindObjectOfType<Sequence>();
                    if (seq != null)
                    {
                        seq.SoftReset();
                    }
                },
                false,
                InteractableMask.ErrorDialog
            );
            do
            {
                yield return null;
            }
            while (!result.IsFinish);

            SharedInteractableMask.MaskOff(InteractableMask.ErrorResponse);
            ObjectScreenMask.LoadingObjectOn(isTransitionLoading);
        }

        private string GetErrorDialogMessage()
        {
            var message = (LocalizedString)"Dialog/LabelUnauthorizedTerminalMessageDetalisAndroid";
            return string.Format((LocalizedString)"Dialog/LabelUnauthorizedTerminalMessageDetails", message);
        }
    }
}
