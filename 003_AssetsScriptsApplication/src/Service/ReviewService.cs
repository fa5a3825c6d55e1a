/*
 * Sends the user's answer to a review prompt to the server: suspend, decline or accept. Only
 * accept returns data. Its url is stored in the static ReviewUrl, which is null when the response
 * carries no result.
 */
using System.Collections;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Proto;

namespace Assets.Scripts.Application.Service
{
    public class ReviewService
    {
        /// <summary>
        /// レビューのURL
        /// </summary>
        public static string ReviewUrl;

        /// <summary>
        /// レビュー保留
        /// </summary>
        public static IEnumerator RequestSuspend()
        {
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "/review/suspend",
                mask: InteractableMask.Connecting
            );
            yield return client.Post();
        }

        /// <summary>
        /// レビュー辞退
        /// </summary>
        public static IEnumerator RequestDecline()
        {
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "/review/decline",
                mask: InteractableMask.Connecting
            );
            yield return client.Post();
        }

        /// <summary>
        /// レビュー受託
        /// </summary>
        public static IEnumerator RequestAccept()
        {
            var client = new SimpleHttpClient<ReviewURLResult>(
                endpoint: "/review/accept",
                mask: InteractableMask.Connecting
            );
            yield return client.Post();
            // The null-conditional access leaves ReviewUrl null instead of throwing when Result is
            // null; each accept replaces any earlier URL.
            ReviewUrl = client.Result?.url;
        }
    }
}
