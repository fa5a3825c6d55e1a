/*
 * Scroll list node showing one event point reward: the item name with its quantity, the required
 * points, the "got" marks, and a reward icon. The icon is created once and reused when the node is
 * recycled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.EventInfo.Model;

namespace Assets.Scripts.Application.Menu.EventInfo
{
    /// <summary>
    /// イベント用報酬リスト
    /// </summary>
    public class EventEpRewardListNode : ScrollListNode
    {
        [SerializeField]
        private Transform iconRoot;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text epText;

        [SerializeField]
        private List<GameObject> getObjs;

        private RewardIconController icon;

        protected override void UpdateNodeInner(object data)
        {
            // Data that is not an EventEpReward is logged and leaves the node unchanged.
            var reward = data as EventEpReward;

            if (reward == null)
            {
                Debug.LogError("reward is null");

                return;
            }

            var numberTerm = I2.Loc.LocalizationManager.GetTermTranslation("LabelItemNumber");
            this.nameText.text = reward.bonus.GetName() + string.Format(numberTerm, reward.bonus.Params.Quantity);
            // Points use comma grouping plus "pt"; for example, 12000 becomes "12,000pt" if
            // NumToCommaStr groups by thousands.
            this.epText.text = string.Format("{0}pt", StringUtil.NumToCommaStr(reward.epReward.ep));

            foreach (var obj in getObjs)
            {
                obj.SetActive(reward.IsGet());
            }

            // The icon is created and parented on the first update only; recycled nodes just swap
            // the reward.
            if (icon == null)
            {
                icon = RewardIconController.Create(reward.reward, true);
                Transform tIconRoot = icon.transform;
                tIconRoot.SetParent(this.iconRoot, false);
                tIconRoot.localPosition = Vector3.zero;
                tIconRoot.localRotation = Quaternion.identity;
                tIconRoot.localScale = Vector3.one;
            }
            else
            {
                this.icon.UpdateReward(reward.reward, true);
            }

            // Registers the icon contents for this index; the as cast passes null if the contents
            // are not IDisposable.
            onAddContent(Index, icon.Contents as IDisposable);
        }

        /// <summary>
        /// Disposes the icon; the next UpdateNodeInner creates a new one.
        /// </summary>
        public void Dispose()
        {
            if (icon != null)
            {
                icon.Dispose();
                icon = null;
            }
        }
    }
}
