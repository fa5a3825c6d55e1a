/*
 * Answers chapter and stage progress questions from UserService.StoredData and master data.
 * Chapter and stage checks look up the user's record by id and compare its numeric status with
 * thresholds: 1 means open, and 2 or above means cleared. GetChapterParcent walks a chapter's
 * master stage list, converts each stage's user rank to a percentage through MasterUtil, and
 * averages the results. IsStageSelectable falls back to the master unlock_stage_id when the user
 * has no record for a stage.
 */
using Quanonia;
using Dorvatro;
using System.Linq;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;
using Proto;

namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// リブレ管理
    /// </summary>
    public static class LiveLessonService
    {
        #region Status
        /// <summary>
        /// ステージのステータス
        /// </summary>
        public enum StageStatus
        {
            /// <summary>
            /// 開放されている
            /// </summary>
            Open = 1,
            /// <summary>
            /// クリア済み
            /// </summary>
            Clear,
        }
        /// <summary>
        /// チャプターの開放状況
        /// </summary>
        public enum ChapterState
        {
            //保持していない場合
            None = 0,
            //開放されている
            Open = 1,
            //チャプターのステージが全てクリアされている
            Clear = 2,
            //complete
            Complete = 3,
            //パーフェクト
            Perfect = 4,
        }

        /// <summary>
        /// ランク情報
        /// </summary>
        public enum Rank
        {
            None = 0,
            D = 1,
            C = 2,
            B = 3,
            A = 4,
            S = 5,
        }
        #endregion

        #region Chapter
        /// <summary>
        /// 指定チャプターがユーザに登録されているかを判定
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool IsChapterUnlocked(long chapterId)
        {
            // GetUserChapter already excludes chapters with status below 1, so this is true
            // exactly when a chapter record with status 1 or above exists.
            return GetUserChapter(chapterId) != null;
        }

        /// <summary>
        /// 指定チャプターが開かれているかを判定
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool IsChapterOpened(long chapterId)
        {
            var chapter = GetUserChapter(chapterId);
            if (chapter == null)
                return false;

            // Because GetUserChapter filters on status >= 1, any chapter reaching this line
            // passes, and the result matches IsChapterUnlocked.
            return chapter.status >= 1;
        }

        /// <summary>
        /// 指定チャプターがクリア済みかを判定
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool IsChapterCleard(long chapterId)
        {
            var chapter = GetUserChapter(chapterId);
            if (chapter == null)
                return false;

            // Any status of 2 or above counts as cleared.
            return chapter.status >= 2;
        }

        /// <summary>
        /// 指定IDのチャプターを取得
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static Dorvatro.Chapter GetUserChapter(long chapterId)
        {
            // Returns the first record with this chapter id whose status is at least 1, or null;
            // records with status 0 are treated as absent.
            return UserService.StoredData.chapter.FirstOrDefault(chapter => chapter.chapter_id == chapterId && chapter.status >= 1);
        }

        /// <summary>
        /// 指定チャプターの進度をstageのランク情報から取得
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static int GetChapterParcent(long chapterId)
        {
            var totalUnlockCount = 0;
            var totalParcent = 0;
            var stagePercentages = MasterUtil.CreateStageRankPercents();
            // Every master stage of the chapter is included. Stages the user has no record for are
            // counted with Rank.None.
            var stageList = MasterUtil.GetStageList(chapterId);
            //全ステージログを確認
            foreach (var stage in stageList)
            {
                //ステージの進度を判定
                LiveLessonService.Rank rank = GetUserStageRank(stage.id);
                totalParcent += MasterUtil.GetStagePercentFromRank(rank, stagePercentages);
                totalUnlockCount++;
            }
            //ステージの進度が０でない場合
            if (totalUnlockCount != 0)
            {
                //進度を算出して返す
                return totalParcent / totalUnlockCount;
            }
            // An empty stage list yields 0 instead of dividing by zero.
            return 0;
        }
        #endregion

        #region Stage

        /// <summary>
        /// 指定ステージが開かれているかを判定
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static bool IsStageOpened(long stageId)
        {
            var stage = GetUserStage(stageId);
            if (stage == null)
                return false;

            // GetUserStage does not filter on status, so a stored stage with status 0 is found but
            // reported as not opened.
            return stage.status >= 1;
        }

        /// <summary>
        /// 指定ステージがクリア済みかを判定
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static bool IsStageCleard(long stageId)
        {
            var stage = GetUserStage(stageId);
            if (stage == null)
                return false;

            return stage.status >= 2;
        }

        /// <summary>
        /// 指定ステージが選択可能かを判定
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static bool IsStageSelectable(long stageId)
        {
            Dorvatro.Stage stage = GetUserStage(stageId);
            if (stage != null)
            {
                // Any stored stage record makes the stage selectable, whatever its status.
                return true;
            }

            // Without a user record, the master stage decides; a null master means stored and
            // master data disagree.
            Quanonia.Stage masterStage = MasterUtil.GetStage(stageId);
            if (masterStage == null)
            {
                // runtime データとマスタが不整合を起こしている
                return false;
            }

            // マスタ上の開放条件を確認
            if (masterStage.unlock_stage_id == 0)
            {
                // An unlock_stage_id of 0 means there is no prerequisite, so the stage is
                // selectable from the start.
                return true;
            }
            else
            {
                // Otherwise the prerequisite stage must be cleared. For example, with
                // unlock_stage_id 12 this stage becomes selectable once the user's stage 12 has
                // status 2 or higher.
                return IsStageCleard(masterStage.unlock_stage_id);
            }
        }

        /// <summary>
        /// 指定ステージのアドベンチャーシーンを読んだかどうかを判定
        /// </summary>
        /// <param name="stageId"></param>
        /// <param name="isBefore"></param>
        /// <returns></returns>
        public static bool IsStageAdventureReaded(long stageId, bool isBefore)
        {
            Dorvatro.Stage stage = GetUserStage(stageId);
            if (stage == null)
                return false;
            if (isBefore)
                return false;
            return false;
        }

        /// <summary>
        /// 指定IDのステージを取得
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static Dorvatro.Stage GetUserStage(long stageId)
        {
            // Matches any status and returns the first record, or null. StoredData and its stage
            // list must be non-null.
            return UserService.StoredData.stage.FirstOrDefault(stage => stage.stage_id == stageId);
        }

        /// <summary>
        /// 指定ステージのユーザランクを取得
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static LiveLessonService.Rank GetUserStageRank(long stageId)
        {
            // A missing user stage yields Rank.None through the overload below.
            return GetUserStageRank(GetUserStage(stageId));
        }

        /// <summary>
        /// 指定ランクをユーザランクに変換して返却
        /// </summary>
        /// <param name="userStage"></param>
        /// <returns></returns>
        public static LiveLessonService.Rank GetUserStageRank(Dorvatro.Stage userStage)
        {
            if (userStage == null)
                return LiveLessonService.Rank.None;

            // No range check is made: stored values 0 to 5 map to None and D through S, and any
            // other integer becomes an unnamed Rank value.
            return (LiveLessonService.Rank)userStage.rank;
        }
        #endregion
    }
}
