/*
 * Wraps a home member picture record as a sprite icon source, built from the record or looked up
 * by id in the cached master list. The file name, which is also the asset bundle name, depends on
 * target_type: a member picture uses its own thumbnail resource id, and any other target is
 * resolved through the card master.
 */
using System.Linq;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class HomeMemberPictureContents : SpriteContentsBase, IName
    {
        public HomeMemberPictureContents(Quanonia.HomeMemberPicture homeMemberPicture)
        {
            this.HomeMemberPicture = homeMemberPicture;
        }
        public HomeMemberPictureContents(long homeMemberPictureId)
            : this(
                Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeMemberPicture>().FirstOrDefault(
                    homeMemberPic => homeMemberPic.id == homeMemberPictureId))
        { }


        public Quanonia.HomeMemberPicture HomeMemberPicture { get; private set; }


        private const string FileNameFormat = "{0:D2}{1:D8}";

        protected override string FileName
        {
            get
            {
                // targetType.member is 1. With thumbnail_resource_id 42 the format writes "56"
                // followed by "00000042", giving "5600000042".
                if (this.HomeMemberPicture.target_type == (long)targetType.member)
                {
                    return string.Format(
                        HomeMemberPictureContents.FileNameFormat, 56, this.HomeMemberPicture.thumbnail_resource_id);
                }

                // Every target_type other than 1 lands here and treats target_id as a card id,
                // using that card's thumbnail file name.
                var card = MasterUtil.GetCardMaster(this.HomeMemberPicture.target_id);
                return MasterUtil.GetCardFileName(CardSize.Thumbnail, card, CardResourceIndex.Defalut);
            }
        }


        protected override string AssetBundleName
        {
            get { return this.FileName; }
        }


        public virtual string Name
        {
            get
            {
                if (this.HomeMemberPicture == null)
                {
                    return string.Empty;
                }
                return this.HomeMemberPicture.label;
            }
        }

        /// <summary>
        /// card takes the implicit value 2, but FileName only tests for member.
        /// </summary>
        enum targetType : int
        {
            member = 1,
            card
        }
    }
}
