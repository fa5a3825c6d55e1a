/*
 * Fills one lineup row with as many rarity marks as the card's rarity, the card's name, and its
 * rate as a percentage, e.g. 0.0125 becomes 1.2500%.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Gacha.Model;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaLineupNode : MonoBehaviour
	{
		[SerializeField] private List<GameObject> rarities;
		[SerializeField] private Text cardName;
		[SerializeField] private Text percent;

		public void UpdateNode(GachaProbability p)
		{
			for (int i = 0; i < this.rarities.Count; i++)
			{
				this.rarities[i].SetActive(i + 1 <= p.card.rarity);
			}

			this.cardName.text = p.card.name;
			this.percent.text = p.rate.ToString("0.0000%");
		}
	}
}
