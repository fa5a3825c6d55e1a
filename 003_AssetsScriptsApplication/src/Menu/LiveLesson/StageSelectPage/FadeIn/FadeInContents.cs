/*
 * Fades a set of graphics and canvas groups from alpha 0 to 1 after a delay that grows with this
 * item's IntervalIndex. Startup sets alpha to 0 and runs a coroutine, wrapped as an observable,
 * that emits progress values each frame; Apply writes each value to every target and fires
 * OnStartFadeIn on the first emitted value. The SerialDisposable holds the running fade, so a new
 * Startup, Cleanup, Reset or disabling the object cancels it.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.FadeIn
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using UnityEngine;
	using UnityEngine.UI;

	using UniRx;

	using UnityEvent = UnityEngine.Events.UnityEvent;


	public class FadeInContents : MonoBehaviour
	{
		[SerializeField]
		private FadeInGroup group;

		[SerializeField]
		private List<Graphic> graphics;

		[SerializeField]
		private List<CanvasGroup> canvasGroups;

		[SerializeField]
		private int intervalIndex;//順番


		[SerializeField]
		private UnityEvent onStartFadeIn = new UnityEvent();


		private readonly SerialDisposable serialDisposable = new SerialDisposable();


		public FadeInGroup Group
		{
			get { return this.group; }
		}

		public List<Graphic> Graphics
		{
			get { return this.graphics; }
		}

		public List<CanvasGroup> CanvasGroups
		{
			get { return this.canvasGroups; }
		}

		public int IntervalIndex
		{
			get { return this.intervalIndex; }
			set { this.intervalIndex = value; }
		}

		public UnityEvent OnStartFadeIn
		{
			get { return this.onStartFadeIn; }
		}

		public float Delay
		{
			get;
			private set;
		}

		public float Duration
		{
			get;
			private set;
		}


		private bool IsFirst
		{
			get;
			set;
		}

		/// <summary>
		/// While this is true, Apply changes nothing; OnEnable resets it to false.
		/// </summary>
		public bool IsForceDisable
		{
			get;
			set;
		}


		private void OnEnable()
		{
			this.IsForceDisable = false;
		}

		public void Startup(float delay, float interval, float duration, Action onComplete = null)
		{
			// IsFirst is cleared before the reset to 0 so that the reset does not fire
			// OnStartFadeIn, then set again so the first emitted value does.
			this.IsFirst = false;

			this.Apply(0.0f);

			// For example, delay 0.2, interval 0.1 and IntervalIndex 3 give a wait of 0.5 seconds.
			this.Delay = delay + (interval * this.IntervalIndex);
			this.Duration = duration;

			this.IsFirst = true;


			// Assigning a new value disposes any fade still running from an earlier Startup.
			this.serialDisposable.Disposable =
				Observable
					.FromCoroutine<float>(observer => DelayDurationCorutine(observer, this.Delay, this.Duration))
					.Subscribe(this.Apply, () =>
					{
						// Completion forces full alpha and then invokes onComplete; a cancelled
						// fade never reaches this point.
						this.Apply(1.0f);

						if (onComplete != null)
						{
							onComplete.Invoke();
						}
					});
		}

		static IEnumerator DelayDurationCorutine(IObserver<float> observer, float delay, float duration)
		{
			yield return YieldCache.WaitForSeconds(delay);

			// A duration of zero skips the loop and emits 1 immediately.
			if (!Mathf.Approximately(duration, 0.0f))
			{
				var time = 0.0f;

				while (time < duration)
				{
					// Emits before adding the frame time, so the first value is 0; with duration
					// 0.5 and 0.25 seconds elapsed, it emits 0.5.
					observer.OnNext(Mathf.Clamp01(time / duration));

					yield return null;

					time += Time.deltaTime;
				}
			}

			observer.OnNext(1.0f);
			observer.OnCompleted();
		}

		private void Apply(float alpha)
		{
			if (this.IsForceDisable)
			{
				return;
			}


			if (this.IsFirst)
			{
				this.IsFirst = false;

				this.OnStartFadeIn.Invoke();
			}


			foreach (var graphic in this.Graphics)
			{
				if (graphic == null)
				{
					continue;
				}


				var color = graphic.color;

				color.a = alpha;

				graphic.color = color;
			}

			foreach (var canvasGroup in this.CanvasGroups)
			{
				if (canvasGroup == null)
				{
					continue;
				}

				canvasGroup.alpha = alpha;
			}
		}

		public void Cleanup()
		{
			// Cancels any running fade without calling onComplete, then hides the targets.
			this.serialDisposable.Disposable = null;

			this.Apply(0.0f);
		}

		public void Reset()
		{
			this.serialDisposable.Disposable = null;

			// Cancels any running fade and leaves the targets fully visible.
			this.Apply(1.0f);
		}

		private void OnDisable()
		{
			// Disabling cancels the fade, and the targets keep the alpha last applied.
			this.serialDisposable.Disposable = null;
		}

		private void OnDestroy()
		{
			this.serialDisposable.Dispose();
		}
	}
}
