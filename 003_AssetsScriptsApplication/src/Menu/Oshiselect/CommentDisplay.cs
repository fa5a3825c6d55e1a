/*
 * Shows the "today word" comment for a member through a TodayWordController. ReadyAsync must
 * complete before Display is called. On first use it initializes the controller, feeds it the
 * member id stream and waits until the home character texture is loaded. SetMemberId may be called
 * at any time, and the controller receives only non-negative ids.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Home;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class CommentDisplay : MonoBehaviour
	{
		[SerializeField]
		private TodayWordController todayWordController;

		/// <summary>
		/// -1 means no member yet. The filter in ReadyAsync keeps it away from the controller.
		/// </summary>
		private readonly LongReactiveProperty memberId = new LongReactiveProperty(-1L);

		private bool isReady = false;

		public CommentDisplay()
		{
		}

		public IObservable<Unit> ReadyAsync()
		{
			if (!isReady && todayWordController != null && !todayWordController.IsInitialize)
			{
				return Observable
					.Defer(() =>
					{
						// Checked again inside Defer, so subscribing twice to the same observable
						// initializes the controller only once.
						if (!isReady)
						{
							todayWordController.Initialize();

							if (!todayWordController.IsInitialize)
							{
								// If initialization fails, the observable neither completes nor
								// errors, and a caller waiting on it never proceeds.
								return Observable.Never<Unit>();
							}

							todayWordController.StartToObserveMemberId(
								memberId.Where(x => x >= 0L));
							isReady = true;
						}

						// Waits for the home character texture on every subscription, including
						// ones after the controller is ready.
						return Observable.FromCoroutine(WaitTextureLoading_Coroutine);
					});
			}

			return Observable.ReturnUnit();
		}

		public void Display()
		{
			if (!isReady)
			{
				throw new InvalidOperationException("This component is not ready.");
			}

			if (todayWordController != null)
			{
				todayWordController.StartTodayWord(false);
			}
		}

		public void SetMemberId(long value)
		{
			memberId.Value = value;
		}

		private static IEnumerator WaitTextureLoading_Coroutine()
		{
			Texture2D texture;

			// The first loop polls each frame until a texture can be obtained. The second loop
			// polls until that texture is the current one.
			while (!MenuResourceManager.Instance.GetCurrentHomeCharacterTexture(out texture))
			{
				yield return new WaitForEndOfFrame();
			}

			while (!MenuResourceManager.Instance.IsCurrentHomeCharacterTexture())
			{
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
