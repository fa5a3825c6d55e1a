/*
 * Serves as the base for the home appointment dialogs. Subclasses set backKeyButton in Awake,
 * StartAnimationCallBack routes the back key to it, and ReqEndDialog releases that route before
 * invoking onReqEndDialog. UpdateDialog resets the shared parts and shows the tutorial confirm
 * button only in tutorial mode.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using UniRx;
using Assets.Scripts.Application.Interactions;
using I2.Loc;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Service;
using System;
using Quanonia;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class HomeAppointmentBase : DialogBase {
		public Action onReqEndDialog;

		public Action<string> onNextDialog;

		public Action onHideDialog;

		[SerializeField]
		protected UIButton tutorialConfirmButton;
		protected UIButton backKeyButton;
		protected IDisposable dispose;
		[SerializeField] private Localize MemberNameText;

		public bool IsInitialize = false;
		public bool IsAnimated = false;

		[HideInInspector]
		public HomeAppointmentDialog homeAppointmentDialog;

		public virtual void UpdateDialog() {
			if (cancelButtonDispose != null) {
				cancelButtonDispose.Dispose();
			}

			if (MemberNameText != null)
            {
				// The member id is padded to three digits, so 7 gives Label_CharacterName_007.
				MemberNameText.Term = $"Label_CharacterName_{UserService.User.oshimen_id:D3}";
			}

			if (tutorialConfirmButton != null) {
				tutorialConfirmButton.gameObject.SetActive(false);
			}

			if(homeAppointmentDialog!=null && homeAppointmentDialog.isTutorial) {
				UpdateTutorial();
			}
		}

		public virtual void UpdateTutorial() {
			// After this, later StartAnimationCallBack calls set no back key route, because
			// subclasses assign backKeyButton only in Awake.
			backKeyButton = null;
			if (dispose != null) {
				dispose.Dispose();
			}
			if (tutorialConfirmButton != null) {
				tutorialConfirmButton.gameObject.SetActive(true);
			}
			
		}

		public override void ReqEndDialog() {
			if (dispose != null) {
				dispose.Dispose();
			}
			if (onReqEndDialog != null) {
				onReqEndDialog.Invoke();
			}
		}

		public override void StartAnimationCallBack() {
			base.StartAnimationCallBack();

			IsAnimated = false;
			if (backKeyButton != null) {
				// The returned handle is kept in dispose so that ReqEndDialog and UpdateTutorial
				// can remove the route.
				dispose = Assets.Scripts.Application.Interactions.BackKeyEvent.AsInterface().RedirectTo(backKeyButton, 1);
			}
		}

		public override void EndAnimationCallBack() {
			gameObject.SetActive(false);
			IsAnimated = false;
		}
	}
}
