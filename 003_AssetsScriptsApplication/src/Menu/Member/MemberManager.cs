/*
 * Base for member-menu panels: SetActive shows the GameObject before calling OnSetActive and calls
 * OnSetDeactive before hiding it, so subclass hooks run while the object is active, and
 * initialization leaves the panel hidden. CardInfo pairs a user card with its master card,
 * property and voice status, each looked up through MasterUtil.
 */
using Assets.Scripts.Application.Dialog;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Member
{
    public class MemberControllerBase : ControllerBase, IMemberControllerActivator
    {
        protected override void OnInitailize()
        {
            base.OnInitailize();
            gameObject.SetActive(false);
        }

        public MemberSceneModel MySceneModel { get; private set; }

        /// <summary>
        /// Must be set before the panel is activated, since subclasses read MySceneModel in their
        /// activation hooks.
        /// </summary>
        public void SetSceneModel(MemberSceneModel model)
        {
            MySceneModel = model;
        }

        public void SetActive(bool isActive)
        {
            if (isActive)
            {
                gameObject.SetActive(true);
                OnSetActive();
            }
            else
            {
                OnSetDeactive();
                gameObject.SetActive(false);
            }
        }

        public virtual void OnSetActive()
        {
        }

        public virtual void OnSetDeactive()
        {
        }
    }

    public class CardInfo
    {
        public CardInfo(Dorvatro.Card card)
        {
            Set(card);
        }

        public Dorvatro.Card UserCard { get; private set; }

        public Quanonia.Card MasterCard { get; private set; }

        public Quanonia.CardProperty MasterProperty { get; private set; }

        public CardVoiceStatus StatusCardVoice { get; private set; }

        /// <summary>
        /// For a null card the master card and property are cleared, while StatusCardVoice keeps
        /// whatever value it had.
        /// </summary>
        public void Set(Dorvatro.Card card)
        {
            UserCard = card;
            if (card == null)
            {
                MasterCard = null;
                MasterProperty = null;
                return;
            }
            MasterCard = MasterUtil.GetCardMaster(card);
            MasterProperty = MasterUtil.GetCardProperty(card);
            StatusCardVoice = MasterUtil.GetCardVoiceStatus(card);
        }
    }
}
