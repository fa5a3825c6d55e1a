/*
 * A data holder with no logic. Each awakened picture and each extra thumbnail pairs a picture
 * index with a released flag, and the two thumbnails also carry the limit-break rank they need.
 */
using Assets.Scripts.Application.Menu;

namespace Assets.Scripts.Application
{
    /// <summary>
    /// Which of a card's pictures are released (MasterUtil.GetCardThumbnailStatus).
    /// </summary>
    public class CardThumbnailStatus
    {
        public bool isEnableReleaseAwakeing;
        public CardResourceIndex resourceIndexKirameki;
        public bool isReleaseKirameki;
        public CardResourceIndex resourceIndexTokimeki;
        public bool isReleaseTokimeki;
        public CardResourceIndex resourceIndexThumbnail1;
        public long needLimitBreakRank1;
        public bool isReleaseThumbnail1;
        public CardResourceIndex resourceIndexThumbnail2;
        public long needLimitBreakRank2;
        public bool isReleaseThumbnail2;
    }
}
