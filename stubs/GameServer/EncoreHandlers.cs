// Stand-in for the game's API server, the encore's side beside its start and clear: the guests
// offered for an encore, an encore under way given up, resumed (its retries counted, up to the
// master's puzzle_retry_limit) and closed once its time is over.
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>An encore given up or timed out: neither open, under way nor cleared, so the game neither offers nor resumes it.</summary>
        const long EncoreClosed = 4;

        void AddEncoreRoutes()
        {
            Add("GET encore/helper/list", r => Proto(Guests()));
            // Given up, or past its time: closed, even if its event has ended meanwhile.
            foreach (var route in new[] { "POST encore/fail", "POST encore/timeover" })
            {
                Add(route, r =>
                {
                    Encore(r, EncorePlay, false).status = EncoreClosed;
                    return Changed("encore_puzzle");
                });
            }
            // The encore under way resumed as it was started, with its guest.
            Add("POST encore/retry", r =>
            {
                var encore = Encore(r, EncorePlay);
                if (encore.retry_count >= (long)Constant("puzzle_retry_limit")) throw new Refusal(400, 400, "no retries left: " + encore.puid);
                encore.retry_count++;
                return Proto(new Proto.PuzzleStart { stored_data = StoredPart("encore_puzzle", "user"), helper = Helper(encore.helper_uid) });
            });
        }

        /// <summary>The other players who may join a puzzle or an encore as guests: those with a leader card, not blocked.</summary>
        Proto.PuzzleHelper Guests()
        {
            var helpers = new Proto.PuzzleHelper();
            helpers.helpers.AddRange(State.OtherUsers.Where(u => u.leader != null && u.block == 0));
            return helpers;
        }
    }
}
