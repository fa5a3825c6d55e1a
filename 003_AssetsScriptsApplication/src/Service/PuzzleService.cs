/*
 * Drives a puzzle run against the server: start, retry, continue, helper use, clear and fail, plus
 * stage unlocks, the helper list and rankings. Start and retry store the server's PuzzleStart in a
 * static property. Both clear overloads mark the stored user puzzle status as Clear and store
 * PuzzleResult for later screens to read. IsPuzzleStarted reads the stored user puzzle status, not
 * these properties. Clear, fail, helper-list and ranking requests run with no interaction or
 * screen mask; the other requests show the connecting state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Proto;
using Assets.Scripts.Application.Bonus;
using JsonFx;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.MainMenu.Puzzle;
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Service
{
    public class PuzzleService : ServiceBase
    {
        /// <summary>
        /// RequestPostFail sends these as their lowercase names, so renaming a member changes the
        /// value the server receives.
        /// </summary>
        public enum FailReason
        {
            NoContinue = 0,
            Retire = 1,
            RetryRetire = 2,
            Started = 3,
            Tutorial = 4,
            Other = 5,
        }

        /// <summary>
        /// Compared with and written to the long status in UserService.StoredData.puzzle, so the
        /// numbers themselves matter.
        /// </summary>
        public enum PuzzleStatus
        {
            //パズル始めた
            Open = 1,
            //クリアした
            Clear = 2,
        }

        /// <summary>
        /// Set from the client result after each clear post, with no null check.
        /// </summary>
        public static PuzzleResult PuzzleResult
        {
            get;
            set;
        }

        /// <summary>
        /// Set by start and retry with no null check; RequestPostStart calls its handler only when
        /// this is non-null.
        /// </summary>
        public static PuzzleStart PuzzleStart
        {
            get;
            set;
        }

        /// <summary>
        /// パズルをプレイ中か
        /// </summary>
        public static bool IsPuzzleStarted
        {
            get
            {
                // Stays false when stored data or its puzzle entry is missing, so it can be read
                // before user data is loaded.
                bool isStarted = false;
                if (UserService.StoredData != null &&
                    UserService.StoredData.puzzle != null)
                {
                    isStarted = UserService.StoredData.puzzle.status == (long)PuzzleStatus.Open;
                }
                return isStarted;
            }
        }

        public static IEnumerator RequestPostUnlock(long stageId)
        {
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "puzzle/unlock",
                mask: InteractableMask.Connecting
            );
            client.Parameters["stage_id"] = stageId.ToString();
            yield return client.Post();
        }

        public static void RequestSecretStageUnlock(long stageId)
        {
            // Runs the unlock coroutine through UniRx with an empty handler, so the caller is not
            // told when it finishes or what it returned.
            Observable.FromCoroutine(() => PuzzleService.RequestPostUnlock(stageId)).Subscribe(_ => {});
        }

        /// <summary>
        /// The int remain_count carries either seconds or moves left, depending on clear_type.
        /// </summary>
        public static IEnumerator RequestPostClear(
            string puid
            , long score
            , bool clear_type
            , int remain_count
            , string pop_count
            , string active_skill
            , int pop_link
            , int combo
        )
        {
            var client = new SimpleHttpClient<PuzzleResult>(
                    config: HttpClient.DefaultHttpConfig,
                    endpoint: "puzzle/clear",
                    mask: InteractableMask.None,
                    IsDrawScreenMask: ScreenMask.None
                );
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["score"] = score.ToString();
            //true  : タイムアタック ( battle_end_type = 1 )
            //false : 手数制 ( battle_end_type = 2 )
            client.Parameters["clear_type"] = (clear_type ? (int)(PuzzleBase.BattleEndType.Time) : (int)(PuzzleBase.BattleEndType.Count)).ToString();
            // With remain_count 12 and clear_type true, the post sends remain_count=12 and
            // remain_second=0; with clear_type false, it sends remain_second=12 and
            // remain_count=0.
            client.Parameters["remain_second"] = (clear_type ? 0 : remain_count).ToString();
            client.Parameters["remain_count"] = (clear_type ? remain_count : 0).ToString();
            client.Parameters["pop_count"] = pop_count;
            client.Parameters["active_skill"] = active_skill;
            client.Parameters["pop_link"] = pop_link.ToString();
            client.Parameters["combo"] = combo.ToString();
            yield return client.Post();
            // Status is set to Clear after the post returns, whatever the result, and this needs
            // StoredData and its puzzle entry to exist.
            UserService.StoredData.puzzle.status = (long)PuzzleStatus.Clear;
            PuzzleResult = client.Result;

        }
        /// <summary>
        /// Builds a clear post from the stage alone, with every play statistic zero or empty.
        /// </summary>
        public static IEnumerator RequestPostClear(
            string puid
            , long score
            , Quanonia.Stage stage
            
        )
        {
            // Uses the stage's first puzzle (First throws if there is none); its limit_type 0
            // selects the time mode, and any other value selects the move-count mode.
            Quanonia.Puzzle puzzle = MasterUtil.GetPuzzleListFromStage(stage).First();

            //true  : タイムアタック ( battle_end_type = 1 )
            //false : 手数制 ( battle_end_type = 2 )
            bool clear_type = (puzzle.limit_type == 0);

            //ダミー入力用のデータ
            //ポップ数アイテムのデータ作成
            Dictionary<int, int> popCountDict = new Dictionary<int, int>();
            // 1～5 : 炎葉水光闇 -> 0はじめ
            for (int i = 1; i <= PuzzleConst.LastItemPanel; ++i)
            {
                //ポップ数を追加する
                popCountDict.Add(i, 0);
            }
            // 6～23（DisplayOrder順）
            for (int i = PuzzleConst.LastItemPanel + 1;
                 i <= (PuzzleConst.LastItemPanel + PuzzleConst.GIRLS_MAX);
                 ++i)
            {
                // Character panel keys also get 0, so the map holds keys 1 through LastItemPanel +
                // GIRLS_MAX, all zero.
                int popCount = 0;
                popCountDict.Add(i, popCount);
            }
            // Serialized to JSON and sent as the pop_count field.
            string popCountDictStr = JsonWriter.Serialize<Dictionary<int, int>>(popCountDict);
            var client = new SimpleHttpClient<PuzzleResult>(
                    config: HttpClient.DefaultHttpConfig,
                    endpoint: "puzzle/clear",
                    mask: InteractableMask.None,
                    IsDrawScreenMask: ScreenMask.None
                );
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["score"] = score.ToString();
            client.Parameters["clear_type"] = (clear_type ? (int)(PuzzleBase.BattleEndType.Time) : (int)(PuzzleBase.BattleEndType.Count)).ToString();
            // Remaining time and moves, skill, link and combo all go out as zero or empty.
            client.Parameters["remain_second"] = (0).ToString();
            client.Parameters["remain_count"] = (0).ToString();
            client.Parameters["pop_count"] = popCountDictStr;
            client.Parameters["active_skill"] = string.Empty;
            client.Parameters["pop_link"] = 0.ToString();
            client.Parameters["combo"] = 0.ToString();
            yield return client.Post();
            UserService.StoredData.puzzle.status = (long)PuzzleStatus.Clear;
            PuzzleResult = client.Result;

        }
        public static IEnumerator RequestPostContinue(string puid, bool useItem)
        {
            var client = new SimpleHttpClient<Nocontent>(
                    endpoint: "puzzle/continue",
                    mask: InteractableMask.Connecting
                );
            client.Parameters["puzzle_uniq_id"] = puid;
            client.Parameters["item"] = useItem ? "1" : "0";

            yield return client.Post();
        }

        /// <summary>
        /// パズルリトライを行う
        /// </summary>
        /// <param name="puid">パズロワのユニークなID. 例:TP-6f60ad2e-5cce-4f45-afe3-0bc773cf5f9f </param>
        public static IEnumerator RequestGetRetry(string puid)
        {
            var client = new SimpleHttpClient<PuzzleStart>(
                    endpoint: "puzzle/retry",
                    mask: InteractableMask.Connecting
                );
            client.Parameters["puzzle_uniq_id"] = puid;
            yield return client.Post();
            // Overwrites the start data with no null check, as RequestPostStart does.
            PuzzleService.PuzzleStart = client.Result;
           
        }

        public static IEnumerator RequestPostFail(string puid, FailReason reason)
        {
            var client = new SimpleHttpClient<Nocontent>(
                    config: HttpClient.DefaultHttpConfig,
                    endpoint: "puzzle/fail",
                    mask: InteractableMask.None,
                    IsDrawScreenMask: ScreenMask.None
                );
            client.Parameters["puzzle_uniq_id"] = puid;
            // For example, FailReason.NoContinue is sent as "nocontinue".
            client.Parameters["reason"] = reason.ToString().ToLower();
            yield return client.Post();
        }

        /// <summary>
        /// パズルを開始
        /// </summary>
        /// <param name="sid">ステージID</param>
        /// <param name="unit_index">unit_index</param>
        /// <param name="helper_uid">ヘルバーのユーザーID 使わない場合は自身のuidをいれる</param>
        /// <param name="isDebug">デバッグモード</param>
        /// <param name="onComplete">完了ハンドラ</param>
        public static IEnumerator RequestPostStart(
            string sid,
            long unit_index,
            long helper_uid,
            bool isDebug = false,
            Action<PuzzleStart> onComplete = null
        )
        {
            var client = new SimpleHttpClient<PuzzleStart>(
                endpoint: "puzzle/start",
                mask: InteractableMask.Connecting
            );
            client.Parameters["stage_id"] = sid;
            client.Parameters["unit_idx"] = unit_index.ToString();
            client.Parameters["helper_uid"] = helper_uid.ToString();
            if (isDebug)
            {
                client.Parameters["debug"] = "1";
            }

            yield return client.Post();
            // Stored before the error check, so PuzzleStart is replaced even when the request
            // fails.
            PuzzleService.PuzzleStart = client.Result;
            if (onComplete != null)
            {
                // The handler runs only when there is no error response and there is a result;
                // otherwise it is skipped, and the caller gets no call on failure.
                if (client.ErrorResponse == null)
                {
                    if (PuzzleService.PuzzleStart != null)
                    {
                        onComplete(PuzzleService.PuzzleStart);
                    }
                }
            }
        }

        /// <summary>
        /// helpデータを取ってくる. missていたら取ってくる
        /// </summary>
        /// <param name="onComplete">完了ハンドラ</param>
        public static IEnumerator RequestGetHelperList(Action<PuzzleHelper, bool> onComplete = null)
        {
            var client = new SimpleHttpClient<PuzzleHelper>(
                    endpoint: "puzzle/helper/list",
                    mask: InteractableMask.None,
                    IsDrawScreenMask: ScreenMask.None
                );

            yield return client.Get();
            if (onComplete != null)
            {
                // The handler also receives client.IsCache, and it is called even when Result is
                // null.
                onComplete(client.Result, client.IsCache);
            }
        }

        public static void ClearGetHelperListCache()
        {
            // The key must match the endpoint string that RequestGetHelperList uses.
            HttpClient.HttpCache.RemoveCache("puzzle/helper/list");
        }

        /// <summary>
        /// ヘルパーの使用を通知
        /// </summary>
        public static IEnumerator RequestPostUseHelper()
        {
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "puzzle/helper/use",
                mask: InteractableMask.Connecting
            );
            // Takes the puid from stored user data rather than from a parameter, so the stored
            // puzzle entry must be loaded.
            client.Parameters["puzzle_uniq_id"] = UserService.StoredData.puzzle.puid.ToString();
            yield return client.Post();
        }

        public static IObservable<PuzzleRanking> RequestGetRankingAsObservable(long stage_id)
        {
            // Wraps the private coroutine, so each subscription sends one request and receives one
            // value, possibly null, followed by completion.
            return Observable
                .FromCoroutine<PuzzleRanking>((observer) => RequestGetRanking(observer: observer, stage_id: stage_id));
        }


        private static IEnumerator RequestGetRanking(IObserver<PuzzleRanking> observer, long stage_id )
        {
            // The stage id is appended to the path, e.g. stage 101 requests "puzzle/ranking/101".
            var client = new SimpleHttpClient<PuzzleRanking>(
                endpoint: "puzzle/ranking/" + stage_id.ToString(),
                mask: InteractableMask.None,
                IsDrawScreenMask: ScreenMask.None
                );

            yield return client.Get();
            // OnNext always fires, with null if the request produced no result; this coroutine
            // never calls OnError.
            observer.OnNext(client.Result);
            observer.OnCompleted();
        }
    }
}
