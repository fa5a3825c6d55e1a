/*
 * Wraps one chibi character's Animation and rank display for the gacha result screen, plus static
 * helpers that map card rarity to a rank and play that rank's sound. Any clip other than idling
 * falls back to idling once it stops.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	public class GachaResultChibiChara : MonoBehaviour
	{
		public enum Rank
		{
			Black,
			Silver,
			Gold
		}

		public const string Idling = "Chr@Idling";

		public const string ChangeSliver = "Chr@ChangeSilver";

		public const string ChangeGold = "Chr@ChangeGold";

		public const string ChangeJumoIn = "Chr@JumoIn";

		public const string RunAway = "Chr@RunAway";

		[SerializeField]
		private Animation charaAnim;

		[SerializeField]
		private RawImage rawImage;

		[SerializeField]
		private GameObject chibiCharaRoot;

		[SerializeField]
		private List<GameObject> rankObjs;

		public static Rank GetRank(long rarity)
		{
			// Rarity 4 or more is Gold, 3 is Silver, anything lower (e.g. 2) is Black.
			if (rarity >= 4)
			{
				return Rank.Gold;
			}
			if (rarity >= 3)
			{
				return Rank.Silver;
			}
			return Rank.Black;
		}

		public static void PlaySE(long rarity)
		{
			PlaySE(GetRank(rarity));
		}

		public static void PlaySE(Rank rank)
		{
			// Black has no case, so it plays no sound.
			switch (rank)
			{
			case Rank.Silver:
				Singleton<Sound>.Instance.PlaySE(192);
				break;
			case Rank.Gold:
				Singleton<Sound>.Instance.PlaySE(193);
				break;
			}
		}

		public void Play(string name)
		{
			this.charaAnim.Stop();
			this.charaAnim.Play(name);
			// Watches each frame until the clip stops playing, then returns to idling once; the
			// watch ends with this component.
			if (name != "Chr@Idling")
			{
				(from x in this.charaAnim.ObserveEveryValueChanged((Animation x) => x.IsPlaying(name))
				where !x
				select x).First().Subscribe(delegate
				{
					this.charaAnim.Play("Chr@Idling");
					return;
				}).AddTo(this);
			}
		}

		public void Setup(Quanonia.Card card, Texture2D tex)
		{
			// rankObjs is indexed in Rank order (Black, Silver, Gold), and only the matching entry
			// stays active.
			int i = (int)GetRank(card.rarity);
			for (int j = 0; j < this.rankObjs.Count; j++)
			{
				this.rankObjs[j].SetActive(j == i);
			}
			this.rawImage.enabled = true;
			this.rawImage.texture = tex;
		}

		public void ShowChibiChara()
		{
			this.chibiCharaRoot.SetActive(true);
		}

		public void Hide()
		{
			this.chibiCharaRoot.SetActive(false);
			this.rawImage.gameObject.SetActive(false);
			this.rawImage.enabled = false;
			this.rawImage.texture = null;
		}
	}
}
