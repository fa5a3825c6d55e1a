/*
 * Spawns a chibi character for each gacha card on the layout that matches the card count, then
 * plays a staged reveal. Setup subscribes each chibi to rank-dependent step subjects and to
 * exitSubject. It then returns a lazy sequence that Concat runs step by step once subscribed. Exit
 * drops the step subscriptions and destroys the chibis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	public class GachaResultCharaLayout : MonoBehaviour
	{
		[SerializeField]
		private GachaResultChibiChara chibiChara;

		[SerializeField]
		private List<Layout> layouts;

		private Subject<Unit> exitSubject;

		private CompositeDisposable compositeDisposable = new CompositeDisposable();

		private void OnDestroy()
		{
			this.compositeDisposable.Dispose();
		}

		public IObservable<Unit> Setup(List<Quanonia.Card> cards)
		{
			float num = 0f;
			this.exitSubject = new Subject<Unit>();
			Subject<Unit> subject3 = new Subject<Unit>();
			Subject<Unit> subject2 = new Subject<Unit>();
			Subject<Unit> subject = new Subject<Unit>();
			for (int i = 0; i < this.layouts.Count; i++)
			{
				// Layout i is shown only for i + 1 cards, e.g. layout 2 for three cards; with no
				// match no chibi is made.
				this.layouts[i].root.SetActive(i + 1 == cards.Count);
				if (!this.layouts[i].root.activeSelf)
				{
					continue;
				}
				for (int j = 0; j < this.layouts[i].positions.Count; j++)
				{
					Transform transform = this.layouts[i].positions[j];
					GachaResultChibiChara gachaResultChibiChara = UnityEngine.Object.Instantiate<GachaResultChibiChara>(this.chibiChara);
					Transform charaTransform = gachaResultChibiChara.transform;
					charaTransform.SetParent(transform, worldPositionStays: false);
					charaTransform.localPosition = Vector3.zero;
					charaTransform.localScale = Vector3.one;
					charaTransform.localRotation = Quaternion.identity;
					gachaResultChibiChara.Play("Chr@Idling");
					// Position j shows card j, so cards needs at least as many entries as the
					// active layout has positions.
					Quanonia.Card card = cards[j];
					int rank = (int)GachaResultChibiChara.GetRank(card.rarity);
					num = Mathf.Max((float)rank, num);
					// Gold chibis answer both the silver and gold steps, so they change twice.
					if (rank >= 1)
					{
						subject3.Subscribe(delegate
						{
							gachaResultChibiChara.Play("Chr@ChangeSilver");
							return;
						}).AddTo(this.compositeDisposable);
					}
					if (rank >= 2)
					{
						subject2.Subscribe(delegate
						{
							gachaResultChibiChara.Play("Chr@ChangeGold");
							return;
						}).AddTo(this.compositeDisposable);
					}
					subject.Subscribe(delegate
					{
						// Chibis at negative local x are mirrored horizontally.
						gachaResultChibiChara.transform.localScale = (transform.localPosition.x < 0f) ? new Vector3(-1f, 1f, 1f) : Vector3.one;
						gachaResultChibiChara.Play("Chr@RunAway");
						return;
					}).AddTo(this.compositeDisposable);
					// Tied to the component, not compositeDisposable, so Exit's Clear keeps it
					// alive to destroy the chibis.
					this.exitSubject.Subscribe(delegate
					{
						UnityEngine.Object.Destroy(gachaResultChibiChara.gameObject);
						return;
					}).AddTo(this);
				}
			}
			List<IObservable<Unit>> list = new List<IObservable<Unit>>();
			// Example: rarities 4, 3, 2 give num 2, so silver runs 3.4 s, then gold 3.4 s, then
			// run-away 0.2 s; all-Black cards get only run-away.
			if (num >= 1f)
			{
				list.Add(Observable.ToObservable(this.WaitRoutine(subject3, delegate
				{
					GachaResultChibiChara.PlaySE(GachaResultChibiChara.Rank.Silver);
				}, 3.4f)));
			}
			if (num >= 2f)
			{
				list.Add(Observable.ToObservable(this.WaitRoutine(subject2, delegate
				{
					GachaResultChibiChara.PlaySE(GachaResultChibiChara.Rank.Gold);
				}, 3.4f)));
			}
			list.Add(Observable.ToObservable(this.WaitRoutine(subject, delegate
			{
			}, 0.2f)));
			return Observable.Concat(list);
		}

		public void Exit()
		{
			this.compositeDisposable.Clear();
			this.exitSubject.OnNext(Unit.Default);
			this.exitSubject.OnCompleted();
		}

		/// <summary>
		/// Fires the step's subject so its chibis animate together, waits, then completes it;
		/// Concat starts the next step only after this completes.
		/// </summary>
		private IEnumerator WaitRoutine(IObserver<Unit> observer, Action call, float wait)
		{
			observer.OnNext(Unit.Default);
			call();
			yield return YieldCache.WaitForSeconds(wait);
			observer.OnCompleted();
			yield break;
		}

		[Serializable]
		private class Layout
		{
			public GameObject root;

			public List<Transform> positions;
		}
	}
}
