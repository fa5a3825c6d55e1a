/*
 * Keeps one serialized banner prefab, lists it as the only prefab for the base class, and builds
 * instances from it under an optional parent, tagging each with a campaign type.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using static Assets.Scripts.Application.MasterUtil;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson
{
	public class MiniEventBannerContainer : PrefabContainerBase
	{
		[SerializeField]
		private MiniEventBannerController miniEventBannerPrefab;

		public MiniEventBannerController MiniEventBannerPrefab
		{
			get { return this.miniEventBannerPrefab; }
		}

		protected override IEnumerable<GameObject> Prefabs
		{
			get
			{
				yield return this.MiniEventBannerPrefab.gameObject;
			}
		}

		public MiniEventBannerController CreateInstance(CampaignType type, Transform parent = null)
		{
			var component = this.CreateInstance<MiniEventBannerController>(this.MiniEventBannerPrefab.gameObject, parent);
			// A null from the base creation is returned as is, with no campaign type set, so
			// callers must check for null.
			if (component == null)
			{
				return component;
			}
			
			component.CampaignType = type;
			return component;
		}
	}
}
