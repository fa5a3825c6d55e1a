/*
 * Decides which campaign type applies to a quest at a given time. The chapter route runs first:
 * the quest's selectable chapters are looked up, and the first one is matched against the
 * campaigns active at that time through the campaign-chapter links. Only when that yields None
 * does the quest route run. That route returns Challenge3 or Challenge4 for quests of type Gerira
 * while such a campaign is active.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Quests;
using Proto;

namespace Assets.Scripts.Application.Campaigns
{
    public static class MasterCampaignRepositoryExtensions
    {
        public static MasterUtil.CampaignType GetCampaignTypeByQuest(
            this IMasterCampaignRepository masterCampaignRepository,
            long questId,
            DateTime dateTime,
            StoredData storedData,
            IMasterChapterRepository masterChapterRepository,
            IMasterCampaignChapterRepository masterCampaignChapterRepository,
            IMasterQuestRepository masterQuestRepository
        )
        {
            if (masterCampaignRepository == null) { throw new ArgumentNullException("masterCampaignRepository"); }
            if (storedData == null) { throw new ArgumentNullException("storedData"); }
            if (masterChapterRepository == null) { throw new ArgumentNullException("masterChapterRepository"); }
            if (masterCampaignChapterRepository == null) { throw new ArgumentNullException("masterCampaignChapterRepository"); }
            if (masterQuestRepository == null) { throw new ArgumentNullException("masterQuestRepository"); }

			// FirstOrDefault stops at the first element, so GetCampaignType runs only for the
			// first selectable chapter. Later chapters are never checked, even when the first
			// gives None.
			var campaignType = masterChapterRepository.GetSelectableChapters(questId, dateTime, storedData)
                .Select(x => GetCampaignType(x, dateTime, masterCampaignRepository, masterCampaignChapterRepository))
                .FirstOrDefault(); // 複数のチャプターに該当する場合は必ず1番初めに見つかったものを採用する

            // A chapter campaign takes precedence, so a quest whose first chapter has an active
            // campaign never reaches the Challenge checks.
            if (campaignType != MasterUtil.CampaignType.None) { return campaignType; }

            return GetCampaignType(questId, dateTime, masterCampaignRepository, masterQuestRepository);
        }

        private static MasterUtil.CampaignType GetCampaignType(
            MasterChapter chapter,
            DateTime dateTime,
            IMasterCampaignRepository masterCampaignRepository,
            IMasterCampaignChapterRepository masterCampaignChapterRepository
        )
        {
            if (masterCampaignChapterRepository == null) { throw new ArgumentNullException("masterCampaignChapterRepository"); }

            var campaignsOfChapter = masterCampaignChapterRepository.GetByChapterId(chapter.ChapterId).ToArray();

            // Active campaigns are scanned in their cached order, and the first whose id appears
            // among this chapter's links decides the type. For example, links to campaigns 5 and 9
            // with only 9 active give campaign 9's type.
            var campaign = masterCampaignRepository.GetActiveCampaigns(dateTime)
                .Where(activeCampaign => campaignsOfChapter.Any(coc => coc.CampaignId == activeCampaign.CampaignId))
                .Select(x => (MasterCampaign?)x)
                .FirstOrDefault();

            return campaign.HasValue ? campaign.Value.Type : MasterUtil.CampaignType.None;
        }

        private static MasterUtil.CampaignType GetCampaignType(
            long questId,
            DateTime dateTime,
            IMasterCampaignRepository masterCampaignRepository,
            IMasterQuestRepository masterQuestRepository
        )
        {
            if (masterCampaignRepository == null) { throw new ArgumentNullException("masterCampaignRepository"); }
            if (masterQuestRepository == null) { throw new ArgumentNullException("masterQuestRepository"); }

            var masterQuest = masterQuestRepository.FindById(questId);
            if (masterQuest == null) { return MasterUtil.CampaignType.None; }
            // Only quests of type Gerira can pick up a Challenge campaign; a missing quest or any
            // other type gives None.
            if (masterQuest.Value.Type != MasterUtil.QuestType.Gerira) {return MasterUtil.CampaignType.None; }

            // Challenge3 is tested before Challenge4, so when both are active at once Challenge3
            // is returned.
            if (masterCampaignRepository.GetActiveCampaigns(dateTime, MasterUtil.CampaignType.Challenge3).Any())
            {
                return MasterUtil.CampaignType.Challenge3;
            }

            if (masterCampaignRepository.GetActiveCampaigns(dateTime, MasterUtil.CampaignType.Challenge4).Any())
            {
                return MasterUtil.CampaignType.Challenge4;
            }

            return MasterUtil.CampaignType.None;
        }
    }
}
