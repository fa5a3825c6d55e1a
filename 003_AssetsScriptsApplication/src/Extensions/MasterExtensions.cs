using Assets.Scripts.Application;

namespace Extensions
{
    /// <summary>
    /// The master data of a user's card and of a master card, read through MasterUtil.
    /// </summary>
    public static class MasterExtensions
    {
        public static Quanonia.Card GetCardMaster(this Dorvatro.Card card)
        {
            return MasterUtil.GetCardMaster(card);
        }

        public static Quanonia.CardProperty GetCardProperty(this Dorvatro.Card card)
        {
            return MasterUtil.GetCardProperty(card);
        }

        public static Quanonia.Member GetMemberMaster(this Quanonia.Card card)
        {
            return MasterUtil.GetMemberMaster(card);
        }
    }
}
