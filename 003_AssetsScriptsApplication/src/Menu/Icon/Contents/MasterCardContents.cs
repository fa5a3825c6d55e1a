/*
 * Describes card thumbnail textures to load by file name and asset bundle name, which are the same
 * string here. MasterCardContents builds the name from a master card's default resource.
 * UserCardContents, given a card or looked up by user card id, builds it from the user card
 * instead, while still taking the display name from the card's master.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class MasterCardContents : SpriteContentsBase, IName
    {

		public MasterCardContents(Quanonia.Card card)
		{
            MasterCard = card;
        }

        public MasterCardContents(long masterCardId)
            : this(MasterUtil.GetCardMaster(masterCardId))
		{
		}
		public Quanonia.Card MasterCard { get; private set; }

        /// <summary>
        /// ロード対象のファイルネームを取得
        /// </summary>
        protected override string FileName {
            get {
                return MasterUtil.GetCardFileName(Assets.Scripts.Application.Menu.CardSize.Thumbnail, MasterCard, Assets.Scripts.Application.Menu.CardResourceIndex.Defalut);
            }
        }
		/// <summary>
		/// ロード対象のアセットバンドルネームを取得
		/// </summary>
		protected override string AssetBundleName
        {
            get { return FileName; }
        }


        public virtual string Name
        {
            get{
                if (MasterCard == null)
                {
                    return string.Empty;
                }
                return MasterCard.name;
            }
        }
	}


    public class UserCardContents : MasterCardContents
    {
        /// <summary>
        /// Resolves the master card from the user card's card_id, then keeps the user card for the
        /// file name.
        /// </summary>
        public UserCardContents(Dorvatro.Card card)
            : base(card.card_id)
        {
            UserCard = card;
        }
		public UserCardContents(long userCardId)
			: this(Assets.Scripts.Application.Service.CardService.GetCardFromId(userCardId))
		{
		}
		public Dorvatro.Card UserCard { get; private set; }

		protected override string FileName
		{
			get
			{
                // No resource index is passed here, unlike the master-card version.
                return MasterUtil.GetCardFileName(Assets.Scripts.Application.Menu.CardSize.Thumbnail, UserCard);
			}
		}
	}
}
