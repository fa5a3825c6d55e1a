/*
 * Wraps a server gacha draw for the result scene. The constructor turns each drawn goods entry
 * into a user card and records the highest rarity seen, and PlayBGM picks the result music from
 * that rarity.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Gacha.Model;
using static Assets.Scripts.Application.Scene.Base;
using Brarevel.BGM;
using Proto;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Gacha.Args
{
	public class GachaResult
	{
		public readonly GachaElement element;
		public readonly List<long> cardIds;
		public readonly Proto.GachaResult result;
		public readonly State seqState;
		private List<Card> ucards;
		private int maxrarity;

		public GachaResult(GachaElement element, List<long> cardIds, Proto.GachaResult result, State seqState = State.Jump)
		{
			this.element = element;
			this.cardIds = cardIds;
			this.result = result;
			this.seqState = seqState;
			// ToList runs the selector right here, so maxrarity is final once the constructor
			// returns. Goods that do not resolve to a BonusCard are logged and dropped, not kept
			// as null entries.
			this.ucards = this.result.cards.Select(delegate(Goods goods)
			{
				BonusCard card = Factory.Create(goods).As<BonusCard>();
				if (card != null)
				{
					this.maxrarity = Mathf.Max(this.maxrarity, (int)card.GetMaster().rarity);
					return card.ToUserCard();
				}
				Debug.LogErrorFormat("bonus card is null. id:{0}, type:{1},", new object[]
				{
					goods.target_id,
					goods.catetory
				});
				return null;
			}).Where(delegate(Card card)
			{
				return card != null;
			}).ToList<Card>();
		}

		public List<Card> GetCards()
		{
			return this.ucards;
		}

		public int GetMaxRarity()
		{
			return this.maxrarity;
		}

		public void PlayBGM()
		{
			// maxrarity starts at 0, so a draw with no valid cards also takes this branch. For
			// example, rarities 2, 3 and 4 give 4, which plays BGM3001.
			if (this.GetMaxRarity() <= 3)
			{
				Singleton<Sound>.Instance.PlayBGM(BGM.BGM3002);
			}
			else
			{
				Singleton<Sound>.Instance.PlayBGM(BGM.BGM3001);
			}
		}

		public string GetResultSceneName()
		{
			return "gacharesult";
		}
	}
}
