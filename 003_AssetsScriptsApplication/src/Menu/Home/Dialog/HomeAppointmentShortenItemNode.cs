/*
 * Shows one item as a tappable node with a reward icon and the user's held quantity. UpdateNode
 * builds the icon once under content, looks up the user's item and caches it, sets the count text
 * and shows the cover when the count is zero. A click passes the cached item id to onClickNode
 * only if a listener is set and the user holds some.
 */
using System;
using UnityEngine;
using Dorvatro;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Quanonia;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
    public class HomeAppointmentShortenItemNode : MonoBehaviour {
        public Action<long> onClickNode;
        [SerializeField] private Text userItemText;
        [SerializeField] private Transform content;
        private RewardIconController iconController;
        [SerializeField] private Assets.Scripts.Application.UI.UIButton iconButton;
        [SerializeField] private GameObject disableCover;

        private Dorvatro.Item item;

        void Awake() {
            iconButton.onClick.AddListener(this.OnClickNode);
        }

        public void UnloadIcon() {
            if (iconController != null) {
                iconController.Dispose();
            }
        }

        public void UpdateNode(Quanonia.Item newItem) {
            Quanonia.Reward newReward = new Quanonia.Reward();
            newReward.reward_id = newItem.id;
            newReward.type = 1;

            // The icon is created only on the first update and parented to content with its local
            // transform reset.
            if (iconController == null) {
                iconController = RewardIconController.Create(newReward, true);
                Transform newIconTransform = iconController.transform;
                newIconTransform.SetParent(this.content, false);
                newIconTransform.localPosition = Vector3.zero;
                newIconTransform.localRotation = Quaternion.identity;
                newIconTransform.localScale = Vector3.one;
            }

            this.content.localScale = new Vector3(0.8f, 0.8f, 1);


            // The cached item is what OnClickNode later checks and reports, so clicks reflect the
            // last update.
            this.item = UserService.GetItem(newItem.id);

            long quantity = 0;
            if (this.item != null) {
                quantity = this.item.quantity;
            }

            this.disableCover.SetActive(quantity == 0);

            this.userItemText.text = quantity.ToString();
        }

        void OnClickNode() {
            if (onClickNode == null) {
                return;
            }

            // A missing item or zero quantity makes the click do nothing, matching the disable
            // cover.
            if (this.item == null || this.item.quantity == 0) {
                return;
            }


            onClickNode.Invoke(item.item_id);
        }
    }
}
