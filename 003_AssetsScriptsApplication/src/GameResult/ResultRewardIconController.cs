/*
 * Builds one reward tile on the game result screen from a Goods record. InitializeByGoods parks
 * the tile off screen, fills it according to the goods category and picks a silver or gold
 * backing. The caller then slides it in with PlayTweenAnimation and plays its pop clip and sound
 * with PlayAnimation. When the goods carry bonus entries, a bonus child is spawned hidden at zero
 * scale; PopBonus starts its pop animation and UpdateBonusCount refreshes and bounces the count
 * label. InitializeByGoods must run first, since every other member reads the goods and rarity it
 * stores.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Util;
using DG.Tweening;
using I2.Loc;
using Quanonia;
using Dorvatro;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Brarevel.SE;

namespace Assets.Scripts.Application.GameResult
{
	public class ResultRewardIconController : MonoBehaviour
	{
		/// <summary>
		/// Category codes read from goods.catetory. Codes 4 and 5 fall inside the checked range but
		/// match no case, so such goods get only the backing and bonus.
		/// </summary>
		private const long CategoryItem = 1;
		private const long CategoryCard = 2;
		private const long CategoryCurrency = 3;
		private const long CategoryHomePicture = 6;

		[SerializeField] private RectTransform cardRoot;
		[SerializeField] private ItemIconNodeController itemIcon;
		private Goods goods;
		[SerializeField] private RectTransform root;
		[SerializeField] private Animation anim;
		[SerializeField] private AnimationCurve tweenCurve;
		[SerializeField] private GameObject silverBack;
		[SerializeField] private GameObject goldBack;
		[SerializeField] private ResultItemBonusController bonusController;
		[SerializeField] private Text count;
		[SerializeField] private AnimationCurve updateCountCurve;

		private ResultItemBonusController bonusContent;
		[SerializeField] private RectTransform bonusRoot;
		[SerializeField] private float tweenDuration = 1.0f;

		private bool isRare;

		public void InitializeByGoods(Goods goods, TextureMakerController textureMaker, bool isRare = false)
		{
			if (root == null)
			{
				// Falls back to the first child when no root is assigned in the inspector.
				root = this.gameObject.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
			}

			// Adds two screen widths to the current position, so the tile sits off the right edge
			// until PlayTweenAnimation moves it to zero. Because the shift is added rather than
			// assigned, a second call pushes the tile further out.
			root.anchoredPosition += Vector2.right * Screen.width * 2;

			this.goods = goods;

			var isReward = goods.catetory;
			if (isReward >= CategoryItem && isReward <= CategoryHomePicture)
			{
				switch (isReward)
				{
					case CategoryItem:
						InitializeItem();
						break;

					case CategoryCard:
						InitializeCard(textureMaker);
						break;

					case CategoryCurrency:
						InitializeCurrency();
						break;

					case CategoryHomePicture:
						InitializeHomePicture();
						break;
				}
			}

			this.isRare = isRare;

			silverBack.SetActive(!isRare);
			goldBack.SetActive(isRare);

			InitializeBonus();
		}

		public void PlayTweenAnimation()
		{
			root.DOAnchorPos(Vector2.zero, tweenDuration).SetEase(tweenCurve);
		}

		public void PlayAnimation()
		{
			// The Animation component needs clips named ItemNodeAnimation_Rare and
			// ItemNodeAnimation_Normal.
			anim.Play("ItemNodeAnimation_" + (isRare ? "Rare" : "Normal"));
			Singleton<Sound>.Instance.PlaySE(isRare ? Brarevel.SE.SE.SE0075 : Brarevel.SE.SE.SE0068);
		}
		/// <summary>
		/// 初始化アイテム
		/// </summary>
		private void InitializeItem()
		{
			itemIcon.gameObject.SetActive(true);
			itemIcon.InitialzeByGoods(goods, CacheLevel.PuzzleResult);
		}
		/// <summary>
		/// 初始化家具 行为像是特殊版本的道具
		/// </summary>
		private void InitializeHomePicture()
		{
			itemIcon.gameObject.SetActive(true);
			itemIcon.InitializeHomePicture(goods, CacheLevel.PuzzleResult);
		}

		/// <summary>
		/// 初始化角色卡
		/// </summary>
		private void InitializeCard(TextureMakerController textureMaker)
		{
			cardRoot.gameObject.SetActive(true);

			var card = new Dorvatro.Card
			{
				active_skill_level = goods.card_param.active_skill_level,
				card_id = goods.target_id,
				level = goods.card_param.level,
				card_property_id = goods.card_param.property_id,
				interlude_voice1 = goods.card_param.interlude_voice1,
				interlude_voice2 = goods.card_param.interlude_voice2,
				interlude_voice3 = goods.card_param.interlude_voice3,
				interlude_voice4 = goods.card_param.interlude_voice4,
				interlude_voice5 = goods.card_param.interlude_voice5,
				limitbreak_rank = goods.card_param.limibreak_rank,
				resource_idx = 1
			};


			var cardIcon = CardThumbnailUtil.Create(card, CardThumbnailBaseController.ThumbnailType.CharacterMission, textureMaker, cardRoot);
			// Hides the thumbnail's Anchor image inside this tile.
			cardIcon.transform.Find("Anchor").GetComponent<Image>().enabled = false;

			// A single card shows no count; from two upward the quantity is formatted into the
			// label.
			if (goods.quantity >= 2)
			{
				count.text = ParameterTextUtil.ItemNum(goods.quantity);
			}
		}

		private void InitializeBonus()
		{
			if (goods.bonus.Count > 0)
			{
				// The clone starts at zero scale so it stays invisible until PopBonus starts its
				// pop animation. It is given this controller alongside the goods.
				bonusContent = Instantiate(bonusController);
				bonusContent.transform.SetParent(bonusRoot);
				bonusContent.transform.localScale = Vector3.zero;
				bonusContent.transform.localPosition = Vector3.zero;

				bonusContent.Initialize(goods, this);
			}
		}

		public void PopBonus()
		{
			if (bonusContent != null)
			{
				bonusContent.StartPopAnimation();
			}
		}

		public void UpdateBonusCount()
		{
			count.text = ParameterTextUtil.ItemNum(goods.quantity);
			// Reads goods.quantity again, so a changed quantity appears. The label is then set to
			// 1.3 times size and shrunk back to 1 over 0.1 seconds along updateCountCurve.
			count.transform.localScale = Vector3.one * 1.3f;
			count.transform.DOScale(Vector3.one, 0.1f).SetEase(updateCountCurve);
		}

		/// <summary>
		/// 初始化货币
		/// </summary>
		private void InitializeCurrency()
		{
			itemIcon.gameObject.SetActive(true);
			var promotion = MasterUtil.GetPromotionMasterFromId(goods.target_id);
			itemIcon.InitializeToCurrency(goods, CacheLevel.PuzzleResult);
			// The number shown is the promotion master's coin value for goods.target_id, not
			// goods.quantity.
			itemIcon.SetItemNum(promotion.coin);
		}
	}
}
