/*
 * Decides which notifications are pending and shows them one after another on the notify screen.
 * GetNotifyFlag turns stored user data and saved next-show times into a bit mask. StartNotify
 * turns that mask into an ordered list of controllers, and StartSequence runs them one by one. For
 * each controller it waits for its completion callback, fades the shared mask back to opaque, then
 * disposes it. The static Instance is set in Awake; StartScene must run before StartNotify so the
 * fade durations are filled.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Notify.DB;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Transision;

namespace Assets.Scripts.Application.Menu.Notify
{
	/// <summary>
	/// お知らせ画面ステートマネージャー.
	/// </summary>
	public class NotifySceneManager : ManagerBase
	{
		/// <summary>
		/// シングルトン
		/// </summary>
		private static NotifySceneManager instance;

		/// <summary>
		/// インスタンス
		/// </summary>
		public static NotifySceneManager Instance { get { return instance; } }

		/// <summary>
		/// ログインボーナスコントローラー.
		/// </summary>
		[SerializeField]
		private LoginBonusController loginBonusController = null;

		/// <summary>
		/// オファーウォールコントローラー.
		/// </summary>
		[SerializeField]
		private OfferWallController offerWallController = null;

		/// <summary>
		/// ニュースコントローラー.
		/// </summary>
		[SerializeField]
		private NewsController newsController = null;

		/// <summary>
		/// レビューコントローラー.
		/// </summary>
		[SerializeField]
		private ReviewController reviewController = null;

		/// <summary>
		/// フェード用イメージ.
		/// </summary>
		[SerializeField]
		private Image mask = null;

		/// <summary>
		/// フェードインの時間.
		/// </summary>
		public float FadeInDuration { get; private set; }

		/// <summary>
		/// フェードアウトの時間.
		/// </summary>
		public float FadeOutDuration { get; private set; }

		/// <summary>
		/// 現在のコントローラーDisposable
		/// </summary>
		private IDisposable currentControllerDisposable = null;

		/// <summary>
		/// GetNotifyFlag
		/// </summary>
		public static NotifyFlag GetNotifyFlag()
		{
			// With no stored data there is nothing to judge, so the caller gets null instead of an
			// empty mask.
			Proto.StoredData data = UserService.StoredData;
			if (data == null)
			{
				Debug.LogWarning("stored data is null");
				return null;
			}

			// Bit layout: 1 login bonus, 2 offer wall, 4 news, 8 review. For example, a pending
			// login bonus plus a review request gives 9.
			ushort flag = 0;
			DateTime now = AppTimeUtil.Now;

			// ログインボーナス.
			if (data.login_bonus_flag == 1)
			{
				flag |= 1;
			}

			// オファーウォール.
			if (DB.OfferWall.GetDateTime("Global") <= now
				&& MasterUtil.GetOfferWallList().Any(m => DB.OfferWall.GetDateTime(m.id.ToString()) <= now))
			{
				// The bit is set only when the global next-show time has passed and at least one
				// wall's own time has passed. These are the same tests
				// OfferWallController.OnInitailize uses to build its list.
				flag |= 2;
			}

			// ニュース.
			if (data.news_latest_id > 0)
			{
				// News counts as pending when the server's latest id differs from the local one.
				// It also counts when the ids match but IsTodayNo is false and NextJumpDate has
				// been reached.
				if (data.news_latest_id != News.GetLatestNewsId())
				{
					flag |= 4;
				}
				else if (!News.IsTodayNo() && News.NextJumpDate <= now)
				{
					flag |= 4;
				}
			}

			// レビュー
			if (data.review == 1 && !Platform.IsPC)
			{
				// Review prompts are skipped on PC even when the stored data asks for one.
				flag |= 8;
			}

			return new NotifyFlag(flag, true);
		}

		/// <summary>
		/// RequestNotify
		/// </summary>
		public static IEnumerator RequestNotify(SequenceArg arg)
		{
			if (arg == null)
			{
				Debug.LogError("arg is null");
				yield break;
			}

			// default(NotifyFlag) is null, so the check below also covers the fallback value.
			NotifyFlag notifyArg = arg.Get(default(NotifyFlag));
			if (notifyArg == null)
			{
				Debug.LogError("notify arg is null");
				yield break;
			}

			// The mask 5 combines the login-bonus bit (1) and the news bit (4).
			if (notifyArg.Any(5))
			{
				yield return NotificationService.RequestNotifications(notifyArg.flag);
			}
		}

		/// <summary>
		/// Awake
		/// </summary>
		void Awake()
		{
			// Instance is usable only between Awake and OnDestroy; OfferWallController reads it
			// while its routine runs.
			instance = this;
		}

		/// <summary>
		/// OnDestroy
		/// </summary>
		void OnDestroy()
		{
			instance = null;
		}

		/// <summary>
		/// StartScene
		/// </summary>
		public override void StartScene(Scene.Base scene)
		{
			base.StartScene(scene);

			Sequence sequence = scene.Sequence.GetComponent<Sequence>();
			// The scene's default transition fade lengths are reused by the controllers for their
			// own fades.
			FadeInDuration = sequence.DefaultTransisionAnimationInScene.FadeDuration;
			FadeOutDuration = sequence.DefaultTransisionAnimationOutScene.FadeDuration;

			loginBonusController.gameObject.SetActive(false);
			offerWallController.gameObject.SetActive(false);
			newsController.gameObject.SetActive(false);

			// The screen starts covered, and the first controller that shows something fades the
			// mask out.
			Instance.ResetMaskAlpha(1f);
		}

		/// <summary>
		/// StartNotify
		/// </summary>
		public void StartNotify(NotifyFlag arg)
		{
			// The display order is fixed by these checks: login bonus, offer wall, news, review.
			var controllers = new List<Tuple<GameObject, INotifyController>>();
			if (arg.Contains(1))
			{
				controllers.Add(new Tuple<GameObject, INotifyController>(loginBonusController.gameObject, loginBonusController));
			}
			if (arg.Contains(2))
			{
				controllers.Add(new Tuple<GameObject, INotifyController>(offerWallController.gameObject, offerWallController));
			}
			if (arg.Contains(4))
			{
				controllers.Add(new Tuple<GameObject, INotifyController>(newsController.gameObject, newsController));
			}
			if (arg.Contains(8))
			{
				controllers.Add(new Tuple<GameObject, INotifyController>(reviewController.gameObject, reviewController));
			}

			StartCoroutine(StartSequence(controllers, arg.isInterrupt));
		}

		/// <summary>
		/// StartSequence
		/// </summary>
		private IEnumerator StartSequence(List<Tuple<GameObject, INotifyController>> controllers, bool isInterrupt)
		{
			foreach (var c in controllers)
			{
				// Initialize must come before HasNotification, because controllers such as
				// OfferWallController build their list there.
				c.Item2.Initialize();
				if (c.Item2.HasNotification())
				{
					bool block = true;

					c.Item1.SetActive(true);
					c.Item2.StartNotification(() =>
					{
						block = false;
					}, isInterrupt);

					// Kept so EndScene can dispose a controller that is still showing when the
					// scene ends.
					currentControllerDisposable = c.Item2;

					// Polls every frame until the controller's callback clears block, or until
					// IsDone is set elsewhere, for example by a scene jump.
					while (block && !Instance.IsDone)
					{
						yield return YieldCache.WaitForEndOfFrame;
					}

					// The screen is covered again before the controller is hidden, so the next one
					// starts from an opaque mask.
					yield return StartFade(1f, FadeOutDuration);

					c.Item2.Dispose();
					c.Item1.SetActive(false);

					currentControllerDisposable = null;
				}

				// Once done, the remaining controllers are not shown.
				if (Instance.IsDone)
				{
					break;
				}
			}

			// Also reached with an empty list, so a mask with no matching bits still ends the
			// scene.
			Instance.IsDone = true;
		}

		/// <summary>
		/// ResetMaskAlpha
		/// </summary>
		public void ResetMaskAlpha(float a)
		{
			mask.color = new Color(mask.color.r, mask.color.g, mask.color.b, a);
		}

		/// <summary>
		/// StartFade
		/// </summary>
		public IEnumerator StartFade(float end, float duration)
		{
			// If the mask is already at the target, the alpha is set exactly and no tween is
			// started.
			if (Mathf.Approximately(mask.color.a, end))
			{
				ResetMaskAlpha(end);
			}
			else
			{
				yield return FadeWait(mask.DOFade(end, duration));
			}
		}

		/// <summary>
		/// フェードを待機.
		/// </summary>
		public IEnumerator FadeWait(Tweener tweener)
		{
			bool wait = true;
			// The tween is auto-killed after completion; WaitWhile checks the flag once per frame.
			tweener.OnComplete(() => wait = false).SetAutoKill();
			yield return new WaitWhile(() => wait);
		}

		public override IEnumerator EndScene()
		{
			// Disposes the controller still being shown before the base end-of-scene work.
			if (currentControllerDisposable != null)
			{
				currentControllerDisposable.Dispose();
			}
			yield return base.EndScene();
		}
	}
}
