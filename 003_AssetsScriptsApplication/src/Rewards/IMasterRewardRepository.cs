/*
 * Looks up the ordered reward steps stored under one reward id.
 */
namespace Assets.Scripts.Application.Rewards
{
    public interface IMasterRewardRepository
    {
        MasterRewardSequence GetSequenceByRewardId(long rewardId);
    }
}
