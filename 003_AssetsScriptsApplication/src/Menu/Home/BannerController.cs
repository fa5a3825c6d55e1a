using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Gacha;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home
{
	/// <summary>
	/// The home banners of the master that are on now, highest priority first, one a slot; a
	/// filter, when set, keeps only the banners it accepts.
	/// </summary>
	public class BannerController : ControllerBase
	{
		[SerializeField]
		private List<RawImage> slots = new List<RawImage>();

		private readonly List<TextureLoader> loaders = new List<TextureLoader>();

		public Func<Quanonia.Banner, bool> predicateBanner;

		/// <summary>
		/// The banners shown, in slot order.
		/// </summary>
		public List<Quanonia.Banner> Banners { get; private set; }

		protected override void OnInitailize()
		{
			base.OnInitailize();
			Banners = MasterUtil.GeBannerList(MasterUtil.BannerType.Home)
				.Where(x => predicateBanner == null || predicateBanner(x))
				.Take(slots.Count)
				.ToList();
			for (var i = 0; i < slots.Count; i++)
			{
				slots[i].gameObject.SetActive(i < Banners.Count);
				if (i >= Banners.Count)
				{
					continue;
				}
				if (loaders.Count <= i)
				{
					loaders.Add(new TextureLoader());
				}
				var resource = new MenuResourceManager.TextureResource();
				resource.FileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner40_652x208, (ResourceBanner.Type)Banners[i].resource_type, Banners[i].resource_id, 0L);
				resource.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner40_652x208, resource.FileName);
				loaders[i].Load(slots[i], resource, this);
			}
		}
	}
}
