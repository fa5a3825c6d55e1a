/*
 * Plays the animated reveal of a gacha draw and then shows the result screen with its buttons.
 * StartGachaResult starts the StartSequence coroutine, which builds a list of steps and runs them
 * one at a time: a layout step for multi-card draws, then a setup step and a wait step for each
 * card. Each step ends when its observable completes or when the next button cuts it short. When
 * the last step ends, the coroutine completes a Subject; that completion, or a press of the skip
 * button, hides the effect objects and calls ShowResult. StartScene first prepares what the reveal
 * later reads: the effect change rate, the result controller and the purchase handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.GachaCommon;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Effect.TimeLineLike;
using Quanonia;
using Dorvatro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	public class GachaResultSceneManager : ManagerBase
	{
		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so Instance is null outside this object's
		/// lifetime; the skip and dialog handlers reach IsDone through it.
		/// </summary>
		private static GachaResultSceneManager instance;
		public static GachaResultSceneManager Instance
		{
			get { return instance; }
		}

		[SerializeField]
		private GameObject root3d;
		[SerializeField]
		private GameObject root2d;
		[SerializeField]
		private UIButton nextButton;
		[SerializeField]
		private UIButton skipButton;
		[SerializeField]
		private GachaResultTimeLineManager timeLineManager;
		[SerializeField]
		private GachaResultCharaLayout charaLayout;
		[SerializeField]
		private GachaResultChibiChara chibiChara;
		[SerializeField]
		private GachaResultCardGroup cardGroup;
		[SerializeField]
		private TextLine textLine;

		[SerializeField]
		private List<GameObject> visionSmokes;

		/// <summary>
		/// 結果時の背景
		/// ガチャ画面時と異なり、お知らせバナーを再表示するために、結果時は出し分ける必要あり。
		/// </summary>
		[SerializeField]
		private GameObject resultBackground;

		[SerializeField]
		private GachaResultController gachaResultController;

		[SerializeField]
		private GachaPurchase gachaPurchase;

		private void Awake()
		{
			instance = this;
			cardGroup.Prepare();
		}

		private void OnDestroy()
		{
			instance = null;
		}

		/// <summary>
		/// Percent chance that a card of rarity 5 or more first shows the smoke of one rarity lower
		/// before switching. It is read in StartScene with a default of 0, so 0 means never and 100
		/// or more means always.
		/// </summary>
		private int effectChangeRate;

		public override void StartScene(Scene.Base scene)
		{
			base.StartScene(scene);
			this.effectChangeRate = MasterUtil.GetConstantValue<int>(ConstantKeyString.gacha_result_effect_change_rate, 0);
			// The buttons, timeline and cards stay hidden until StartGachaResult turns on what the
			// reveal needs.
			this.nextButton.gameObject.SetActive(false);
			this.skipButton.gameObject.SetActive(false);
			this.timeLineManager.gameObject.SetActive(false);
			this.cardGroup.gameObject.SetActive(false);

			this.gachaResultController.Initialize();
			this.gachaResultController.SetStatusRoot(this.root2d);

			this.gachaPurchase.Initialize(this);
		}

		public override IEnumerator EndScene()
		{
			this.gachaResultController.Cleanup();
			yield return base.EndScene();
		}

		/// <summary>
		/// One step of the reveal. The observable completes when the step finishes on its own, skip
		/// runs when the next button cuts the step short, disableSkip makes the next button ignore
		/// the step, and end runs after the step is over either way.
		/// </summary>
		private class GachaResultSequence
		{
			public IObservable<UniRx.Unit> observable;
			public Action skip;
			public bool disableSkip;
			public Action end;
		}

		[Serializable]
		private class TextLine
		{
			public GameObject root;
			public Text text;

			public void Set(string str)
			{
				this.text.text = str;
				this.root.SetActive(true);
			}
		}

		public void StartGachaResult(Gacha.Args.GachaResult result)
		{
			Sound.Instance.PlaySE(189);
			this.timeLineManager.gameObject.SetActive(true);

			var observer = new Subject<UniRx.Unit>();

			// StartCoroutine runs StartSequence up to its first yield straight away, so the first
			// step's button subscriptions exist before the ones made below.
			var coroutine = StartCoroutine(this.StartSequence(observer, result));

			// Only completion matters here: it fires after the last step has ended, hiding the
			// effect and showing the result screen.
			var disposable = observer
				.Subscribe(_ =>
					{
					},
					() =>
					{
						DisableEffect();
						ShowResult(result);
					})
				.AddTo(this);

			this.nextButton.gameObject.SetActive(true);
			this.skipButton.gameObject.SetActive(true);

			// Skip ends the whole reveal. Disposing the completion subscription first keeps
			// DisableEffect and ShowResult from running a second time, and stopping the coroutine
			// halts the step loop. Invoking the next button lets the current step run its own skip
			// handler, unless that step has disableSkip. TakeWhile stops listening once the
			// manager reports IsDone.
			this.skipButton.onClick.AsObservable()
				.TakeWhile(_ => !Instance.IsDone)
				.Subscribe(_ =>
					{
						disposable.Dispose();
						StopCoroutine(coroutine);
						this.nextButton.onClick.Invoke();
						DisableEffect();
						ShowResult(result);
					})
				.AddTo(this);
		}

		private IEnumerator StartSequence(IObserver<UniRx.Unit> observer, Gacha.Args.GachaResult result)
		{
			var cards = result.GetCards();

			// masterCards is index-aligned with cards, and the loop below relies on that.
			var masterCards = cards.Select(card => MasterUtil.GetCardMaster(card.card_id)).ToList();
			var sequence = new List<GachaResultSequence>();

			// A single draw skips the layout step.
			if (cards.Count > 1) {
				var showInCharalayoutSeq = new GachaResultSequence {
					observable = this.charaLayout.Setup(masterCards),
					skip = () =>
					{
						Sound.Instance.PlaySE(80);
						this.charaLayout.Exit();
						this.cardGroup.Skip();
					},
					disableSkip = false
				};
				sequence.Add(showInCharalayoutSeq);
			}

			// Each card adds two steps, so a ten-card draw gives 1 + 2 × 10 = 21 steps and a
			// single draw gives 2.
			for (var cardIndex = 0; cardIndex < cards.Count; cardIndex++) {
				var card = cards[cardIndex];

				var masterCard = masterCards[cardIndex];
				// The picture GachaPurchase loaded before the scene change.
				var cardFileName = MasterUtil.GetCardFileName(CardSize.M, card);
				var cardImage = AsyncLoadingManager.Instance.GetData<Texture2D>(cardFileName, cardFileName);

				var cardWaitDisposable = new CompositeDisposable();
				var se1 = new Subject<UniRx.Unit>();
				var se2 = new Subject<UniRx.Unit>();

				var cardSetupSeq = new GachaResultSequence {
					observable = this.CardSetupSequence(masterCard, cardImage, se1, se2).ToObservable(),
					skip = () =>
					{
						se1.OnNext(UniRx.Unit.Default);
						se2.OnNext(UniRx.Unit.Default);

						var cut = this.timeLineManager.GetCut(GachaResultTimeLineManager.Cut.ChrChangeRawImage);
						if (cut.gameObject.activeSelf) {
							cut.Skip(2f);
						} else {
							this.timeLineManager.ChangeCut(GachaResultTimeLineManager.Cut.ChrChangeRawImage, 2f);
						}

						this.cardGroup.gameObject.SetActive(true);
						this.cardGroup.Skip();
					},
					disableSkip = true
				};
				sequence.Add(cardSetupSeq);

				// CardWaitSequence never finishes on its own, so this step ends only through a
				// next or skip click.
				var cardWaitSeq = new GachaResultSequence {
					observable = this.CardWaitSequence(masterCard, cardWaitDisposable).ToObservable(),
					skip = () =>
					{
						cardWaitDisposable.Dispose();
					}
				};
				sequence.Add(cardWaitSeq);
			}

			// シーケンス終了時に表示を戻す
			sequence.Last().end = () =>
			{
				this.chibiChara.Hide();
				this.cardGroup.Hide();
				this.cardGroup.gameObject.SetActive(false);
			};

			// Steps run strictly in order. The coroutine stays on a step until wait turns false,
			// either because the step's observable completes or because the next button is
			// pressed.
			foreach (var seq in sequence) {
				var wait = true;

				var sq = seq;
				var seqDisposable = seq.observable
					.Subscribe(_ => { }, () => { wait = false; });

				// TakeWhile checks its condition only when a click arrives. A finished step's
				// subscription therefore lingers until the next click, then completes without
				// acting.
				this.nextButton.onClick.AsObservable()
					.TakeWhile(_ => wait && !sq.disableSkip)
					.Subscribe(_ =>
					{
						// The step's observable is disposed before the step's skip handler runs,
						// so the handler sets the display state without the step still driving it.
						seqDisposable.Dispose();
						if (sq.skip != null)
							sq.skip();
						wait = false;
					});

				// A skip of the whole reveal also stops a step that the next button cannot skip.
				this.skipButton.onClick.AsObservable()
					.TakeWhile(_ => wait)
					.Subscribe(_ => seqDisposable.Dispose());

				yield return new WaitWhile(() => wait);

				// end runs whether the step completed or was skipped; only the last step has one.
				if (sq.end != null) {
					sq.end();
				}
			}

			observer.OnNext(UniRx.Unit.Default);
			observer.OnCompleted();
		}
		/// <summary>
		/// Waits until the timeline reaches time, leaves the active hierarchy, is destroyed, or the
		/// token is cancelled. The name is read up front because a destroyed object compares equal
		/// to null and its name can no longer be read.
		/// </summary>
		private IEnumerator CutWait(CancellationToken cancel, TimeLineLike director, float time)
		{
			var name = director.name;
			
			yield return new WaitWhile(() =>
			{
				if (cancel.IsCancellationRequested)
				{
					return false;
				}
				
				if (director == null)
				{
					Debug.LogErrorFormat("director is null. name = {0}.", name);
					return false;
				}
				
				return director.thisTime < time && director.gameObject.activeInHierarchy;
			});
		}

		private IEnumerator CardSetupSequence(Quanonia.Card card, Texture2D tex, IObserver<UniRx.Unit> se1, IObserver<UniRx.Unit> se2)
		{
			this.cardGroup.Setup(card, tex);
			this.chibiChara.Setup(card, tex);

			// For rarity 5 and above, a roll under effectChangeRate delays the skill cut-in. With
			// a rate of 30, Random.Range(0, 100) gives 0–99, so rolls 0–29 (30%) show the rarity 4
			// smoke and play the jump-in first. Only after that does the code switch to the rarity
			// 5 smoke and play the cut-in.
			var cutInAfter = false;
			if (card.rarity >= 5) {
				if (UnityEngine.Random.Range(0, 100) < this.effectChangeRate) {
					cutInAfter = true;
					SetVisionSmoke(card.rarity - 1);
				} else {
					SetVisionSmoke(card.rarity);
					yield return StartCoroutine(SkillVoiceCutIn(card.id, card.skill_voice));
				}
			} else {
				SetVisionSmoke(card.rarity);
			}

			var cutJump = this.timeLineManager.ChangeCut(GachaResultTimeLineManager.Cut.ChrJumpIn);
			Sound.Instance.PlaySE(196);
			this.chibiChara.ShowChibiChara();

			// Waits on the jump-in cut until its own time reaches 70/60 ≈ 1.17 seconds.
			yield return StartCoroutine(this.CutWait(CancellationToken.None, cutJump, 70f / 60f));

			if (cutInAfter) {
				yield return YieldCache.WaitForSeconds(0.5f);
				SetVisionSmoke(card.rarity);
				yield return StartCoroutine(SkillVoiceCutIn(card.id, card.skill_voice));
			}

			var cutChangeImage = this.timeLineManager.ChangeCut(GachaResultTimeLineManager.Cut.ChrChangeRawImage);
			GachaResultChibiChara.PlaySE(card.rarity);
			yield return StartCoroutine(this.CutWait(CancellationToken.None, cutChangeImage, 72f / 60f));

			this.cardGroup.gameObject.SetActive(true);

			se1.OnNext(UniRx.Unit.Default);

			yield return YieldCache.WaitForSeconds(1f);

			se2.OnNext(UniRx.Unit.Default);

			yield return YieldCache.WaitForSeconds(39f / 60f);
		}

		private IEnumerator SkillVoiceCutIn(long cardId, string text)
		{
			Sound.Instance.PlaySE(191);
			Sound.Instance.PlayVoice($"CARD72{cardId:D5}001");
			this.timeLineManager.ChangeCut(GachaResultTimeLineManager.Cut.StageToVision);
			this.textLine.Set(text);

			// The cut-in holds for a fixed 3.5 seconds before the caller continues.
			yield return YieldCache.WaitForSeconds(3.5f);
		}

		/// <summary>
		/// Turns on at most one smoke object. Rarity 1 or 2 uses index 0, and rarity 3 and up uses
		/// rarity − 2, so rarity 3 gives 1 and rarity 5 gives 3. An index past the end of the list
		/// leaves all of them off.
		/// </summary>
		private void SetVisionSmoke(long rarity)
		{
			var index = 0;
			if (rarity >= 3) {
				index = (int)rarity - 2;
			}

			for (var i = 0; i < this.visionSmokes.Count; i++) {
				this.visionSmokes[i].SetActive(i == index);
			}
		}

		/// <summary>
		/// Plays one sparkle sound per rarity point, 180 ms apart, so a rarity 3 card plays three
		/// sounds at 180, 360 and 540 ms. The timer belongs to the step's disposable, so the step's
		/// skip cuts off any sounds still pending.
		/// </summary>
		private IEnumerator CardWaitSequence(Quanonia.Card card, CompositeDisposable disposable)
		{
			// カードが高レアなら何回かキラキラ投げる
			Observable.Interval(TimeSpan.FromMilliseconds(180))
				.Take((int)card.rarity)
				.Subscribe(_ => { Sound.Instance.Play(new Sound.PlayInfoSe(79)); })
				.AddTo(disposable);

			while (true) {
				yield return YieldCache.WaitForEndOfFrame;
			}
		}

		/// <summary>
		/// 結果画面の初期化処理
		/// </summary>
		/// <param name="result">GachaResult.</param>
		private void ShowResult(Gacha.Args.GachaResult result)
		{
			result.PlayBGM();

			SingletonBehaviour<MenuResourceManager>.Instance.ShowFooter(this, FooterController.ActiveScene.Gacha);
			this.GetScene<Scene.GachaResult>().OnEndEffect();

			// The unlock-story dialog sends the player back to the gacha scene for this gacha and
			// marks the manager done.
			if (UserService.CanOpenUnlockStoriesDialog()) {
				DialogManager.CreateOpenNewStoryDialog(
					(_) =>
					{
						_.nextScene = "gacha";
						_.gachaId = result.element.gacha.master.id;
						Instance.IsDone = true;
						return true;
					},
					GetScene(),
					null,
					null
				);
			}

			// When a purchase option expires, the result buttons are rebuilt from the current
			// gacha list.
			this.gachaPurchase.OnExpiredAsObservable().Subscribe((x) =>
			{
					this.gachaResultController.UpdateButton(this.GachaList(), result);
			}).AddTo(this);
			// The confirm link stays active only while the result screen is up; the close callback
			// disposes it.
			var disposable = this.gachaPurchase.SubscribeConfirm(this.gachaResultController.OnConfirmObservable());

			this.resultBackground.SetActive(true);
			this.gachaResultController.gameObject.SetActive(true);
			// On close, a Jump state sets the gacha scene as next. IsDone takes the result of
			// SetNextScene, and this gacha's id is passed on only if that succeeds. Any other
			// state is handed to the scene and ends the manager at once.
			this.gachaResultController.Show(GachaList(), result, () =>
			{
				disposable.Dispose();
				if (result.seqState == Scene.Base.State.Jump) {
					string nextScene = "gacha";
					if (Instance.IsDone = SetNextScene(nextScene)) {
						this.SetJumpArg(new Gacha.Args.GachaTop(result.element.gacha.master.id));
					}
				} else {
					this.thisScene.SetState(result.seqState);
					Instance.IsDone = true;
				}
			});
		}

		private List<Gacha.Model.Gacha> GachaList()
		{
			// Lists the gachas in session at the current app time, highest priority first.
			var now = AppTimeUtil.Now;
			var headerGachaList = MasterUtil.GetGachaList().Where(m => Gacha.Model.Gacha.IsInSession(now, m)).Select(Gacha.Model.Gacha.CreateFromMaster).OrderByDescending(m => m.master.priority).ToList();
			return headerGachaList;
		}

		/// <summary>
		/// Called from whichever path ends the reveal. It hides the 3D scene, timeline, cards and
		/// both buttons before the result screen takes over.
		/// </summary>
		private void DisableEffect()
		{
			this.root3d.SetActive(false);
			this.timeLineManager.gameObject.SetActive(false);
			this.cardGroup.gameObject.SetActive(false);
			this.skipButton.gameObject.SetActive(false);
			this.nextButton.gameObject.SetActive(false);

			AsyncLoadingManager.Instance.ClearLoadedData(50100);
		}
	}
}
