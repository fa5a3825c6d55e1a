/*
 * Pool container for chapter buttons: it registers the single chapter button prefab with the base
 * container and builds instances of it, optionally under a given parent transform.
 */
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage
{
	public class ChapterButtonContainer : PrefabContainerBase
	{
		[SerializeField]
		private ChapterButtonController chapterButtonPrefab = null;



		public ChapterButtonController ChapterButtonPrefab
		{
			get
			{
				return chapterButtonPrefab;
			}
		}



		protected override IEnumerable<GameObject> Prefabs
		{
			get
			{
				yield return ChapterButtonPrefab.gameObject;
			}
		}



		public ChapterButtonController CreateChapterButton(Transform parent = null)
		{
			var instance = CreateInstance<ChapterButtonController>(ChapterButtonPrefab.gameObject, parent);
			return instance;
		}
	}
}
