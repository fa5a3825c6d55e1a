/*
 * Runs the home-screen appointment dialog as a sequence of panels switched by string keys. Show
 * resets the panels and the character, may first ask the server to clear a finished appointment,
 * and then StartDialog picks the first key from the user's appointment status. Each panel moves on
 * by calling back into OnNextDialog. OnNextDialog plays the current panel's closing animation,
 * then starts a coroutine that waits for it to finish before it opens the next panel or runs the
 * clock or clear-text sequence. ReqEndDialog closes the panel, then the character, and hands
 * control back to the home scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using Quanonia;
using UniRx;
using Assets.Scripts.Application.Cri;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
	public class HomeAppointmentDialog : HomeDialogBase
	{
    	/// <summary>
    	/// The panels in the other file pass these same literals, spelling included, so a key and
    	/// its literal must match character for character. ShortenAnimationStr and ClearTextStr
    	/// have no panel in contentList and are handled directly in ShowAppointmentContent.
    	/// </summary>
    	public const string SetTimeStr = "setTime";

    	public const string StartAppointmentStr = "startApponintment";

    	public const string CheckAppointmentStr = "checkApponintment";

    	public const string CancelAppointmentStr = "cancelApponintment";

    	public const string ShortenAppointmentStr = "shortenAppointment";

    	public const string ShortenAnimationStr = "shortenAnimation";

    	public const string ClearAppointmentStr = "clearApponintment";

    	public const string AppointmentPaymentStr = "apponintmentPayment";

    	public const string ClearTextStr = "clearTextStr";

		[SerializeField]
		private HomeAppointmentCharacter Character;

		[SerializeField]
		private HomeAppointmentSetTimer setTime;

		[SerializeField]
		private HomeAppointmentStart startAppointment;

		[SerializeField]
		private HomeAppointmentCheck checkAppointment;

		[SerializeField]
		private HomeAppointmentCancel cancelAppointment;

		[SerializeField]
		private HomeAppointmentClear clearAppointment;

		[SerializeField]
		private HomeAppointmentShorten shortenAppointment;

		[SerializeField]
		private HomeAppointmentPayment appointmentPayment;

		[SerializeField]
		private GameObject appointmentClock;

		[SerializeField]
		private UIButton touchScreen;

    	/// <summary>
    	/// Maps each key to its serialized panel and is filled once in Awake. Dictionary.Add throws
    	/// on a repeated key, so every key added there must be distinct.
    	/// </summary>
    	private	Dictionary<string, HomeAppointmentBase> contentList = new Dictionary<string, HomeAppointmentBase>();

		[SerializeField]
		[Range(0.0f, 1.0f)]
		private float startDialogDelay = 0.3f;

		[SerializeField]
		[Range(0.0f, 1.0f)]
		private float endDialogDelay = 0.3f;

		[SerializeField]
		[Range(0.0f, 1.0f)]
		private float endCharacterDelay = 0.1f;

		[SerializeField]
		private UITextEffect clearText;

		[SerializeField]
		public bool IsClearAppointment;

		/// <summary>
		/// Holds the panel now on screen, or null during the clock and clear-text sequences.
		/// OnNextDialog and OnHideDialog only animate a panel when this is set.
		/// </summary>
		private HomeAppointmentBase currentObject;

		/// <summary>
		/// Holds a local appointment that tutorial panels build and edit in place of server data.
		/// Show and Clear reset it to null.
		/// </summary>
		[HideInInspector]
		public Dorvatro.Appointment tutorialAppointment;

    	private void Awake() {
      		contentList.Add(SetTimeStr, setTime);
      		contentList.Add(StartAppointmentStr, startAppointment);
      		contentList.Add(CheckAppointmentStr, checkAppointment);
      		contentList.Add(CancelAppointmentStr, cancelAppointment);
      		contentList.Add(ClearAppointmentStr, clearAppointment);
      		contentList.Add(ShortenAppointmentStr, shortenAppointment);
      		contentList.Add(AppointmentPaymentStr, appointmentPayment);
      		touchScreen.onClick.AddListener(onClickTouchScreen);
      		RewardIconController.InitializeOnAwake(this);
    	}

		public override void Show()
		{
			HomeDialogManager.Instance.ShowBlindScreen(true);

			gameObject.SetActive(true);
			currentObject = null;
			foreach (KeyValuePair<string, HomeAppointmentBase> keyValuePair in contentList) {
				keyValuePair.Value.gameObject.SetActive(false);
			}

			tutorialAppointment = null;
			Character.gameObject.SetActive(true);
			Character.UpdateDialog();
			clearText.onEndAnimation = () => {
				onEndClearText();
			};

			// When a finished appointment is waiting, the clear request must complete with a
			// response before StartDialog runs. Only then is IsClearAppointment set, which lets
			// StartDialog open the clear text.
			if (AppointmentService.IsClear()) {
				AppointmentService.RequestClear()
					.ToObservable()
					.Subscribe(_ => {}, () => {
						if(AppointmentService.Response == null) {
							Debug.LogError("api response error.");
						}
						else {
							IsClearAppointment = true;
							StartCoroutine(StartDialog());
						}
					})
					.AddTo(this);
			}
			else {
				StartCoroutine(StartDialog());
			}
		}
	
		private IEnumerator StartDialog()
		{
			// Any status other than Start or Clear opens the timer panel. A Clear status without
			// IsClearAppointment also keeps SetTimeStr.
			string dialogStr = SetTimeStr;
			switch ((AppointmentService.Status)UserService.Appointment.status) {
				case AppointmentService.Status.Start:
					dialogStr = CheckAppointmentStr;
					break;
				case AppointmentService.Status.Clear:
					if (IsClearAppointment) {
						dialogStr = ClearTextStr;
					}

					break;
			}

			yield return YieldCache.WaitForSeconds(startDialogDelay);
			OnNextDialog(dialogStr);
		}

		public override void ReqEndDialog()
		{
			// The coroutine runs synchronously up to its first wait, so the panel's closing
			// animation has already begun when IsFinish is set.
			StartCoroutine(HideDialog());
			IsFinish = true;
		}

		private IEnumerator HideDialog()
		{
			OnHideDialog();
			yield return YieldCache.WaitForSeconds (endDialogDelay);
			Character.gameObject.SetActive(false);
			yield return YieldCache.WaitForSeconds (endCharacterDelay);
			EndAnimationCallBack();
		}

		void OnDestory()
		{
			Clear();
		}

		private IEnumerator ShowAppointmentContent(string dialogName)
		{
			// Waits until the closing animation started in OnNextDialog clears IsAnimated, so two
			// panels never animate at once.
			while (currentObject != null && currentObject.IsAnimated) {
				yield return YieldCache.WaitForEndOfFrame;
			}

			if (dialogName == ShortenAnimationStr) {
				yield return StartShortenAnimation();
			}
			else if (dialogName == ClearTextStr) {
				clearText.gameObject.SetActive(true);
				touchScreen.gameObject.SetActive(true);
				Sound.Instance.Play(new Sound.PlayInfoSe(157));
			}
			else if (!contentList.TryGetValue(dialogName, out currentObject)) {
				Debug.LogErrorFormat("Wrong Dialog Name, {0}", dialogName);
				ReqEndDialog();
			}
			else {
				// Initialize runs only on a panel's first showing. The callbacks below are
				// reassigned on every showing.
				if (!currentObject.IsInitialize) {
					currentObject.Initialize();
					currentObject.IsInitialize = true;
				}

				currentObject.onReqEndDialog = ReqEndDialog;
				currentObject.onNextDialog = OnNextDialog;
				currentObject.onHideDialog = OnHideDialog;
				currentObject.homeAppointmentDialog = this;
				currentObject.gameObject.SetActive(true);
				currentObject.UpdateDialog();
				DialogManager.Instance.StartDialogAnimation(currentObject);
			}
		}

		public override void EndAnimationCallBack()
		{
			base.EndAnimationCallBack();
			Clear();
			HomeSceneManager.Instance.ShowCharacter();
			HomeSceneManager.Instance.CheckInterruptOpenNewStory();
		}

		public void OnHideDialog()
		{
			if (currentObject != null) {
				currentObject.IsAnimated = true;
				DialogManager.Instance.EndDialogAnimation(currentObject);
			}
		}

		public void OnNextDialog(string dialogName)
		{
			// The isActiveAndEnabled and IsAnimated checks skip a panel that is hidden or already
			// closing, so its end animation is not started twice.
			if (currentObject != null && currentObject.isActiveAndEnabled && !currentObject.IsAnimated) {
				currentObject.IsAnimated = true;
				DialogManager.Instance.EndDialogAnimation(currentObject);
			}

			StartCoroutine(ShowAppointmentContent(dialogName));
		}

		private void Clear()
		{
			Character.Clear();
			currentObject.gameObject.SetActive(false);
			tutorialAppointment = null;
		}

		private IEnumerator StartShortenAnimation()
		{
			// Hides the character and waits for that animation before the clock appears.
			// currentObject is then cleared so no panel animation runs during the clock.
			Character.IsAnimated = true;
			DialogManager.Instance.EndDialogAnimation(Character);

			while (Character.IsAnimated) {
				yield return YieldCache.WaitForEndOfFrame;
			}

			currentObject = null;
			appointmentClock.SetActive(true);
			Sound.Instance.Play(new Sound.PlayInfoSe(76));
			touchScreen.gameObject.SetActive(true);
			yield return PlayAnimation();
		}

		private IEnumerator PlayAnimation()
		{
			Animation anim = appointmentClock.GetComponent<Animation>();
			// Ends when the clip finishes on its own or when onClickTouchScreen jumps it to its
			// end.
			while (anim.isPlaying) {
				yield return YieldCache.WaitForEndOfFrame;
			}

			yield return EndShortenAnimation();
		}

		private IEnumerator EndShortenAnimation()
		{
			Character.gameObject.SetActive(true);
			Character.IsAnimated = true;
			DialogManager.Instance.StartDialogAnimation(Character);

			while (Character.IsAnimated) {
				yield return YieldCache.WaitForEndOfFrame;
			}

			appointmentClock.SetActive(false);
			touchScreen.gameObject.SetActive(false);

			// A tutorial appointment, or a status that is already clear after shortening, goes to
			// the clear text. Otherwise the shorten panel returns.
			if(tutorialAppointment != null || AppointmentService.IsStatusClear()) {
				OnNextDialog(ClearTextStr);
			}
			else {
				OnNextDialog(ShortenAppointmentStr);
			}
		}

		private void onClickTouchScreen()
		{
			Sound.Instance.StopSe();
			// A tap during the clear text ends it at once. Any other tap skips the clock
			// animation.
			if(clearText.isActiveAndEnabled) {
				onEndClearText();
				return;
			}

			Animation anim = appointmentClock.GetComponent<Animation>();
			foreach (AnimationState state in anim) {
				// Setting every state's time to the clip length makes the Animation stop playing,
				// which releases the wait in PlayAnimation.
				state.time = anim.clip.length;
			}

			Effect.MeshAnime meshAnim = appointmentClock.GetComponent<Effect.MeshAnime>();
			meshAnim.SendMessage("AnimeEndMode");
		}

		public void onEndClearText() {
			clearText.gameObject.SetActive(false);
			clearText.ResetStatus();
			touchScreen.gameObject.SetActive(false);
			// currentObject is nulled so OnNextDialog does not try to close a panel that is no
			// longer showing.
			currentObject = null;
			OnNextDialog(ClearAppointmentStr);
		}
	}
}
