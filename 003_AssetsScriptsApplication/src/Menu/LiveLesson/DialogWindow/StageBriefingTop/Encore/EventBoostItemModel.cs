/*
 * Tracks the encore boost item for a feature and how many of it the player has chosen to use.
 * Create looks up the item from master data by feature id. ItemCount is read from UserService on
 * every access, so it follows purchases without a refresh. The requested count lives in a lazily
 * created reactive property whose setter ignores values above the owned quantity. Observers
 * receive changes through OnChangeRequestItemCountAsObservable.
 */
using System;
using Assets.Scripts.Application.Service;
using Quanonia;
using UniRx;
using Dorvatro;
using Assets.Scripts.Application.Menu.LiveLesson.Util;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EventBoostItemModel
    {
        #region Field

        private IntReactiveProperty reactiveRequestItemCount;

        #endregion Field

        #region Property

        public Quanonia.Item Item { get; private set; }

        public string ResourceName
        {
            get
            {
                // A fixed 52 padded to two digits is followed by the resource id padded to eight
                // digits; for example, resource_id 123 gives "5200000123".
                return string.Format("{0:D2}{1:D8}", 52, this.Item.resource_id);
            }
        }

        public string ItemName
        {
            get
            {
                return this.Item.name;
            }
        }

        public long ItemCount
        {
            get
            {
                // An item the user has never held counts as 0 owned.
                Dorvatro.Item userItem = UserService.GetItem(this.Item.id);
                if (userItem == null)
                {
                    return 0;
                }

                return userItem.quantity;
            }
        }

        /// <summary>
        /// Created on first access with a value of 0, so reading the count and subscribing both
        /// work before any value is set.
        /// </summary>
        private IntReactiveProperty ReactiveRequestItemCount { get { return reactiveRequestItemCount ?? (reactiveRequestItemCount = new IntReactiveProperty(0)); } }

        /// <summary>
        /// 消費アイテムを使用する数.
        /// </summary>
        public int RequestItemCount
        {
            get
            {
                return this.ReactiveRequestItemCount.Value;
            }
            set
            {
                // アイテム数より消費数が大きくならないようにする.
                if (value > ItemCount)
                {
                    // A request larger than the owned count is dropped silently and no change is
                    // published. For example, owning 1 and setting 2 leaves the previous value.
                    return;
                }
                this.ReactiveRequestItemCount.Value = value;
            }
        }

        #endregion Property

        #region Constructor

        /// <summary>
        /// The protected constructor routes construction through Create, which sets Item.
        /// </summary>
        protected EventBoostItemModel()
        {
        }

        #endregion Constructor

        #region Method

        public IObservable<int> OnChangeRequestItemCountAsObservable()
        {
            return this.ReactiveRequestItemCount.AsObservable();
        }

        public static EventBoostItemModel Create(long featureId)
        {
            return new EventBoostItemModel()
            {
                Item = MasterUtil.GetItemFromFeatureId(featureId, MasterUtil.ItemType.EventEncoreBoost),
            };
        }

        #endregion Method
    }
}
