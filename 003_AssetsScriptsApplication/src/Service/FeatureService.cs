/*
 * Fetches time-limited feature data from the server and keeps the last responses in static
 * properties. RequestFeatureTop and RequestFeatureRanking each post the feature id and yield the
 * request. They then overwrite ResponseFeatureTop or ResponseFeatureRanking with the client
 * result, which callers read after the coroutine finishes. RequestFeatureTutorialDone only posts
 * and keeps nothing.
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
    /// 期間限定系の処理管理
    /// </summary>
    public class FeatureService
    {
        /// <summary>
        /// Sent to the server as its integer value, so Own posts mode=1 and Top posts mode=2.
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
        /// 前回の TOP API のレスポンスを保持
        /// </summary>
        public static FeatureTop ResponseFeatureTop { get; private set; }

        /// <summary>
        /// 前回のランキング API のレスポンスを保持
        /// </summary>
        public static FeatureRanking ResponseFeatureRanking { get; private set; }

        /// <summary>
        /// ファンミ関連のTOP画面情報を取得する
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public static IEnumerator RequestFeatureTop(long featureId, RequestEndErrorHandler handler)
        {
            // Uses the Connecting masks and passes the caller's error handler on to the client.
            var client = new SimpleHttpClient<FeatureTop>(
                "feature/top",
                null,
                InteractableMask.Connecting,
                ScreenMask.Connecting,
                handler);
            client.Parameters["feature_id"] = featureId.ToString();
            yield return client.Post();
            // Replaced by this call's Result whether or not the request succeeded.
            ResponseFeatureTop = client.Result;
        }

        /// <summary>
        /// 期間限定ランキング情報を取得する
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="mode"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static IEnumerator RequestFeatureRanking(long featureId, RankingMode mode, int page)
        {
            var client = new SimpleHttpClient<FeatureRanking>(
                "feature/ranking");
            client.Parameters["feature_id"] = featureId.ToString();
            client.Parameters["mode"] = ((int)mode).ToString();
            // page is sent as given; no range check is made here.
            client.Parameters["page"] = page.ToString();
            yield return client.Post();
            ResponseFeatureRanking = client.Result;
        }

        /// <summary>
        /// 期間限定イベントのチュートリアル実施済みフラグを送信する
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static IEnumerator RequestFeatureTutorialDone(long featureId)
        {
            var client = new SimpleHttpClient<FeatureRanking>(
                "feature/tutorialdone");
            client.Parameters["feature_id"] = featureId.ToString();
            // The response is neither read nor stored.
            yield return client.Post();

        }
    }
}
