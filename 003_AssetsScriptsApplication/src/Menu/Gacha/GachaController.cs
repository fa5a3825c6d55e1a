/*
 * Drives the gacha menu screen: a banner carousel, a title and one of two purchase layouts for the
 * centred gacha. Show trims the list to the carousel's indicator count and sets the carousel up.
 * The carousel then calls the ICarouselController methods to fill banner nodes, free old banner
 * resources and select the layout. The isBlock flag is raised while a node moves and cleared when
 * it settles, and confirm and detail taps are ignored while it is set. Subscriptions and the
 * banner belong to one CompositeDisposable, which Dispose releases.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Gacha.Layout;
using Assets.Scripts.Application.Menu.Gacha.Dialog;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.GachaCommon.Dialog;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaController : ControllerBase, ICarouselController, IDisposable
	{
		[SerializeField] private Text title;
		[SerializeField] private Carousel carousel;
		[SerializeField] private GachaCarouselBanner carouselBanner;
		[SerializeField] private CanvasGroup layout;
		[SerializeField] private PremiumGachaLayout premiumGachaLayout;
		[SerializeField] private FriendGachaLayout friendGachaLayout;
		[SerializeField] private UIButton exhangeButton;
		[SerializeField] private GachaDetailDialog detailDialog;

		private CompositeDisposable compositeDisposable = new CompositeDisposable();
		/// <summary>
		/// Holds at most carousel.IndicatorCount gachas in the order given to Show, and carousel
		/// indices index into it.
		/// </summary>
		private List<Model.Gacha> gachaList = new List<Model.Gacha>();
		/// <summary>
		/// Index of the gacha in the middle, set by SelectGacha and used by the shop and exchange
		/// buttons.
		/// </summary>
		private int gachaIndex;
		/// <summary>
		/// True from OnUpdateCarouselNode until the move ends, so taps on a banner that is sliding
		/// away are dropped.
		/// </summary>
		private bool isBlock;

		/// <summary> 確定ボタンがタップされた際のイベント </summary>
		public IObservable<GachaElement> OnConfirmObservable()
		{
			var btnListList = new List<List<GachaButton>>
			{
				this.premiumGachaLayout.Buttons,
				this.friendGachaLayout.Buttons
			};
			// Merges every button's click stream into one, and isBlock is checked as each click
			// arrives, not when subscribing.
			return btnListList
				.SelectMany(btns => btns.Select(btn => btn.OnClickAsObservable()))
				.Merge()
				.Where(_ => !this.isBlock);
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();

			// Stays hidden until GachaSceneManager.StartSequence activates it.
			this.gameObject.SetActive(false);

			// First() lets each navigation button fire only once per initialisation.
			this.exhangeButton.OnClickAsObservable()
				.First()
				.Subscribe(_ => this.ToMenu(this.gachaIndex, MenuRoot.MenuParts.KakeraShop))
				.AddTo(this.compositeDisposable);

			this.premiumGachaLayout.ShopButton.OnClickAsObservable()
				.First()
				.Subscribe(_ => this.ToMenu(this.gachaIndex, MenuRoot.MenuParts.Shop))
				.AddTo(this.compositeDisposable);

			this.carousel.OnClickNodeObservable()
				.Where(_ => !this.isBlock)
				.Subscribe(this.OnShowDetail)
				.AddTo(this.compositeDisposable);
			
			this.compositeDisposable.Add(this.carouselBanner);
		}

		private void ToMenu(int index, MenuRoot.MenuParts parts)
		{
			// The bounds check skips the scene argument when the list is shorter than the stored
			// index, including when it is empty.
			if (index < this.gachaList.Count)
			{
				var gacha = this.gachaList[index];
				GachaSceneManager.Instance.SetSceneArg(new GachaTop(gacha.master.id));
			}
			// SetNextScene's result is stored in IsDone, and the jump target is recorded only when
			// that result is true.
			if (GachaSceneManager.Instance.IsDone = GachaSceneManager.Instance.SetNextScene("menu"))
			{
				GachaSceneManager.Instance.SetJumpArg<object>(parts);
			}
		}

		public void Show(List<Model.Gacha> gachas, long gachaId)
		{
			this.gachaList = gachas.Take(this.carousel.IndicatorCount).ToList();

			var index = 0;
			if (gachaId > 0)
			{
				// FindIndex gives -1 for an id not in the trimmed list, and Max turns that into 0.
				// A gachaId of 0 or less also starts at the first gacha.
				index = Mathf.Max(0, this.gachaList.FindIndex(m => m.master.id == gachaId));
			}
			this.carousel.Setup(this.gachaList.Count, index);
		}

		public void Refresh(List<Model.Gacha> gachas)
		{
			// Releases loaded banners before the carousel is rebuilt, and the selection always
			// returns to the first gacha.
			this.carouselBanner.Unload();
			this.Show(gachas, 0);
		}

		public void Dispose()
		{
			this.compositeDisposable.Dispose();
		}

		/// <summary>
		/// Returns the previous, current and next masters, wrapping at both ends. With 4 gachas,
		/// index 0 gives [3,0,1] and index 3 gives [2,3,0]. With 2, index 0 gives [1,0,1]. With 1,
		/// both sides are null, and with 0 all three are null.
		/// </summary>
		private Quanonia.Gacha[] GetGachaRangeAt(int index)
		{
			var list = this.gachaList;
			switch (list.Count)
			{
				case 0: return new Quanonia.Gacha[3];
				case 1: return new Quanonia.Gacha[] { null, list[0].master, null };
				case 2:
					if (index == 0)
					{
						return new Quanonia.Gacha[] { list[1].master, list[0].master, list[1].master };
					}
					else
					{
						return new Quanonia.Gacha[] { list[0].master, list[1].master, list[0].master };
					}
				default:
					var last = list.Count - 1;
					if (index == 0)
					{
						return new Quanonia.Gacha[] { list[last].master, list[0].master, list[1].master };
					}
					else if (index == last)
					{
						return new Quanonia.Gacha[] { list[last - 1].master, list[last].master, list[0].master };
					}
					else
					{
						return new Quanonia.Gacha[] { list[index - 1].master, list[index].master, list[index + 1].master };
					}
			}
		}

		/// <summary>
		/// Wraps any index, negatives included, into 0..Count-1. With 4 gachas, -1 gives 3 and 4
		/// gives 0.
		/// </summary>
		private int RepeatIndex(int index)
		{
			return (int)Mathf.Repeat(index, this.gachaList.Count);
		}

		private void SelectGacha(int index)
		{
			this.gachaIndex = index;
			var gacha = this.gachaList[index];
			this.title.text = gacha.master.name;

			// Both layouts are hidden first, so a gacha with no option for its next step shows
			// only its title.
			this.friendGachaLayout.gameObject.SetActive(false);
			this.premiumGachaLayout.gameObject.SetActive(false);

			var step = gacha.NextStep();
			var option = gacha.GetOption(step);
			if (option == null)
			{
				Debug.LogFormat("gacha option is null. gacha id:{0}, step:{1}", gacha.master.id, step);
				return;
			}

			// Friend gachas use the friend layout, and every other type uses the premium one.
			switch (gacha.GachaType())
			{
				case Model.Gacha.Type.Friend:
					this.friendGachaLayout.gameObject.SetActive(true);
					this.friendGachaLayout.SetLayout(gacha, option);
					break;
				default:
					this.premiumGachaLayout.gameObject.SetActive(true);
					this.premiumGachaLayout.SetLayout(gacha, option);
					break;
			}
		}

		private void OnShowDetail(int index)
		{
			var dialog = GachaDialogManager.Instance.Spawn(this.detailDialog);
			dialog.Show();
			dialog.Set(this.gachaList[index]);
		}

		// CarouselのNodeのオブジェクト生成時・初回生成時
		public void OnSetupCarouselNode(int index, List<GameObject> objs)
		{
			// masters always has three entries, matched by position to objs as previous, current
			// and next.
			var masters = this.GetGachaRangeAt(index);
			if (objs.Count < masters.Length)
			{
				Debug.LogErrorFormat("Out of objects: {0}/{1}", objs.Count, masters.Length);
				return;
			}

			for (int i = 0; i < masters.Length; i++)
			{
				// An object without a GachaBannerNode is skipped but still uses up its slot.
				var gbn = objs[i].GetComponent<GachaBannerNode>();
				if (gbn != null)
				{
					this.carouselBanner.UpdateNode(gbn, masters[i]);
				}
			}

			this.SelectGacha(index);
		}

		// CarouselのNodeの更新直前
		public void OnUpdateCarouselNode(int index, GameObject obj, Carousel.Direction direction)
		{
			var list = this.gachaList;
			var gbn = obj.GetComponent<GachaBannerNode>();
			if (gbn != null)
			{
				// The recycled node enters on the far side, so it gets the gacha after the current
				// one when moving forward and the one before it in reverse.
				if (direction == Carousel.Direction.Forward)
				{
					var idx = this.RepeatIndex(index+1);
					this.carouselBanner.UpdateNode(gbn, list[idx].master);
				}
				else if (direction == Carousel.Direction.Reverse)
				{
					var idx = this.RepeatIndex(index-1);
					this.carouselBanner.UpdateNode(gbn, list[idx].master);
				}
			}

			// Blocks taps until OnMovedCarouselNode or OnMoveCarousel(true) clears the flag.
			this.isBlock = true;
		}

		// CarouselのNode更新完了後
		public void OnMovedCarouselNode(int beforeIndex, int afterIndex, GameObject obj, Carousel.Direction direction)
		{
			var list = this.gachaList;

			var gbn = obj.GetComponent<GachaBannerNode>();
			if (gbn != null)
			{
				var masters = this.GetGachaRangeAt(afterIndex);
				// The gacha that just left view lies one step behind beforeIndex in the direction
				// of travel. Its master is passed to UnloadOldResource together with the new
				// three-item range.
				if (direction == Carousel.Direction.Forward)
				{
					var idx = this.RepeatIndex(beforeIndex-1);
					this.carouselBanner.UnloadOldResource(masters, list[idx].master);
				}
				else if (direction == Carousel.Direction.Reverse)
				{
					var idx = this.RepeatIndex(beforeIndex+1);
					this.carouselBanner.UnloadOldResource(masters, list[idx].master);
				}
			}

			this.SelectGacha(afterIndex);

			this.isBlock = false;
		}

		public void OnMoveCarousel(bool end)
		{
			// A finished drag also clears the block, so taps are accepted again even when
			// OnMovedCarouselNode has not run.
			if (end)
			{
				if (this.isBlock)
				{
					this.isBlock = false;
				}
			}
			
			// The layout fades in over 0.1 s when movement ends and fades out over 0.18 s while it
			// moves.
			var alpha = end ? 1f : 0f;
			var time  = end ? 0.1f : 0.18f;
			// DOKill stops any fade still running before the new one starts. Nothing happens when
			// alpha already matches the target.
			if (!Mathf.Approximately(this.layout.alpha, alpha))
			{
				this.layout.DOKill();
				this.layout.DOFade(alpha, time);
			}
		}
	}
}
