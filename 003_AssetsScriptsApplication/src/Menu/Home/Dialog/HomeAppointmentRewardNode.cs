/*
 * Shows one goods entry as a reward icon: UpdateNode copies the goods' target id, category and
 * quantity into a reward, creates its icon under content, and UnloadIcon disposes that icon.
 */
namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.UI;
    using Quanonia;
    using Proto;
    using UnityEngine;
    using UnityEngine.UI;

    public class HomeAppointmentRewardNode : MonoBehaviour
    {
        [SerializeField]
        private Transform content;
        /// <summary>
        /// Set by UpdateNode; it stays null until then, which is why UnloadIcon checks it.
        /// </summary>
        private RewardIconController iconController;

        public void UnloadIcon()
        {
            if (this.iconController != null)
            {
                this.iconController.Dispose();
            }
        }

        public void UpdateNode(Goods good, bool isHideQuantity = true)
        {
            Quanonia.Reward reward = new Quanonia.Reward();
            reward.reward_id = good.target_id;
            reward.type = good.catetory;
            reward.quantity = good.quantity;
            this.iconController = RewardIconController.Create(reward, isHideQuantity);
            Transform transform = this.iconController.transform;
            // Passing false keeps the icon's local values, so the next three lines can place it at
            // content's origin at unit scale.
            transform.SetParent(this.content, false);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            UIButton component = this.iconController.GetComponent<UIButton>();
            // Icons without a UIButton are skipped.
            if (component != null)
            {
                component.interactable = true;
            }
        }
    }
}
