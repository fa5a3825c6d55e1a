/*
 * Runs the help screen as a singleton scene manager. Awake wires the inquiry and return buttons,
 * StartScene initializes the list and detail controllers and sends the back key to the return
 * button, and Show fills the list for one help type. Picking a child entry hides the list and
 * opens the detail view with that entry and its parent. The return button reverses that, or sets
 * IsDone when the list is already showing.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using I2.Loc;
using Quanonia;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

namespace Assets.Scripts.Application.Menu.Help {
	public class HelpSceneManager : ManagerBase {
		static HelpSceneManager instance;

		[SerializeField] HelpListController helpListController;
		[SerializeField] HelpDetailController helpDetailController;

		[SerializeField] Localize title;

		[SerializeField] UIButton qaButton;

		[SerializeField] RectTransform container;

		[SerializeField] UIButton returnButton;

		public static HelpSceneManager Instance { get { return instance; } }

		void Awake() {
			instance = this;

			//問い合わせ画面へ
			qaButton.OnClickAsObservable().Subscribe(_ => {
				// The inquiry URL from the constants master opens only when the user confirms; the
				// back key is routed to the dialog's No button.
				ConfirmationDialog dialog = DialogManager.CreateYesNoDialogDefault("Menu/LabelQnADialogTextArea", () => {
					UnityEngine.Application.OpenURL(MasterUtil.GetConstantValue<string>(ConstantKeyString.inquiry_url));
				});
				BackKeyEvent.AsInterface().RedirectToNoButton(dialog);
			}).AddTo(this);

			//終了
			returnButton.OnClickAsObservable().Subscribe(_ => {
				if (helpDetailController.gameObject.activeSelf)
				{
					helpDetailController.Hide();
					helpDetailController.gameObject.SetActive(false);
					helpListController.gameObject.SetActive(true);
				}else
                {
					IsDone = true;
				}
			}).AddTo(this);
		}

		void OnDestroy() {
			instance = null;
		}

		public override void StartScene(Base scene)
		{
			base.StartScene(scene);

			helpListController.Initialize();
			helpDetailController.Initialize();

			BackKeyEvent.AsInterface().RedirectTo(returnButton);
		}

		/// <summary>
		/// Only Help and Inquiry have entries, so Show throws KeyNotFoundException for any other
		/// type.
		/// </summary>
		private static readonly Dictionary<MasterUtil.HelpType,HelpSetting> settings=new Dictionary<MasterUtil.HelpType, HelpSetting>()
		{
			{ MasterUtil.HelpType.Help,new HelpSetting() {height = 1005,term= "Menu/LabelHelp" }},
			{ MasterUtil.HelpType.Inquiry,new HelpSetting() {height = 880,term= "Menu/LabelContactUs" }}
		};

		private struct HelpSetting
		{
			public float height;
			public string term;
        }
		public void Show(MasterUtil.HelpType type)
		{
			HelpSetting s = settings[type];
			title.Term = s.term;

			container.sizeDelta = new Vector2(container.sizeDelta.x, s.height);
			qaButton.gameObject.SetActive(type == MasterUtil.HelpType.Inquiry);

			var parents = MasterUtil.GetHelpParents(type);
			helpListController.Show(parents);

			// Each Show call adds another subscription that lasts as long as this component. Find
			// yields null when no parent has the child's parent_id.
			helpListController.OnShowDetailAsObservable().Subscribe(child =>
			{
				helpListController.gameObject.SetActive(false);
				helpDetailController.gameObject.SetActive(true);

				helpDetailController.Show(parents.Find(x => x.id == child.parent_id), child);
			}).AddTo(this);
		}

		public override IEnumerator EndScene()
		{
			helpListController.Dispose();
			yield return base.EndScene();
		}
	}
}
