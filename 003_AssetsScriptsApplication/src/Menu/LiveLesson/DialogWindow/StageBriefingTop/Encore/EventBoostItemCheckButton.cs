/*
 * One selectable option for spending a fixed number of boost items, set per button by
 * requestItemCount. Initialize binds the shared EventBoostItemModel, subscribes to its
 * requested-count changes, builds the item icon, wires the click toggle and writes the boost
 * percentage. Because every button in a group shares one model, selecting one button updates the
 * check mark on all of them through that subscription.
 */
using System;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.UI;
using Quanonia;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EventBoostItemCheckButton : MonoBehaviour
    {
        #region Constant

        private const string LabelEncoreItemEffectFormatTerm = "Shop/LabelEncoreItemEffectFormat";

        #endregion Constant

        #region Field

        [SerializeField]
        private GameObject checkMark;
        [SerializeField]
        private GameObject disableCover;
        [SerializeField]
        private RectTransform itemIconNodePlace;
        [SerializeField]
        private Text itemBoostPercentText;
        /// <summary>
        /// The number of items this button requests. The percentage lookup below handles only the
        /// values 1, 2 and 3.
        /// </summary>
        [SerializeField]
        private int requestItemCount = 1;

        /// <summary>
        /// Holds the count-change subscription and the icon click subscription. Cleanup clears it,
        /// and OnDestroy disposes it.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(2);

        #endregion Field


        #region Property

        public GameObject CheckMark
        {
            get
            {
                return this.checkMark;
            }
        }

        public GameObject DisableCover
        {
            get
            {
                return this.disableCover;
            }
        }

        public RectTransform ItemIconNodePlace
        {
            get
            {
                return this.itemIconNodePlace;
            }
        }

        public Text ItemBoostPercentText
        {
            get
            {
                return this.itemBoostPercentText;
            }
        }

        public int RequestItemCount
        {
            get
            {
                return this.requestItemCount;
            }
        }

        public EventBoostItemModel BoostItemModel { get; private set; }

        #endregion Property

        #region Method

        public void Initialize(EventBoostItemModel boostItemModel, EventBoostItemPrefabContainer prefabContainer, LiveLessonSceneModel sceneModel, System.Action openShortageDialog)
        {
            this.BoostItemModel = boostItemModel;

            // Clearing first disposes the subscriptions from any earlier Initialize, so handlers
            // do not stack when the button is reused.
            this.compositeDisposable.Clear();
            BoostItemModel.OnChangeRequestItemCountAsObservable()
            .Subscribe(_ =>
            {
                UpdateCheckMark();
            }).AddTo(this.compositeDisposable);

            UpdateUI(prefabContainer, sceneModel, openShortageDialog);
        }

        /// <summary>
        /// Cleanup releases the subscriptions but leaves the button reusable. OnDestroy disposes
        /// the holder permanently.
        /// </summary>
        public void Cleanup()
        {
            this.compositeDisposable.Clear();
        }

        void OnDestroy()
        {
            this.compositeDisposable.Dispose();
        }

        private void UpdateUI(EventBoostItemPrefabContainer prefabContainer, LiveLessonSceneModel sceneModel, System.Action openShortageDialog)
        {
            // エンコア消費アイテムアイコン.
            if (prefabContainer)
            {
                // Each UpdateUI creates a new icon instance under ItemIconNodePlace.
                ItemIconNodeController itemIconNode = prefabContainer.CreateInstance(BoostItemModel.ResourceName, this.ItemIconNodePlace);
                UIButton uiButton = itemIconNode.GetComponent<UIButton>();
                if (uiButton)
                {
                    uiButton.OnClickAsObservable()
                    .Subscribe(_ =>
                    {
                        // The click toggles the selection. Clicking the selected button resets the
                        // request to 0. Otherwise the button selects itself, unless the player
                        // owns too few items; for example, owning 2 items and clicking the button
                        // for 3 opens the shortage dialog and leaves the selection unchanged.
                        if (BoostItemModel.RequestItemCount == this.RequestItemCount)
                        {
                            BoostItemModel.RequestItemCount = 0;
                        }
                        else
                        {
                            if (this.RequestItemCount > BoostItemModel.ItemCount)
                            {
                                if (openShortageDialog != null)
                                {
                                    openShortageDialog();
                                }
                                return;
                            }
                            // The model's setter also ignores values above the owned count, so the
                            // check above is not the only limit.
                            BoostItemModel.RequestItemCount = this.RequestItemCount;
                        }
                    }).AddTo(this.compositeDisposable);
                }
            }

            // 倍率表記.
            if (this.ItemBoostPercentText &&
                sceneModel.CurrentFeature != null)
            {
                string format = I2.Loc.ScriptLocalization.Get(LabelEncoreItemEffectFormatTerm);

                long boostPercent = 0;
                // The percentage comes from the feature's effect field for this button's count.
                // Any other count logs an error and leaves boostPercent at 0.
                switch (this.RequestItemCount)
                {
                    case 1:
                        boostPercent = sceneModel.CurrentFeature.boost_item_effect1;
                        break;
                    case 2:
                        boostPercent = sceneModel.CurrentFeature.boost_item_effect2;
                        break;
                    case 3:
                        boostPercent = sceneModel.CurrentFeature.boost_item_effect3;
                        break;
                    default:
                        Debug.LogError("invalid RequestItemCount.");
                        break;
                }

                // A zero percentage leaves whatever text the label already has.
                if (boostPercent != 0)
                {
                    this.ItemBoostPercentText.text = string.Format(format, boostPercent);
                }
            }

            UpdateCheckMark();
        }

        private void UpdateCheckMark()
        {
            // For example, with a model request of 2, the button for 2 shows its check mark and
            // the button for 1 does not. Any button whose count exceeds the owned quantity gets
            // the disable cover.
            bool isEnoughItemCount = BoostItemModel.ItemCount >= RequestItemCount;
            bool isSelecting = BoostItemModel.RequestItemCount == RequestItemCount;

            this.CheckMark.SetActive(isSelecting);
            this.DisableCover.SetActive(!isEnoughItemCount);
        }

        #endregion Method
    }
}
