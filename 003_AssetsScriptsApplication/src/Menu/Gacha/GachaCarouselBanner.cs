/*
 * Loads carousel banner textures per gacha id and hands them to GachaBannerNode instances. One
 * resource is kept per id, so repeated updates reuse it. Unload and Dispose release every cached
 * resource, and UnloadOldResource releases one gacha's banner once that gacha is absent from the
 * current set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaCarouselBanner : MonoBehaviour, IDisposable
	{
		private Dictionary<long, MenuResourceManager.TextureResource> resources = new Dictionary<long, MenuResourceManager.TextureResource>();

		public void Dispose()
		{
			this.Unload();
		}

		public void Unload()
		{
			foreach (var pair in this.resources)
			{
				if (pair.Value != null)
				{
					DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(pair.Value);
				}
			}
		}

		public void UpdateNode(GachaBannerNode node, Quanonia.Gacha gacha)
		{
			this.Load(node, gacha);
		}

		private void Load(GachaBannerNode banner, Quanonia.Gacha gacha)
		{
			// A null gacha hides the node and loads nothing.
			if (gacha == null)
			{
				banner.gameObject.SetActive(false);
				return;
			}

			MenuResourceManager.TextureResource res;
			if (!this.resources.TryGetValue(gacha.id, out res))
			{
				res = new MenuResourceManager.TextureResource();
				// Carousel banners always use the 520x640 prefix with banner index 2.
				res.FileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner43_520x640, ResourceBanner.Type.Gacha, gacha.id, 2);
				res.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner43_520x640, res.FileName);

				this.resources.Add(gacha.id, res);
			}

			banner.UpdateNode(gacha, res);
		}

		public void UnloadOldResource(Quanonia.Gacha[] currents, Quanonia.Gacha unload)
		{
			// The resource is released only when no current gacha shares the id. The dictionary
			// entry remains, so a later Load reuses the same resource object.
			if (!currents.Any(m => m != null && m.id == unload.id))
			{
				MenuResourceManager.TextureResource res;
				if (this.resources.TryGetValue(unload.id, out res))
				{
					DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(res);
				}
			}
		}
	}
}
