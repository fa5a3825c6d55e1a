/*
 * Loads every campaign-chapter link once, at construction, from the cached master table. It
 * indexes the links by chapter id so GetByChapterId answers without scanning. The full list and
 * each per-chapter list are read-only and are shared by all callers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Campaigns
{
    public class MasterCampaignChapterRepository : IMasterCampaignChapterRepository
    {
        public MasterCampaignChapterRepository()
        {
            this.all = new ReadOnlyCollection<MasterCampaignChapter>(Singleton<MasterCacher>.Instance
                .GetMaster<Quanonia.CampaignChapter>()
                .Select(MasterCampaignChapter.From)
                .ToArray()
            );

            // GroupBy keeps the source order inside each group, so a chapter's links come back in
            // table order. One chapter can carry links to several campaigns.
            this.tableByChapterId = all.GroupBy(x => x.ChapterId, x => x).ToDictionary(x => x.Key, x => new ReadOnlyCollection<MasterCampaignChapter>(x.ToArray()));
        }

        public ReadOnlyCollection<MasterCampaignChapter> GetAll()
        {
            return all;
        }

        public ReadOnlyCollection<MasterCampaignChapter> GetByChapterId(long chapterId)
        {
            // An unknown chapter id yields the shared empty collection instead of null, so callers
            // can enumerate the result directly.
            return tableByChapterId.ContainsKey(chapterId)
            	? tableByChapterId[chapterId]
            	: emptyCollection;
        }

        private readonly ReadOnlyCollection<MasterCampaignChapter> all;
        private readonly IDictionary<long, ReadOnlyCollection<MasterCampaignChapter>> tableByChapterId;
        private static readonly ReadOnlyCollection<MasterCampaignChapter> emptyCollection = new ReadOnlyCollection<MasterCampaignChapter>(new MasterCampaignChapter[]{});
    }
}
