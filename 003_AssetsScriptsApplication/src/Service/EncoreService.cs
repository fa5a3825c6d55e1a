/*
 * Wraps the encore API calls and the local checks on encore state. The local checks read
 * UserService.StoredData.encore_puzzle and master data. IsEncoreStarted guards against missing
 * stored data before delegating to GetOpenEncore, and IsTimeOver compares an encore's age with its
 * master appearance time. Each Request coroutine builds a SimpleHttpClient for one endpoint, fills
 * string parameters and yields the POST or GET. The start and retry calls then overwrite
 * PuzzleService.PuzzleStart and the clear call overwrites PuzzleService.PuzzleResult, so later
 * code reads those shared fields. The helper list is fetched by GET, and its HTTP cache entry can
 * be dropped by path.
 */
using Quanonia;
using Dorvatro;
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;
using Proto;

namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// アンコール処理管理
    /// </summary>
    public static class EncoreService
    {
        #region Status

        /// <summary>
        /// Numeric values mirror the status field of Dorvatro.EncorePuzzle. GetOpenEncore compares
        /// that field with the literal 2, which is EncorePlay here.
        /// </summary>
        public enum EncoreStatus
        {
            /// <summary>
            /// 開始前
            /// </summary>
            EncoreOpen = 1,
            /// <summary>
            /// 戦闘中
            /// </summary>
            EncorePlay = 2,
            /// <summary>
            /// クリア済み
            /// </summary>
            EncoreClear = 3,
        }

        #endregion

        /// <summary>
        /// アンコール開始フラグ
        /// </summary>
        public static bool IsEncoreStarted
        {
            get
            {
                // Stays false when the stored data or its encore list is missing, because
                // GetOpenEncore dereferences both without a null check.
                bool ret = false;
                if (UserService.StoredData != null && UserService.StoredData.encore_puzzle != null)
                {
                    ret = (GetOpenEncore() != null);
                }
                return ret;
            }
        }

        /// <summary>
        /// クリアしていないアンコールを取得
        /// </summary>
        /// <returns></returns>
        public static Dorvatro.EncorePuzzle GetOpenEncore()
        {
            // The retry limit comes from master constants, with 0L passed as the second argument.
            // An encore stays open only while its retry_count is below this limit; with a limit of
            // 3, retry counts 0 to 2 qualify and 3 does not.
            var limit = MasterUtil.GetConstantValue(ConstantKeyString.puzzle_retry_limit, 0L);
            // Returns the first encore in stored order whose status is 2 (EncorePlay) and that
            // still has retries left, or null when none matches. StoredData and its encore list
            // must be non-null here.
            return UserService.StoredData.encore_puzzle.FirstOrDefault(encore => 
                encore.status == 2 && encore.retry_count < limit);
        }

        /// <summary>
        /// アンコールの出現時間が過ぎていないかを判定
        /// </summary>
        /// <param name="encore"></param>
        /// <returns></returns>
        public static bool IsTimeOver(Dorvatro.EncorePuzzle encore)
        {
            var appeared_at = DateTime.Parse(encore.appeared_at);
            // Age of the encore, measured with AppTimeUtil.Now against the parsed appearance time.
            var difference = AppTimeUtil.Now - appeared_at;
            // Resolves the master encore through the encore stage record of
            // encore.encore_stage_id; the result is used without a null check.
            Quanonia.Encore master = MasterUtil.GetEncore(MasterUtil.GetEncoreStage(encore.encore_stage_id));

            // The comparison is strictly greater: with appearance_time 600, an age of exactly 600
            // seconds is not yet over, while 600.5 seconds is.
            return difference.TotalSeconds > master.appearance_time;
        }

        /// <summary>
        /// アンコールの有効時間をサーバー側で超えた時間をサーバー側に通知
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreTimeOver(string puzzleUniqId, long featureId)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>(
                "encore/timeover",
                null);
            client.Parameters["puzzle_uniq_id"] = puzzleUniqId;
            client.Parameters["feature_id"] = featureId.ToString();
            yield return client.Post();
        }

        /// <summary>
        /// アンコール開始を要求
        /// </summary>
        /// <param name="puzzleUniqId"></param>
        /// <param name="featureId"></param>
        /// <param name="helperUid"></param>
        /// <param name="unitIdx"></param>
        /// <param name="itemCnt"></param>
        /// <param name="debug"></param>
        /// <param name="onComplete"></param>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreStart(
            string puzzleUniqId,
            long featureId,
            long helperUid,
            long unitIdx,
            int itemCnt,
            bool debug = false,
            Action<PuzzleStart> onComplete = null)
        {
            var client = new SimpleHttpClient<PuzzleStart>(
                "encore/start");
            client.Parameters["puzzle_uniq_id"] = puzzleUniqId;
            client.Parameters["feature_id"] = featureId.ToString();
            client.Parameters["helper_uid"] = helperUid.ToString();
            client.Parameters["unit_idx"] = unitIdx.ToString();
            client.Parameters["item_cnt"] = itemCnt.ToString();
            if (debug)
            {
                // The debug parameter is only added when requested; otherwise it is absent rather
                // than sent as "0".
                client.Parameters["debug"] = "1";
            }
            yield return client.Post();
            // Assigned before any error check, so PuzzleService.PuzzleStart reflects this call's
            // Result whether or not the request succeeded.
            PuzzleService.PuzzleStart = client.Result;
            // The callback runs only when there was no error response and a start result exists.
            // On failure it is skipped without notice, so callers cannot rely on it running.
            if (null != onComplete && null == client.ErrorResponse && null != PuzzleService.PuzzleStart)
            {
                onComplete(PuzzleService.PuzzleStart);
            }
        }
        
        /// <summary>
        /// アンコール成功時にサーバーに結果通知
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreClear(string puid, string feature_id, long score, bool clear_type, int remain_count, string pop_count, string active_skill, int pop_link, int combo)
        {
            var client = new SimpleHttpClient<PuzzleResult>("encore/clear");
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["feature_id"] = feature_id;
            client.Parameters["score"] = score.ToString();
            // A clear_type of true is sent as 1 and false as 2.
            client.Parameters["clear_type"] = (clear_type ? 1 : 2).ToString();
            // remain_count is routed by clear_type. When clear_type is true, the value goes to
            // remain_count and remain_second is "0"; when it is false, the value goes to
            // remain_second. Example: clear_type false with remain_count 15 sends clear_type=2,
            // remain_second=15, remain_count=0.
            client.Parameters["remain_second"] = (clear_type) ? "0" : remain_count.ToString();
            client.Parameters["remain_count"] = (clear_type) ? remain_count.ToString() : "0";
            client.Parameters["pop_count"] = pop_count;
            client.Parameters["active_skill"] = active_skill;
            client.Parameters["pop_link"] = pop_link.ToString();
            client.Parameters["combo"] = combo.ToString();
            yield return client.Post();
            // Stored unconditionally in PuzzleService.PuzzleResult, replacing any earlier result.
            PuzzleService.PuzzleResult = client.Result;
        }
        
        /// <summary>
        /// リトライ要求
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreRetry(string puid, long featureId)
        {
            var client = new SimpleHttpClient<PuzzleStart>(
                "encore/retry",
                null);
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["feature_id"] = featureId.ToString();
            yield return client.Post();
            // Replaces PuzzleService.PuzzleStart with this call's Result, so code that reads the
            // start data after this point sees the retry response.
            PuzzleService.PuzzleStart = client.Result;
        }

        /// <summary>
        /// 失敗時にサーバーに結果通知
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreFail(string puid, string featureId)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("encore/fail");
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["feature_id"] = featureId;
            yield return client.Post();
        }

        /// <summary>
        /// 現在のアンコールヘルパーリストを取得する
        /// </summary>
        /// <param name="onComplete"></param>
        /// <returns></returns>
        public static IEnumerator RequestGetEncoreHelperList(Action<PuzzleHelper, bool> onComplete = null)
        {
            // Uses InteractableMask.None and ScreenMask.None, while the other encore calls keep
            // the client's default masks.
            var client = new SimpleHttpClient<PuzzleHelper>(
                "encore/helper/list",
                null,
                InteractableMask.None,
                ScreenMask.None);
            yield return client.Get();
            if (null != onComplete)
            {
                // The callback fires even after a failed request. It receives a possibly null
                // Result together with whether the response came from the HTTP cache.
                onComplete(client.Result, client.IsCache);
            }
        }

        /// <summary>
        /// ヘルパーリストのキャッシュをクリア
        /// </summary>
        public static void ClearGetEncoreHelperListCache()
        {
            // The key must match the path used by RequestGetEncoreHelperList exactly, or the
            // cached list stays in place.
            HttpClient.HttpCache.RemoveCache("encore/helper/list");
        }

        /// <summary>
        /// 選択したヘルパーデータを使用する
        /// </summary>
        /// <param name="puid"></param>
        /// <returns></returns>
        public static IEnumerator RequestPostEncoreUseHelper(string puid)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>(
                "encore/helper/use",
                null);
            client.Parameters["puzzle_uniq_id"] = puid;
            yield return client.Post();
        }
    }
}
