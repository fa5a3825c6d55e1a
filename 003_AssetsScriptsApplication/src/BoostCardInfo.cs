/*
 * Picks the boost value shown for a card: the boost's own value when it targets this card's id,
 * otherwise the boost's column for the card's rarity 1 to 5.
 */
using UnityEngine;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// 作成レア度ごとブーストカード情報
	/// </summary>
	public class BoostCardInfo
	{
	    public readonly Quanonia.Card card;
		public readonly long value;
		public int priority;

	    /// <summary>カードとブースト情報から表示用情報を作成する</summary>
		public BoostCardInfo(Quanonia.Card card, Quanonia.Boost boost)
		{
			this.card = card;
			if( card.id == boost.card_id ) {
				// カード単位でブースト
				value = boost.value;
			} else {
				// レアリティ枠毎でブースト
				switch(card.rarity) {
				case 1:
					value = boost.r1;
					break;
				case 2:
					value = boost.r2;
					break;
				case 3:
					value = boost.r3;
					break;
				case 4:
					value = boost.r4;
					break;
				case 5:
					value = boost.r5;
					break;
				// Any other rarity leaves value at its default of 0.
				default:
					break;
				}
			}
			priority = 0;
		}
	}
}
