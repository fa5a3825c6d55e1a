/*
 * Loads every campaign row once at construction and answers which campaigns are running at a given
 * moment. Active lookups go through a CacheByDateTime built with a three-second span. Its factory
 * keeps the campaigns whose Term begin and end contain the requested time, as judged by
 * AppTimeUtil.IsInDateRange.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Campaigns
{
    public class MasterCampaignRepository : IMasterCampaignRepository
    {
        public MasterCampaignRepository()
        {
            this.all = new ReadOnlyCollection<MasterCampaign>(Singleton<MasterCacher>.Instance
                .GetMaster<Quanonia.Campaign>()
                .Select(MasterCampaign.From)
                .ToArray()
            );

            this.currentCampaigns = new CacheByDateTime<ReadOnlyCollection<MasterCampaign>>(TimeSpan.FromSeconds(3), dateTime =>
                    new ReadOnlyCollection<MasterCampaign>(all.Where(x => AppTimeUtil.IsInDateRange(dateTime, x.Term.Begin, x.Term.End)).ToArray())
            );
        }

        public ReadOnlyCollection<MasterCampaign> GetAll()
        {
            return all;
        }

        public ReadOnlyCollection<MasterCampaign> GetActiveCampaigns(DateTime dateTime)
        {
            return currentCampaigns.Get(dateTime);
        }

        public IEnumerable<MasterCampaign> GetActiveCampaigns(DateTime dateTime, MasterUtil.CampaignType type)
        {
            // Filters the same cached active list by type. The result is a lazy sequence, so the
            // filter runs again each time the caller enumerates it.
            return currentCampaigns.Get(dateTime).Where(x => x.Type == type);
        }

        private readonly ReadOnlyCollection<MasterCampaign> all;
        private readonly CacheByDateTime<ReadOnlyCollection<MasterCampaign>> currentCampaigns;
    }
}
