/*
 * Requests Dearpoint ranking pages and a member's ranking history. Each latest response is kept in
 * a static property, which callers read after the coroutine ends.
 */
using Dorvatro;
using System.Collections;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Menu.Common;
using Proto;

namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// メンバー関連の処理管理
    /// </summary>
    public class MemberService
    {
        /// <summary>
        /// Posted as its integer value: Own sends mode=1 and Top sends mode=2.
        /// </summary>
        public enum RankingMode
        {
            /// <summary>
            /// 自身を中心にしたランキング
            /// </summary>
            Own = 1,
            /// <summary>
            /// 最上位から全件を取得するランキング
            /// </summary>
            Top = 2,
        }

        /// <summary>
        /// 前回のランキング API のレスポンスを保持
        /// </summary>
        public static DearpointRanking ResponseDearpointRanking { get; private set; }

        /// <summary>
        /// ディアポイントランキング情報を取得する
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="seasonId"></param>
        /// <param name="mode"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static IEnumerator RequestDearpointRanking(long memberId, long seasonId, RankingMode mode, int page)
        {
            var client = new SimpleHttpClient<DearpointRanking>(
                "member/dearpointranking");
            client.Parameters["member_id"] = memberId.ToString();
            client.Parameters["season_id"] = seasonId.ToString();
            client.Parameters["mode"] = ((int)mode).ToString();
            client.Parameters["page"] = page.ToString();

            yield return client.Post();

            // Replaced with this call's Result whether or not it succeeded. The previous page
            // stays readable while the request runs.
            ResponseDearpointRanking = client.Result;
        }

        /// <summary>
        /// 前回のランキング履歴 API のレスポンスを保持
        /// </summary>
        public static DearpointRankingHistoryList ResponseDearpointRankingHistoryList { get; private set; }

        /// <summary>
        /// メンバーのディアポイントランキング履歴情報を取得する
        /// </summary>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static IEnumerator RequestDearpointRankingHistory(long memberId)
        {
            // Cleared before the request, so while it runs readers see null rather than an earlier
            // member's history.
            ResponseDearpointRankingHistoryList = null;

            var client = new SimpleHttpClient<DearpointRankingHistoryList>(
                "member/dearpointranking/history");
            client.Parameters["member_id"] = memberId.ToString();

            yield return client.Post();

            ResponseDearpointRankingHistoryList = client.Result;
        }
    }
}
