/*
 * Supplies the item icon nodes shown on the boost buttons. Prefabs exposes the single icon prefab
 * to the base container. CreateInstance instantiates that prefab under a parent, shows only the
 * icon, centers it, and starts loading the icon texture by resource name.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EventBoostItemPrefabContainer : PrefabContainerBase
    {
        #region Field

        [SerializeField]
        private GameObject itemIconNodePrefab;

        #endregion Field

        #region Property

        public GameObject ItemIconNodePrefab
        {
            get
            {
                return this.itemIconNodePrefab;
            }
        }

        protected override IEnumerable<GameObject> Prefabs
        {
            get
            {
                // The base container sees only this one prefab.
                yield return this.ItemIconNodePrefab;
            }
        }

        #endregion Property

        #region Method

        public ItemIconNodeController CreateInstance(string resourceName, Transform parent = null)
        {
            ItemIconNodeController result = this.CreateInstance<ItemIconNodeController>
                                            (
                                                this.ItemIconNodePrefab,
                                                parent
                                            );
            // Only the icon is shown; the quantity and the extra label are hidden.
            result.EnableItemIcon(true);
            result.EnableItemNum(false);
            result.EnableLabelExtra(false);

            // 各アイテムをピッタリ重なるように調整
            RectTransform rectTransform = result.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                Vector2 centerAnchor = new Vector2(0.5f, 0.5f);
                // Center anchors and a zero position make each icon sit exactly on its parent's
                // center.
                rectTransform.anchorMax = rectTransform.anchorMin = centerAnchor;
                rectTransform.anchoredPosition = Vector2.zero;
            }
            ImageLoadUtil.Load(result.GeteItemIconRawImage(), resourceName, resourceName);

            return result;
        }

        #endregion Method
    }
}
