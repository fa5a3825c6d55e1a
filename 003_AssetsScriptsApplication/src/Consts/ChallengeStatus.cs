using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Consts
{
    /// <summary>
    /// A challenge's status as the server sends it (Pmisc.Challenge.status), by the names the
    /// beginners' challenge reads: achieved but not yet shown, and achieved with its reward taken.
    /// </summary>
    public static class ChallengeStatus
    {
        public const long UnReveal = (long)ChallengeService.Status.Done;
        public const long Completed = (long)ChallengeService.Status.Receive;
    }
}
