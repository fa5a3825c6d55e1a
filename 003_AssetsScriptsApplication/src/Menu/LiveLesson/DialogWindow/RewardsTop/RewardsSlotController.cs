/*
 * Fills a live-lesson rewards panel with one icon slot per reward of a stage or encore, sorting
 * drop rewards and clear rewards into two containers. Set clears the previous slots, then calls
 * Add for five reward ids in a fixed order. Each id can expand into several rewards, and each
 * reward gets an offset instance under the chosen container, a scaled icon node inside it, and a
 * localized label naming the reward kind. Icon contents that are still loading show a loading icon
 * until the load finishes. Every load subscription and disposable content is held in one
 * CompositeDisposable, which Cleanup clears and OnDestroy disposes.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    using I2.Loc;

    using Assets.Scripts.Application.AsyncLoading;
    using Assets.Scripts.Application.Menu.LiveLesson.Base;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.Menu.Icon.Contents;

    using Quanonia;

    public class RewardsSlotController : PrefabContainerBase
    {
        #region private
        [SerializeField]
        private RectTransform dropRewardsContainer;

        [SerializeField]
        private RectTransform clearRewardsContainer;

        [SerializeField]
        private ItemIconNodeController itemIconNodePrefab;

        [SerializeField]
        private GameObject iconOffsetPrefab;

        /// <summary>
        /// Uniform scale applied to each offset instance, so 0.5 draws every icon at half size; the
        /// Range attribute limits it only in the inspector.
        /// </summary>
        [SerializeField, Range(0f, 1f)]
        private float scale = 1f;

        /// <summary>
        /// Holds disposable icon contents and load subscriptions for the current slots; it is
        /// cleared on every Set and disposed on destroy.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        #endregion

        #region public
        public RectTransform DropRewardsContainer { get { return this.dropRewardsContainer; } }
        public RectTransform ClearRewardsContainer { get { return this.clearRewardsContainer; } }
        public ItemIconNodeController ItemIconNodePrefab { get { return this.itemIconNodePrefab; } }
        public GameObject IconOffsetPrefab { get { return this.iconOffsetPrefab; } }
        public float Scale { get { return this.scale; } }

        /// <summary>
        /// Supplies the node prefab and the offset prefab that Add instantiates through
        /// CreateInstance.
        /// </summary>
        override protected IEnumerable<GameObject> Prefabs
        {
            get
            {
                yield return this.ItemIconNodePrefab.gameObject;

                yield return this.IconOffsetPrefab;
            }
        }

        /// <summary>
        /// Rebuilds every slot for a stage. The first two drop ids count as normal drops and the
        /// third as rare, then the first-clear and rank S ids fill the clear container. A null
        /// stage does nothing and leaves the old slots in place.
        /// </summary>
        public void Set(Stage stage, int cacheLevel = 0)
        {
            if (stage == null) return;

            this.Cleanup();

            this.Add(stage.drop_reward1_id, StageRewardType.DropNormal, cacheLevel);
            this.Add(stage.drop_reward2_id, StageRewardType.DropNormal, cacheLevel);
            this.Add(stage.drop_reward3_id, StageRewardType.DropRare, cacheLevel);

            this.Add(stage.firstclear_reward_id, StageRewardType.ClearFirst, cacheLevel);
            this.Add(stage.rank_s_reward_id, StageRewardType.ClearRankS, cacheLevel);

            // Forces the drop container's layout to be recalculated now, so its size reflects the
            // new slots in this frame.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.DropRewardsContainer);
        }

        /// <summary>
        /// Same order and grouping as the stage overload, read from the encore's reward ids.
        /// </summary>
        public void Set(Encore encore, int cacheLevel = 0)
        {
            if (encore == null) return;

            this.Cleanup();

            this.Add(encore.drop_reward1_id, StageRewardType.DropNormal, cacheLevel);
            this.Add(encore.drop_reward2_id, StageRewardType.DropNormal, cacheLevel);
            this.Add(encore.drop_reward3_id, StageRewardType.DropRare, cacheLevel);

            this.Add(encore.firstclear_reward_id, StageRewardType.ClearFirst, cacheLevel);
            this.Add(encore.rank_s_reward_id, StageRewardType.ClearRankS, cacheLevel);

            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.DropRewardsContainer);
        }

        override public void Cleanup()
        {
            // Disposing the subscriptions first stops pending load callbacks before the base
            // cleanup runs.
            this.compositeDisposable.Clear();

            base.Cleanup();
        }
        #endregion



        #region unity
        protected override void OnDestroy()
        {
            this.compositeDisposable.Dispose();

            base.OnDestroy();
        }
        #endregion



        #region private
        private enum StageRewardType
        {
            DropNormal,
            DropRare,
            ClearFirst,
            ClearRankS,
        }

        /// <summary>
        /// Localization term for each reward kind, used as the slot's extra label; all four kinds
        /// are present, so the lookup in Add finds every defined value.
        /// </summary>
        private static readonly Dictionary<StageRewardType, string> StageRewardTypeTerms = new Dictionary<StageRewardType, string>
        {
            {StageRewardType.DropNormal, "LiveLesson/LabelRewardDropNormal"},
            {StageRewardType.DropRare, "LiveLesson/LabelRewardDropRare"},
            {StageRewardType.ClearFirst, "LiveLesson/LabelRewardClearFirst"},
            {StageRewardType.ClearRankS, "LiveLesson/LabelRewardClearRankS"},
        };

        /// <summary>
        /// Resolves one reward id into its rewards and adds a slot for each, so one id can yield
        /// zero, one or several slots; rewards whose type is 0 are skipped.
        /// </summary>
        private void Add(long rewardId, StageRewardType type, int cacheLevel)
        {
            var rewardList = MasterUtil.GetRewardsFromId(rewardId)
                .Where(reward => reward.type != 0);

            foreach (var reward in rewardList)
            {
                Add(reward, type, cacheLevel);
            }
        }

        /// <summary>
        /// Builds one slot and returns false when the reward, its contents or either instance is
        /// missing. Contents are registered for disposal before the instances are made, so Cleanup
        /// still releases them if a later step fails.
        /// </summary>
        private bool Add(Reward reward, StageRewardType type, int cacheLevel)
        {
            if (reward == null) return false;

            var iconConetnets = RewardIconController.CreateContents(reward, true, LiveLessonSceneManager.TextureMaker);
            if (iconConetnets == null) return false;

            if (iconConetnets is IDisposable)
            {
                this.compositeDisposable.Add(iconConetnets as IDisposable);
            }


            // Both drop kinds go to the drop container; first-clear and rank S go to the clear
            // container.
            var container = type == StageRewardType.DropNormal || type == StageRewardType.DropRare ? this.DropRewardsContainer : this.ClearRewardsContainer;

            var offset = this.CreateInstance<RectTransform>(this.IconOffsetPrefab, container);
            if (offset == null) return false;

            offset.localScale = Vector3.one * this.Scale;


            var node = this.CreateInstance<ItemIconNodeController>(this.ItemIconNodePrefab.gameObject, offset);
            if (node == null) return false;

            // The icon and the kind label are shown while the item count is hidden.
            node.EnableItemIcon(true);
            node.EnableItemNum(false);
            node.EnableLabelExtra(true);
            node.SetLabelExtra(ScriptLocalization.Get(StageRewardTypeTerms[type]));


            SetContents(node, iconConetnets, this.compositeDisposable, cacheLevel);

            return true;
        }



        /// <summary>
        /// Applies icon contents to a node, deferring them while they are still loading. In that
        /// case the icon is blanked, a loading icon is placed on it, and the node is filled when
        /// the load for the given cacheLevel emits. The subscription goes into disposableContainer,
        /// so clearing that container cancels a pending load. Contents that are not loading are
        /// applied at once.
        /// </summary>
        static public void SetContents(ItemIconNodeController controller, IContents contents, ICollection<IDisposable> disposableContainer, int cacheLevel = 0)
        {
            if (controller == null || contents == null) return;

            if (contents is ILoadingContents)
            {
                var loadingContents = contents as ILoadingContents;

                if (loadingContents.IsLoading)
                {
                    controller.SetTextureItemIcon(null);
                    controller.EnableItemIconRawImage(false);

                    var loadingIcon = LoadingIcon.CreateLoadingIcon(controller.GetTransformItemIcon(), Vector3.zero);

                    loadingContents.OnLoadContentsObservable(cacheLevel)
                        .Subscribe(
                            obj =>
                            {
                                // Reads contents.Contents again once the load emits, rather than
                                // using the emitted value.
                                SetContents(controller, contents.Contents);
                            },
                            e =>
                            {
                                Debug.LogWarning(e.ToString());
                                // On failure the node is disabled through the null path and the
                                // loading icon is removed; completion removes it too.
                                SetContents(controller, null);
                                GameObject.Destroy(loadingIcon);
                            },
                            () =>
                            {
                                GameObject.Destroy(loadingIcon);
                            })
                        .AddTo(disposableContainer);

                    return;
                }
            }

            SetContents(controller, contents.Contents);
        }

        /// <summary>
        /// Puts a loaded object into the node. Null hides the raw image and disables the whole
        /// node. A Texture2D, or a Sprite's texture, goes to the raw image, and a Component is
        /// moved under the icon transform. The type checks are independent, and any other non-null
        /// object still enables the node with nothing shown.
        /// </summary>
        static private void SetContents(ItemIconNodeController controller, UnityEngine.Object contents)
        {
            if (controller == null) return;

            if (contents == null)
            {
                controller.SetTextureItemIcon(null);
                controller.EnableItemIconRawImage(false);

                controller.Enable(false);
                return;
            }

            if (contents is Texture2D)
            {
                var texture2D = contents as Texture2D;

                controller.SetTextureItemIcon(texture2D);
                controller.EnableItemIconRawImage(true);
            }

            if (contents is Sprite)
            {
                var sprite = contents as Sprite;

                controller.SetTextureItemIcon(sprite.texture);
                controller.EnableItemIconRawImage(true);
            }

            if (contents is Component)
            {
                var component = contents as Component;

                // Passing false keeps the local values, which are then reset so the component sits
                // centered at unit scale on the icon; a RectTransform also gets its anchored
                // position zeroed.
                component.transform.SetParent(controller.GetTransformItemIcon(), false);

                component.transform.localPosition = Vector3.zero;
                component.transform.localRotation = Quaternion.identity;
                component.transform.localScale = Vector3.one;

                var rectTransform = component.GetComponent<RectTransform>();
                if (rectTransform != null)
                {
                    rectTransform.anchoredPosition = Vector2.zero;
                }
            }

            controller.Enable(true);
        }
        #endregion
    }
}
