/*
 * Presents the outcome of a gacha draw: the banner layout for the gacha type, an again button, and
 * either one card's detail or a card list. Show routes the return button by card count. For
 * several cards, return toggles between list and detail and finishes only when pressed on the
 * list. Every subscription Show makes, plus cleanup of list and detail, is held in
 * compositeDisposable until Cleanup clears it.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Gacha.Layout;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using GachaModel = Assets.Scripts.Application.Menu.Gacha.Model.Gacha;
using GachaResultArgs = Assets.Scripts.Application.Menu.Gacha.Args.GachaResult;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	public class GachaResultController : ControllerBase
	{
		[SerializeField]
		private GachaResultCardList resultCardList;

		[SerializeField]
		private GachaResultCardDetail resultCardDetail;

		[SerializeField]
		private PremiumGachaLayout premiumGachaLayout;

		[SerializeField]
		private FriendGachaLayout friendGachaLayout;

		[SerializeField]
		private GachaButton aganinButton;

		[SerializeField]
		private UIButton returnButton;

		private CompositeDisposable compositeDisposable = new CompositeDisposable();

		public IObservable<GachaElement> OnConfirmObservable()
		{
			return this.aganinButton.OnClickAsObservable();
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();
			this.resultCardList.Initailize();
			this.premiumGachaLayout.gameObject.SetActive(false);
			this.friendGachaLayout.gameObject.SetActive(false);
			// The controller starts hidden; Show does not activate it itself.
			base.gameObject.SetActive(false);
		}

		public void SetStatusRoot(GameObject root)
		{
			this.resultCardDetail.StatusRoot = root.transform;
		}

		public void Show(List<GachaModel> gachas, GachaResultArgs result, Action onComplete)
		{
			if (result.element.gacha.GachaType() == GachaModel.Type.Friend)
			{
				this.friendGachaLayout.gameObject.SetActive(true);
			}
			else
			{
				this.premiumGachaLayout.gameObject.SetActive(true);
				this.premiumGachaLayout.SetLayoutResult(result.element);
			}
			this.UpdateButton(gachas, result);
			List<Dorvatro.Card> cards = result.GetCards();
			// With a single card there is no list, so return finishes straight from the detail
			// view.
			if (cards.Count == 1)
			{
				this.returnButton.onClick.AsObservable().Subscribe(_ => onComplete()).AddTo(this.compositeDisposable);
				this.ShowCardDetail(cards[0]);
			}
			else
			{
				this.returnButton.onClick.AsObservable().Subscribe(this.ReturnCallBack(cards, result.cardIds, onComplete)).AddTo(this.compositeDisposable);
				this.ShowCardList(cards, result.cardIds);
			}
			BackKeyEvent.AsInterface().RedirectTo(this.returnButton).AddTo(this.compositeDisposable);
			Disposable.Create(() =>
			{
				this.resultCardList.Cleanup();
				this.resultCardDetail.Cleanup();
			}).AddTo(this.compositeDisposable);
		}

		public void UpdateButton(List<GachaModel> gachas, GachaResultArgs result)
		{
			// Matched by master id. A gacha missing from the list clears the again button, while a
			// missing option only logs and leaves the button unchanged.
			GachaModel gacha = gachas.FirstOrDefault(m => m.master.id == result.element.gacha.master.id);
			if (gacha != null)
			{
				long step = gacha.NextStep();
				Quanonia.GachaOption option = gacha.GetOption(step);
				if (option == null)
				{
					Debug.LogFormat("gacha option is null. gacha id:{0}, step:{1}", gacha.master.id, step);
					return;
				}
				this.aganinButton.SetButtonAgain(gacha.Again(result.element, option));
			}
			else
			{
				this.aganinButton.SetButtonAgain(null);
			}
		}

		public void Cleanup()
		{
			this.compositeDisposable.Clear();
		}

		private Action<Unit> ReturnCallBack(List<Dorvatro.Card> ucards, List<long> cardIds, Action onComplete)
		{
			// Node clicks are tagged with their index and dropped when the index has no card, e.g.
			// spare nodes beyond a three-card draw.
			int cnt = ucards.Count;
			// This subscription lives with the component, not compositeDisposable, so Cleanup
			// leaves it; it is disposed only when return is pressed on the list.
			IDisposable disposable = this.resultCardList.Nodes
				.Select((GachaResultCardListNode node, int index) => node.OnClickAsObservable().Select(_ => index))
				.Merge()
				.Where(index => index < cnt)
				.Subscribe(index =>
				{
					this.resultCardList.UnloadResources();
					this.ShowCardDetail(ucards[index]);
				}).AddTo(this);
			// Return acts on whichever view is visible: from the list it stops listening to node
			// clicks and finishes; from the detail it frees the detail and goes back to the list.
			return _ =>
			{
				if (this.resultCardList.gameObject.activeSelf)
				{
					disposable.Dispose();
					onComplete();
				}
				else
				{
					this.resultCardDetail.UnloadResources();
					this.ShowCardList(ucards, cardIds);
				}
			};
		}

		private void ShowCardList(List<Dorvatro.Card> ucards, List<long> cardIds)
		{
			// Exactly one of list and detail is active; ReturnCallBack reads the list's active
			// state to tell which view is showing.
			this.resultCardDetail.gameObject.SetActive(false);
			this.resultCardList.gameObject.SetActive(true);
			this.resultCardList.UpdateList(ucards, cardIds);
		}

		private void ShowCardDetail(Dorvatro.Card ucard)
		{
			this.resultCardList.gameObject.SetActive(false);
			this.resultCardDetail.gameObject.SetActive(true);
			this.resultCardDetail.UpdateDetail(ucard);
		}
	}
}
