/*
 * One row of the AP recovery list. It shows a reward icon built from the Ap's id, the name and the
 * price, and a click on the icon button forwards the stored Ap to onClickNode.
 */
namespace Assets.Scripts.Application.Dialog
{
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.UI;

    using Quanonia;

    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class ApRecoveryItemNode : MonoBehaviour
    {
        public Action<Ap> onClickNode;

        [SerializeField] private Text apNameText;

        [SerializeField] private Text costText;

        [SerializeField] private UIButton iconButton;

        private Ap ap = null;

        /// <summary>
        /// Created on the first UpdateNode call and disposed in OnDestroy.
        /// </summary>
        private RewardIconController iconController = null;

        [SerializeField] private Transform content = null;

        private void Awake()
        {
            this.iconButton.onClick.AddListener(this.OnClickNode);
        }

        private void OnDestroy()
        {
            if (this.iconController != null)
            {
                this.iconController.Dispose();
            }
        }

        public void UpdateNode(Ap newAp)
        {
            this.ap = newAp;
            var rewardStub = new Reward()
            {
                reward_id = this.ap.id,
                type = 1,
            };

            // The icon is built only once per node; later UpdateNode calls change only the name
            // and price texts.
            if (this.iconController == null)
            {
                // The icon controller is placed under content with a reset local transform, so it
                // sits at the slot's origin with unit scale.
                this.iconController = RewardIconController.Create(rewardStub);
                var tr = this.iconController.transform;
                tr.SetParent(this.content, false);
                tr.localPosition = Vector3.zero;
                tr.localRotation = Quaternion.identity;
                tr.localScale = Vector3.one;
            }
            this.apNameText.text = newAp.name;
            this.costText.text = newAp.price.ToString();
        }

        private void OnClickNode()
        {
            // Clicks are ignored until a handler is assigned; ap stays null until UpdateNode runs.
            if (this.onClickNode == null)
            {
                return;
            }

            this.onClickNode(this.ap);
        }
    }
}
