/*
 * Shows a numeric rank and marks the top ranks: rank 1 activates both rank1 and rank2, and rank 2
 * activates only rank2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common{
public class RankingTopRank : MonoBehaviour
{
	[SerializeField]
	private Text rankText;

	[SerializeField]
	private GameObject rank1;

	[SerializeField]
	private GameObject rank2;

	public void SetRank(long rank)
	{
		rankText.text = rank.ToString();
		rank1.SetActive(rank <= 1);
		rank2.SetActive(rank <= 2);
	}
}
}
