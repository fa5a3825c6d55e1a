/*
 * Plays a movie inside a UI panel sized to a fixed width-to-height ratio and reports when it has
 * finished. Awake publishes the component through the static Instance. StartScene fits the movie
 * rect inside the root rect. Play starts the player through the shared Movie service and sets
 * IsDone once playback ends or is stopped.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using CriMana;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.MovieTheater {
	/** アス比維持裏ムービーマネージャ */
	public class MovieTheaterSceneManager : ManagerBase {
		/** アス比 */
		private const float Aspect = 0.5597015f;
		/** 唯一のインスタンス */
		private static MovieTheaterSceneManager instance;
		public static MovieTheaterSceneManager Instance {
			get {
				return instance;
			}
		}

		/** アス比を保持するムービーコントローラ */
		[SerializeField]
		private CriManaMovieControllerForUI movieController;
		/** スキップボタン */
		[SerializeField]
		private UIButton skipButton;

		void Awake() {
			instance = this;
		}

		void Destroy() {
			instance = null;
		}

		public override void StartScene(Scene.Base scene) {
			base.StartScene(scene);

			var rectTransform = root.GetComponent<RectTransform>();
			var size = rectTransform.rect.size;
			float rootAspect = size.x / size.y;
			var movieRectTransform = movieController.GetComponent<RectTransform>();
			// Aspect is width over height, so a larger value than the root's means the root is too
			// narrow: a 1080x2400 root (0.45) gives a full-width 1080 by about 1930 rect, and
			// otherwise the height fills the root.
			if (Aspect > rootAspect) {
				movieRectTransform.sizeDelta = new Vector2(size.x, size.x / Aspect);
			} else {
				movieRectTransform.sizeDelta = new Vector2(size.y * Aspect, size.y);
			}
		}

		/** 動画再生 */
		public void Play(string name) {
			var player = movieController.player;
			player.SetVolume(Singleton<Movie>.Instance.Volume);
			Singleton<Movie>.Instance.Play(
				player, name, false, 0);
			// Skipping only stops the player, and that stop is then caught by the status watch
			// below, which sets IsDone.
			skipButton
				.OnClickAsObservable()
				.Subscribe(_ => {
					player.Stop();
				})
				.AddTo(this);
			// First() ends the watch after the first PlayEnd or Stop, so IsDone is set once; AddTo
			// ties both subscriptions to this component.
			player
				.ObserveEveryValueChanged(p => p.status)
				.Where(st => st == Player.Status.PlayEnd || st == Player.Status.Stop)
				.First()
				.Subscribe(_ => {
					player.Stop();
					IsDone = true;
				})
				.AddTo(this);
		}
	}
}
