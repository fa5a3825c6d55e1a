/*
 * Fills a gacha detail dialog from a gacha master: title, open period, introduction, up to
 * banner_num banners, pickup card nodes, per-rarity odds and a lineup list. Card and lineup nodes
 * come from a SpawningPool whose prefabs are registered in Awake and removed in OnDestroy. Set
 * keeps the OK button disabled until StartAnimationCallBack, and it queues a back-key redirect
 * plus a cleanup disposable. EndAnimationCallBack clears that group, which returns the spawned
 * nodes to the pool and unloads the textures. Probability lists are cached per gacha id for the
 * life of the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.Pooling;
using I2.Loc;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.GachaCommon.Dialog;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Gacha.Dialog
{
public class GachaDetailDialog : GachaDialogBase
{
	private const string Prefix = "Menu.Gacha.Dialog.Detail";
	[SerializeField]
	private ScrollRect scrollRect;
	[SerializeField]
	private List<RawImage> banners;
	[SerializeField]
	private Text title;
	[SerializeField]
	private GameObject periodRoot;
	[SerializeField]
	private Text period;
	[SerializeField]
	private GachaDetailDialog.TextObject introduction;
	[SerializeField]
	private List<GachaDetailDialog.TextObject> rareGroups;
	[SerializeField]
	private Transform cardDetailParent;
	[SerializeField]
	private GachaCardDetailNode cardDetailNodePrafab;
	[SerializeField]
	private Transform lineupParent;
	[SerializeField]
	private GachaLineupNode lineupNodePrefab;
	[SerializeField]
	private UIButton okButton;
	/// <summary>
	/// This cache survives across Set calls, so opening the same gacha again reuses the computed
	/// lineup odds instead of calling GachaProbability.Calc.
	/// </summary>
	private Dictionary<long, List<GachaProbability>> cache = new Dictionary<long, List<GachaProbability>>();
	private List<GameObject> activeObjects = new List<GameObject>();
	/// <summary>
	/// Keyed by asset bundle name, so an image named twice shares one resource. Entries stay after
	/// UnloadResources and are handed out again by later calls.
	/// </summary>
	private Dictionary<string, MenuResourceManager.TextureResource> resources = new Dictionary<string, MenuResourceManager.TextureResource>();
	/// <summary>
	/// One loader per banner slot, created on first use and reused by later Set calls.
	/// </summary>
	private Dictionary<int, TextureLoader> loaders = new Dictionary<int, TextureLoader>();
	private CompositeDisposable compositeDisposable = new CompositeDisposable();
	/// <summary>
	/// The pool key is the dialog prefix plus the prefab's GameObject name, for example
	/// "Menu.Gacha.Dialog.Detail.&lt;name&gt;". Awake, Set and OnDestroy must build it the same
	/// way.
	/// </summary>
	private static string PrefabKey(Component node)
	{
		return string.Format("{0}.{1}", "Menu.Gacha.Dialog.Detail", node.gameObject.name);
	}
	private void Awake()
	{
		this.okButton.OnClickAsObservable().Subscribe(delegate(Unit _)
		{
			// Disabled at once, so a second tap does not request the end of the dialog again.
			this.okButton.enabled = false;
			this.ReqEndDialog();
		}).AddTo(this);
		SpawningPool.AddPrefab(GachaDetailDialog.PrefabKey(this.cardDetailNodePrafab), this.cardDetailNodePrafab.gameObject);
		SpawningPool.AddPrefab(GachaDetailDialog.PrefabKey(this.lineupNodePrefab), this.lineupNodePrefab.gameObject);
	}
	private void OnDestroy()
	{
		this.UnloadResources();
		SpawningPool.RemovePrefab(GachaDetailDialog.PrefabKey(this.cardDetailNodePrafab));
		SpawningPool.RemovePrefab(GachaDetailDialog.PrefabKey(this.lineupNodePrefab));
	}
	public void Set(Model.Gacha gacha)
	{
		this.scrollRect.verticalNormalizedPosition = 1f;
		// The button stays disabled until StartAnimationCallBack enables it after the open
		// animation.
		this.okButton.enabled = false;
		Quanonia.Gacha master = gacha.master;
		this.title.text = master.name;
		// The period row shows only when disable_period is 0. The open and close dates are
		// formatted with two different localized format strings.
		this.periodRoot.SetActive(master.disable_period == 0L);
		this.period.text = string.Format("{0} ~ {1}", DateTime.Parse(master.open_date).ToString(ScriptLocalization.Get("LabelDateYMDHM")), DateTime.Parse(master.close_date).ToString(ScriptLocalization.Get("LabelDateMDHM")));
		this.introduction.obj.SetActive(!string.IsNullOrEmpty(master.introduce));
		this.introduction.text.text = master.introduce;
		for (int i = 0; i < this.banners.Count; i++)
		{
			// Slots at index banner_num and beyond are hidden. For example, banner_num 2 with 3
			// slots shows slots 0 and 1.
			if (i < master.banner_num)
			{
				this.banners[i].gameObject.SetActive(true);
				string fileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner44_600x240, ResourceBanner.Type.Gacha, master.id, (long)i);
				MenuResourceManager.TextureResource textureResource = this.GetTextureResource(fileName, ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner44_600x240, fileName));
				this.LoadBannerTexture(i, textureResource);
			}
			else
			{
				this.banners[i].gameObject.SetActive(false);
			}
		}
		// Each pickup card gets one spawned detail node. Its small image resource uses the file
		// name as its own asset bundle key.
		List<Quanonia.Card> list = (from pickup in MasterUtil.GetGachaPickups(master.id)
		select MasterUtil.GetCardMaster(pickup.card_id)).ToList<Quanonia.Card>();
		string key = GachaDetailDialog.PrefabKey(this.cardDetailNodePrafab);
		foreach (Quanonia.Card card in list)
		{
			string cardFileName = MasterUtil.GetCardFileName(CardSize.S, card, CardResourceIndex.Defalut);
			MenuResourceManager.TextureResource textureResource = this.GetTextureResource(cardFileName, cardFileName);
			this.Spawn<GachaCardDetailNode>(key, this.cardDetailParent).UpdateNode(card, textureResource);
		}
		List<GachaProbability> probability;
		if (!this.cache.TryGetValue(gacha.master.id, out probability))
		{
			probability = GachaProbability.Calc(master, MasterUtil.GetGachaLineups(master.lineup_id));
			this.cache.Add(master.id, probability);
		}
		Dictionary<int, float> dictionary = GachaProbability.CalcRarity(probability);
		for (int j = 0; j < this.rareGroups.Count; j++)
		{
			// Slot j shows rarity j+1. When CalcRarity has no entry for that rarity, the slot is
			// hidden and value stays 0, which formats as 0.0%. A value of 0.125 shows as 12.5%.
			int rarity = j + 1;
			float value;
			this.rareGroups[j].obj.SetActive(dictionary.TryGetValue(rarity, out value));
			this.rareGroups[j].text.text = value.ToString("0.0%");
		}
		string lineupKey = GachaDetailDialog.PrefabKey(this.lineupNodePrefab);
		foreach (GachaProbability lineupProbability in probability)
		{
			this.Spawn<GachaLineupNode>(lineupKey, this.lineupParent).UpdateNode(lineupProbability);
		}
		// Both entries stay in compositeDisposable until EndAnimationCallBack clears it, so
		// spawned nodes and textures remain for as long as the dialog is open.
		BackKeyEvent.AsInterface().RedirectTo(this.okButton).AddTo(this.compositeDisposable);
		Disposable.Create(delegate
		{
			this.Cleanup();
			this.UnloadResources();
		}).AddTo(this.compositeDisposable);
	}
	public override void StartAnimationCallBack()
	{
		base.StartAnimationCallBack();
		this.okButton.enabled = true;
	}
	public override void EndAnimationCallBack()
	{
		// Clearing disposes the back-key redirect and runs the Cleanup and UnloadResources queued
		// in Set, before the base class finishes closing.
		this.compositeDisposable.Clear();
		base.EndAnimationCallBack();
	}
	private void Cleanup()
	{
		using (List<GameObject>.Enumerator enumerator = this.activeObjects.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				// Detached from the dialog's containers before going back to the pool.
				current.transform.SetParent(null);
				SpawningPool.ReturnToCache(current);
			}
		}
		this.activeObjects.Clear();
	}
	private T Spawn<T>(string key, Transform parent)
	{
		GameObject gameObject = SpawningPool.CreateFromCache(key);
		// worldPositionStays is false and the local transform is then reset, so a pooled node
		// reused from another parent lays out like a fresh instance.
		gameObject.transform.SetParent(parent, false);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		// Tracked so that Cleanup can return the node to the pool.
		this.activeObjects.Add(gameObject);
		return gameObject.GetComponent<T>();
	}
	private void LoadBannerTexture(int index, MenuResourceManager.TextureResource res)
	{
		TextureLoader textureLoader;
		if (!this.loaders.TryGetValue(index, out textureLoader))
		{
			textureLoader = new TextureLoader();
			this.loaders.Add(index, textureLoader);
		}
		textureLoader.Load(this.banners[index], res, this);
	}
	private MenuResourceManager.TextureResource GetTextureResource(string filename, string assetbundle)
	{
		MenuResourceManager.TextureResource textureResource;
		if (!this.resources.TryGetValue(assetbundle, out textureResource))
		{
			textureResource = new MenuResourceManager.TextureResource();
			textureResource.FileName = filename;
			textureResource.AssetBundleName = assetbundle;
			this.resources.Add(assetbundle, textureResource);
		}
		return textureResource;
	}
	private void UnloadResources()
	{
		using (Dictionary<string, MenuResourceManager.TextureResource>.Enumerator enumerator = this.resources.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, MenuResourceManager.TextureResource> current = enumerator.Current;
				if (current.Value != null)
				{
					SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(current.Value);
				}
			}
		}
		// Banners are blanked too, so no image from the unloaded resources stays on screen.
		using (List<RawImage>.Enumerator enumerator = this.banners.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RawImage banner = enumerator.Current;
				banner.enabled = false;
				banner.texture = null;
			}
		}
	}
	[Serializable]
	private class TextObject
	{
		public GameObject obj;
		public Text text;
	}
}
}
