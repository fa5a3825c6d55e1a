/*
 * Turns every home member picture of the master into a MasterPhoto once, in the constructor, and
 * serves GetAll and GetByMemberId from that read-only array. Each picture goes through
 * ToMasterPhoto, which picks the member path or the card path by target_type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// The members' home pictures from the master, read once. A picture names its member directly
    /// (target_type 1) or through a card; a member's picture shows its own thumbnail (resource ids
    /// from 5600000000 on), a card's shows the card's.
    /// </summary>
    public class MasterPhotoRepository : IMasterPhotoRepository
    {
        private const long TargetTypeMember = 1;
        private const long ThumbnailResourceIdBase = 5600000000;

        private readonly ReadOnlyCollection<MasterPhoto> collection;

        public MasterPhotoRepository()
        {
            collection = new ReadOnlyCollection<MasterPhoto>(MasterUtil.GetHomeMemberPictures().Select(ToMasterPhoto).ToArray());
        }

        private static MasterPhoto ToMasterPhoto(Quanonia.HomeMemberPicture picture)
        {
            if (picture.target_type == TargetTypeMember)
            {
                // Example: thumbnail_resource_id 12 gives resource id 5600000012.
                return new MasterPhoto(new PhotoId(picture.id), new MemberId(picture.target_id), new ResourceId(picture.resource_id),
                    new ThumbnailId(new ResourceId(ThumbnailResourceIdBase + picture.thumbnail_resource_id)));
            }
            // Any other target_type is read as a card id; an unknown card gives member id 0
            // instead of failing.
            var card = MasterUtil.GetCardMaster(picture.target_id);
            var memberId = card != null ? card.member_id : 0;
            // The card thumbnail carries only the card and member ids; its remaining fields are
            // zero, default or MasterSkill.Empty.
            return new MasterPhoto(new PhotoId(picture.id), new MemberId(memberId), new ResourceId(picture.resource_id),
                new ThumbnailId(new MasterCard(new CardId(picture.target_id), new MemberId(memberId), 0, default(CardAttributes), 0, 0, MasterSkill.Empty, default(MasterBonusEffect), default(MasterBonusEffect))));
        }

        public IEnumerable<MasterPhoto> GetAll()
        {
            return collection;
        }

        public IEnumerable<MasterPhoto> GetByMemberId(MemberId memberId)
        {
            // Filters the snapshot lazily at each enumeration; no match yields an empty sequence.
            return collection.Where(x => x.MemberId == memberId);
        }
    }
}
