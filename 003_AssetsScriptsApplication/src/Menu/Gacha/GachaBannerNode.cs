/*
 * Shows one gacha banner image with its close date. The period row appears only after the texture
 * finishes loading, and only when disable_period is 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaBannerNode : MonoBehaviour
	{
		[SerializeField]
		private RawImage rawImage;
		[SerializeField]
		private GameObject periodRoot;
		[SerializeField]
		private Text period;

		private TextureLoader loader = new TextureLoader();

		public void UpdateNode(Quanonia.Gacha gacha, MenuResourceManager.TextureResource res)
		{
			periodRoot.SetActive(false);
			// Uses the fixed MM/dd HH:mm pattern, not a localized one.
			period.text = DateTime.Parse(gacha.close_date).ToString("MM/dd HH:mm");
			loader.Load(rawImage, res, this, () => 
			{
				periodRoot.SetActive(gacha.disable_period == 0);
			});
		}
	}
}
