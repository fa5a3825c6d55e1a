/*
 * Finds the master campaigns active at a given time, either all of them or only those of one
 * campaign type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Assets.Scripts.Application.Campaigns
{
    public interface IMasterCampaignRepository
    {
        ReadOnlyCollection<MasterCampaign> GetActiveCampaigns(DateTime dateTime);

        IEnumerable<MasterCampaign> GetActiveCampaigns(DateTime dateTime, MasterUtil.CampaignType type);
    }
}
