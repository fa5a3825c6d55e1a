/*
 * Fills a fixed set of list nodes with thumbnails of the drawn cards. Initailize must run first,
 * because it creates the shared texture maker that every thumbnail uses. UpdateList gives one node
 * to each card and hides the rest. Each thumbnail is kept in thumbnails so UnloadResources can
 * release it; Cleanup, which also runs on destroy, releases the maker as well.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	/// <summary>
	/// ガチャ結果カードリスト.
	/// </summary>
	public class GachaResultCardList : MonoBehaviour
	{
		[SerializeField] private List<GachaResultCardListNode> nodes;

		private TextureMakerController maker;
		private List<CardThumbnailBaseController> thumbnails = new List<CardThumbnailBaseController>();

		public List<GachaResultCardListNode> Nodes
		{
			get
			{
				return this.nodes;
			}
		}

		private void OnDestroy()
		{
			this.Cleanup();
		}

		/// <summary>
		/// 初期化.
		/// </summary>
		public void Initailize()
		{
			MenuResourceManager.InitializeThumbnail();
			this.maker = MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon",
				11);
			this.maker.Initialize();
		}

		/// <summary>
		/// リストを更新する.
		/// </summary>
		public void UpdateList(List<Dorvatro.Card> ucards, List<long> cardIds)
		{
			// Nodes whose index is below the card count get a card; with 10 cards and 11 nodes,
			// nodes 0–9 are shown and node 10 is hidden. Cards beyond the number of nodes are not
			// shown.
			var overflow = ucards.Count;

			for (var i = 0; i < this.nodes.Count; i++)
			{
				if (overflow > i)
				{
					this.nodes[i].gameObject.SetActive(true);
					this.Load(this.nodes[i], ucards[i], cardIds);
				}
				else
				{
					this.nodes[i].gameObject.SetActive(false);
					continue;
				}
			}
		}

		private void Load(GachaResultCardListNode node, Dorvatro.Card ucard, List<long> cardIds)
		{
			// A new thumbnail is created on each call, so calling UpdateList again without
			// UnloadResources adds to the thumbnails list.
			var thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);
			thumbnail.IconType = ThumbnailIconController.ThumbnailType.Other;
			thumbnail.SetTextureMaker(this.maker);
			thumbnail.gameObject.SetActive(true);
			thumbnail.SetCardData(ucard);

			this.thumbnails.Add(thumbnail);

			// A card counts as new when its card_id is not among the given ids.
			node.UpdateNode(ucard, !cardIds.Contains(ucard.card_id), thumbnail);
		}

		public void UnloadResources()
		{
			this.thumbnails.ForEach(thumb =>
			{
				thumb.Release();
			});

			this.thumbnails.Clear();
		}

		/// <summary>
		/// 事後処理.
		/// </summary>
		public void Cleanup()
		{
			this.UnloadResources();

			// The maker is null if Initailize never ran.
			if (this.maker != null)
			{
				this.maker.Release();
			}
		}
	}
}
