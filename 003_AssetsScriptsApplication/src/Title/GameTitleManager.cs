/*
 * Drives the title screen: it swaps between the splash logo and the title view, shows the player
 * id and version through localized labels, and turns button clicks into the public Start,
 * CacheClear, Inheritance and Inquiry actions that outside code assigns. A cover button and a
 * start label form a first tap-to-dismiss step; once they are gone, enabling the buttons goes
 * straight on to start. Awake binds the two Localize components to callback methods by name and
 * publishes this instance through GetInstance until it is destroyed. InitializeButtons must be
 * called once, and the actions assigned, before any click arrives.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.UI;
using I2.Loc;

namespace Assets.Scripts.Application.Title
{
	public class GameTitleManager : MonoBehaviour
	{
		[Serializable]
		public class SplashLogo
		{
			public GameObject obj;
			public Image bg;
			public Image logo;
		}

		[SerializeField]
		private SplashLogo splash;

		[SerializeField]
		private GameObject titlle;

		[SerializeField]
		private Button _startButton;

		[SerializeField]
        private Button _coverButton;

		[SerializeField]
		private UIButton _cacheClearButton;

		[SerializeField]
		private UIButton _takeoverButton;

		[SerializeField]
		private UIButton _contactUsButton;

		[SerializeField]
		private Localize _versionLocalize;

		[SerializeField]
		private Localize _idLocalize;

		[SerializeField]
		private GameObject _labelStartObj;

        [SerializeField]
        private GameObject _halfBlindObj;

        [SerializeField]
        private DialogController dialog;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so GetInstance returns null before the title
        /// object wakes or after it is destroyed.
        /// </summary>
        private static GameTitleManager sharedInstance;

		public DialogController Dialog
        {
            get
            {
                return dialog;
            }
        }

        /// <summary>
        /// Called by the id Localize component through the method name set in Awake, so renaming it
        /// breaks that link. It fills the format placeholder of the current translation with the
        /// saved uid, or with "--" when storage failed to initialize or no uid is saved.
        /// </summary>
        private void OnModifyLocalizationID()
        {
            string id = string.Empty;
            if (Storage.Instance.IsInitializeError
                || string.IsNullOrEmpty(id = LocalSaveData.Instance.GetSaveData(LocalSaveData.Uid))
                )
            {//資産が壊れてたり、セーブデータがなかったとき
                id = "--";
            }

            Localize.MainTranslation = System.String.Format(Localize.MainTranslation, id);
        }

        /// <summary>
        /// Called by the version Localize component by name; it fills the placeholder with the
        /// saved version, or "0.0.0" when storage failed or nothing is saved.
        /// </summary>
        private void OnModifyLocalizationVersion()
        {
            string version = string.Empty;
            if (Storage.Instance.IsInitializeError
                || string.IsNullOrEmpty(version = LocalSaveData.Instance.GetSaveData(LocalSaveData.Version))
				)
			{//資産が壊れてたり、セーブデータがなかったとき
                version = "0.0.0";
            }

            Localize.MainTranslation = System.String.Format(Localize.MainTranslation, version);
        }

        private void Awake()
        {
            // The callbacks are bound by method name strings, so these strings must stay in step
            // with the two handler names above.
            _versionLocalize.LocalizeCallBack.Target = this;
            _versionLocalize.LocalizeCallBack.MethodName="OnModifyLocalizationVersion";
            _idLocalize.LocalizeCallBack.Target = this;
            _idLocalize.LocalizeCallBack.MethodName = "OnModifyLocalizationID";
            sharedInstance = this;
        }
        private void OnDestroy()
        {
            sharedInstance = null;
        }

        public static GameTitleManager GetInstance()
        {
            return sharedInstance;
        }

        /// <summary>
        /// Hands the splash parts to a coroutine from the caller and waits for it to finish, so
        /// outside code animates the logo without reaching these fields.
        /// </summary>
        public IEnumerator InGameSplash(Func<SplashLogo,IEnumerator> func)
        {
            yield return func(splash);
        }


        public void SetSplashEnable()
        {
            titlle.SetActive(false);
            splash.obj.SetActive(true);
        }

        public void SetTitleEnable()
        {
            titlle.SetActive(true);
            splash.obj.SetActive(false);
        }

        public void UpdateDispUid(long uid)
        {
            UpdateDispUid(uid.ToString());
        }


        /// <summary>
        /// Stores the uid and forces the id label to relocalize, which runs OnModifyLocalizationID
        /// to read it back; the long overload passes its decimal text.
        /// </summary>
        public void UpdateDispUid(string uid=null)
        {
            LocalSaveData.Instance.SetSaveData(LocalSaveData.Uid, uid);
            _idLocalize.OnLocalize(true);
        }

        public void UpdateDispVersion()
        {
            // The version is saved before OnLocalize so that OnModifyLocalizationVersion reads the
            // new value during it.
            LocalSaveData.Instance.SetSaveData(LocalSaveData.Version, MasterUtil.GenerateVersion());
            _versionLocalize.OnLocalize(true);
        }

        public void EnableButtons(bool enable)
        {
            // サムネボタンは表示制御するので、ここには記載しない
            CheckButtonsNullReferenceException();

            // The four buttons are switched together; the cover button is handled only by
            // EnableCoverButton.
            _startButton.enabled = _cacheClearButton.enabled = _takeoverButton.enabled = _contactUsButton.enabled = enable;
            // If the start label is already hidden (the cover was dismissed), enabling goes
            // straight on to start without the sound effect; OnClickStart(true) calls this with
            // false, so the recursion stops after one level.
            if (enable && !IsStartLabelEnable())
            {
                OnClickStart(true);
            }
        }
        public void EnableCoverButton(bool enable)
        {
            _coverButton.gameObject.SetActive(enable);
        }

        public void AllButtonBlocking()
        {
            EnableButtons(false);
            EnableCoverButton(false);
        }

        /// <summary>
        /// Each call adds one more subscription per button, so calling it twice would run every
        /// handler twice per click.
        /// </summary>
        public void InitializeButtons()
        {
            CheckButtonsNullReferenceException();

            _startButton.OnClickAsObservable().Subscribe(x => { OnClickStart(false); });
            _cacheClearButton.OnClickAsObservable().Subscribe(x => { OnCacheClear(); });
            _takeoverButton.OnClickAsObservable().Subscribe(x => { OnClickInheritance(); });
			_contactUsButton.OnClickAsObservable().Subscribe(x => { OnClickInquiry(); });
			_coverButton.OnClickAsObservable().Subscribe(x => { OnClickCover(); });
		}

		/// <summary>
		/// Logs one error per missing button and carries on; the cover button is not checked here.
		/// </summary>
		private void CheckButtonsNullReferenceException()
		{
			// 他のボタンと同じディレクトリだから、同時に消えても大丈夫かもしれないけど
			// プレハブ編集している際に消す可能性もある
			// より丁寧に実装していく
			if (_startButton == null)
			{
                Debug.LogError("_startButton is null.");
			}
			if (_cacheClearButton == null)
			{
                Debug.LogError("_cacheClearButton is null.");
			}
			if (_takeoverButton == null)
			{
                Debug.LogError("_takeoverButton is null.");
			}
			if (_contactUsButton == null)
			{
                Debug.LogError("_contactUsButton is null.");
			}
		}

        private void StartLabelEnable(bool enable)
        {
            _labelStartObj.SetActive(enable);
        }

        public bool IsStartLabelEnable()
        {
            return _labelStartObj.activeSelf;
        }

        public void HalfBlindEnable(bool enable)
        {
            _halfBlindObj.SetActive(enable);
        }

        /// <summary>
        /// Assigned by outside code; core invokes these without a null check, so each must be set
        /// before its button can be clicked.
        /// </summary>
        public System.Action Start;

        public System.Action CacheClear;

        public System.Action Inheritance;

        public System.Action Inquiry;

        private void core(System.Action action)
        {
            action();
        }

        /// <summary>
        /// forceCover is true only when called from EnableButtons after the cover is gone, and it
        /// just suppresses the sound. Buttons, cover and label are all turned off before Start
        /// runs, so a second tap cannot start again.
        /// </summary>
        private void OnClickStart(bool forceCover)
		{
			if (!forceCover)
			{
				Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0004);
			}

			EnableButtons(false);
            EnableCoverButton(false);
			StartLabelEnable(false);

            core(Start);
        }

        private void OnCacheClear()
        {
            core(CacheClear);
        }

        private void OnClickInheritance()
        {
            core(Inheritance);
        }

        private void OnClickInquiry()
        {
            core(Inquiry);
        }

        /// <summary>
        /// The first tap only dismisses the cover and label; the start button must then be tapped,
        /// or EnableButtons(true) called, to go on.
        /// </summary>
        private void OnClickCover()
        {
            Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0004);
            EnableCoverButton(false);
            StartLabelEnable(false);
        }

        /// <summary>
        /// Returns to the tap-to-dismiss state, which also stops EnableButtons(true) from starting
        /// on its own.
        /// </summary>
        public void ResetCover()
        {
            EnableCoverButton(true);
            StartLabelEnable(true);
        }
    }
}
