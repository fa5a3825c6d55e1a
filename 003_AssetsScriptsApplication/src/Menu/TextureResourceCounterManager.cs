/*
 * Keeps one counter per thumbnail path for loaded textures. Active-unit thumbnails are served
 * first from the menu resource manager's cache and never enter the dictionary. Other paths get a
 * counter on first request, reused on later requests; releases unload through the counter and drop
 * the entry once its count reaches zero or below.
 */
namespace Assets.Scripts.Application.Menu
{
	using Assets.Scripts.Application.AsyncLoading;
	using Assets.Scripts.Application.DesignPattern;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class TextureResourceCounterManager
	{
		private Dictionary<string, MenuResourceManager.TextureResourceCounter> dicTexResCounter = new Dictionary<string, MenuResourceManager.TextureResourceCounter>();

		public TextureResourceCounterManager()
		{
		}

		public bool IsContain(string key)
		{
			return this.dicTexResCounter.ContainsKey(key);
		}

		/// <summary>
		/// Loads the thumbnail only when the file is in the active-unit thumbnail list, then
		/// returns what the resource manager holds for that name.
		/// </summary>
		public MenuResourceManager.TextureResource SetActiveUnitCard(string fileName)
		{
			List<string> activeUnitFileNameList = MenuResourceManager.GetActiveUnitFileNameList(MenuResourceManager.ActiviUnitCachFileType.Thumbnail);
			if (activeUnitFileNameList != null && activeUnitFileNameList.Contains(fileName))
			{
				MenuResourceManager.Instance.LoadActiveUnitThumbnailFile(fileName);
			}
			return MenuResourceManager.Instance.GetActiveUnitThumbnailFile(fileName);
		}

		public MenuResourceManager.TextureResource GetThumbnailTextureResource(string filePath, AsyncLoadingManager.Option option = AsyncLoadingManager.Option.None)
		{
			MenuResourceManager.TextureResource textureResource = this.SetActiveUnitCard(filePath);
			if (textureResource != null)
			{
				return textureResource;
			}
			// A path seen before reuses its counter; a new path gets a counter that starts at 0
			// and is stored before the resource is fetched.
			if (this.dicTexResCounter.ContainsKey(filePath))
			{
				return this.dicTexResCounter[filePath].GetTextureResource(1);
			}
			MenuResourceManager.TextureResourceCounter textureResourceCounter = new MenuResourceManager.TextureResourceCounter(filePath, 0, option);
			this.dicTexResCounter.Add(filePath, textureResourceCounter);
			return textureResourceCounter.GetTextureResource(1);
		}

		/// <summary>
		/// Same lookup as GetThumbnailTextureResource, for callers that only need the load started
		/// and ignore the result.
		/// </summary>
		public void RequestThumbnailTextureResource(string filePath)
		{
			MenuResourceManager.TextureResource textureResource = this.SetActiveUnitCard(filePath);
			if (textureResource != null)
			{
				return;
			}
			if (this.dicTexResCounter.ContainsKey(filePath))
			{
				this.dicTexResCounter[filePath].GetTextureResource(1);
			}
			else
			{
				MenuResourceManager.TextureResourceCounter textureResourceCounter = new MenuResourceManager.TextureResourceCounter(filePath, 0, AsyncLoadingManager.Option.None);
				this.dicTexResCounter.Add(filePath, textureResourceCounter);
				textureResourceCounter.GetTextureResource(1);
			}
		}

		public void ReleaseThumbnailTextureResource(string filePath)
		{
			if (!this.dicTexResCounter.ContainsKey(filePath))
			{
				return;
			}
			MenuResourceManager.TextureResourceCounter textureResourceCounter = this.dicTexResCounter[filePath];
			textureResourceCounter.UnloadTextureResource();
			// The entry stays while its count is above zero, so each request needs a matching
			// release before the path leaves the dictionary.
			if (textureResourceCounter.Count <= 0)
			{
				this.dicTexResCounter.Remove(filePath);
			}
		}

		/// <summary>
		/// Returns true when the path is unknown or was released, and false while it is still
		/// loading, leaving the counter in place so the caller can try again.
		/// </summary>
		public bool ReleaseThumbnailTextureResourceNonFixLoad(string filePath)
		{
			if (!this.dicTexResCounter.ContainsKey(filePath))
			{
				return true;
			}
			MenuResourceManager.TextureResourceCounter textureResourceCounter = this.dicTexResCounter[filePath];
			if (textureResourceCounter.IsLoading())
			{
				return false;
			}
			textureResourceCounter.UnloadTextureResource();
			if (textureResourceCounter.Count <= 0)
			{
				this.dicTexResCounter.Remove(filePath);
			}
			return true;
		}

		/// <summary>
		/// Unloads each counter's resource through the resource manager, then clears every entry
		/// whatever its count.
		/// </summary>
		public void ReleaseThumbnailTextureResourceAll()
		{
			foreach (KeyValuePair<string, MenuResourceManager.TextureResourceCounter> current in this.dicTexResCounter)
			{
				MenuResourceManager.Instance.UnloadTexResource(current.Value.GetTextureResource(1));
			}
			this.dicTexResCounter.Clear();
		}

		public void Dump()
		{
			Debug.Log(string.Concat(new string[]
			{
				"TexCounter ",
				this.ToString(),
				"[",
				this.dicTexResCounter.Count.ToString(),
				"]"
			}));
			foreach (KeyValuePair<string, MenuResourceManager.TextureResourceCounter> current in this.dicTexResCounter)
			{
				Debug.Log(string.Concat(new string[]
				{
					"[",
					this.ToString(),
					"][ ",
					current.Key,
					"][",
					current.Value.Count.ToString(),
					"]"
				}));
			}
		}
	}
}
