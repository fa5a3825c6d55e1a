/*
 * Scene manager for the gacha menu, reached through a static Instance that is set in Awake and
 * cleared in OnDestroy. StartScene runs first: it initialises the controller and purchase logic
 * and refreshes the carousel from the scene's list whenever a purchase reports expiry.
 * StartSequence then connects confirm clicks to the purchase logic and shows the carousel,
 * preselecting arg.gachaId when one is given. EndScene disposes the controller's subscriptions.
 */
using UnityEngine;
using UniRx;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.GachaCommon;
using Assets.Scripts.Application.Scene;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaSceneManager : ManagerBase
	{
		private static GachaSceneManager instance;

		[SerializeField] private GachaController gachaController;
		[SerializeField] private GachaPurchase gachaPurchase;

		public static GachaSceneManager Instance
		{
			get
			{
				return instance;
			}
		}

		private void Awake()
		{
			instance = this;
		}

		private void OnDestroy()
		{
			instance = null;
		}

		public override void StartScene(Base scene)
		{
			base.StartScene(scene);

			this.gachaController.Initialize();
			this.gachaPurchase.Initialize(this);

			this.gachaPurchase.OnExpiredAsObservable()
				.Subscribe(_ =>
				{
					var gachas = (scene as Assets.Scripts.Application.Scene.Gacha).GachaList();
					this.gachaController.Refresh(gachas);
				})
				.AddTo(this);
		}

		public void StartSequence(GachaTop arg, List<Model.Gacha> gachas)
		{
			this.gachaPurchase.SubscribeConfirm(this.gachaController.OnConfirmObservable());

			this.gachaController.gameObject.SetActive(true);
			this.gachaController.Show(gachas, arg != null ? arg.gachaId : 0);
		}

		public override IEnumerator EndScene()
		{
			this.gachaController.Dispose();

			return base.EndScene();
		}
	}
}
