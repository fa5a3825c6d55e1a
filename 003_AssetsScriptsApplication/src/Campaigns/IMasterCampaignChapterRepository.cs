/*
 * Looks up read-only master campaign chapter rows by their chapter id.
 */
using System.Collections.ObjectModel;

namespace Assets.Scripts.Application.Campaigns
{
    public interface IMasterCampaignChapterRepository
    {
        ReadOnlyCollection<MasterCampaignChapter> GetByChapterId(long chapterId);
    }
}
