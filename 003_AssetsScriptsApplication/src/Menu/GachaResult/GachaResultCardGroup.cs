/*
 * Presents one drawn card with its rarity stars and effects in the result animation. Spawn creates
 * it inactive, Prepare activates it, Setup fills in the image and rarity visuals, and Hide clears
 * the image. Skip forces the running child animations to their end state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Effect;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	/// <summary>
	/// ガチャ結果カードの表示群.
	/// </summary>
	public class GachaResultCardGroup : MonoBehaviour
	{
		[SerializeField] private RawImage rawImage;
		[SerializeField] private List<GameObject> stars;
		[SerializeField] private List<GameObject> starEffects;
		[SerializeField] private GameObject rare4Fx;
		[SerializeField] private GameObject rare5Fx;

		/// <summary>
		/// インスタンスを作ります.
		/// </summary>
		public static GachaResultCardGroup Spawn(GachaResultCardGroup prefab)
		{
			var instance = Instantiate(prefab);
			instance.gameObject.SetActive(false);

			return instance;
		}

		/// <summary>
		/// 表示の準備.
		/// </summary>
		public void Prepare()
		{
			this.gameObject.SetActive(true);
		}

		/// <summary>
		/// セットアップ.
		/// </summary>
		public void Setup(Quanonia.Card card, Texture2D tex)
		{
			this.rawImage.enabled = true;
			this.rawImage.texture = tex;

			// Each effect shows only for a rarity of exactly 4 or exactly 5.
			this.rare4Fx.SetActive(card.rarity == 4);
			this.rare5Fx.SetActive(card.rarity == 5);

			// Star i shows when i + 1 is at most the rarity; with five stars and rarity 3, stars 0
			// to 2 show. starEffects is indexed by the stars count, so it needs at least as many
			// entries.
			for (var i = 0; i < this.stars.Count; i++)
			{
				this.stars[i].SetActive(i + 1 <= card.rarity);
				this.starEffects[i].SetActive(i + 1 <= card.rarity);
			}
		}

		/// <summary>
		/// 非表示.
		/// </summary>
		public void Hide()
		{
			this.rawImage.texture = null;
			this.rawImage.enabled = false;
		}

		/// <summary>
		/// ショートカットするための処理.
		/// </summary>
		public void Skip()
		{
			var meshes = this.transform.GetComponentsInChildren<MeshAnime>();
			foreach (var mesh in meshes)
			{
				// Inactive objects are skipped, so only animations that are visible are jumped to
				// their end.
				if (!mesh.gameObject.activeSelf)
				{
					continue;
				}

				mesh.SendMessage("AnimeEndMode");
			}

			var materials = this.transform.GetComponentsInChildren<MaterialAnime>();
			foreach (var material in materials)
			{
				if (!material.gameObject.activeSelf)
				{
					continue;
				}

				material.AnimeEnd();
			}

			var ts = this.transform.GetComponentsInChildren<Timer>();
			foreach (var t in ts)
			{
				// Only active timers named TimerTempObj receive Results.
				if (t.gameObject.activeSelf && t.gameObject.name == "TimerTempObj")
				{
					t.SendMessage("Results");
				}
			}
		}
	}
}
