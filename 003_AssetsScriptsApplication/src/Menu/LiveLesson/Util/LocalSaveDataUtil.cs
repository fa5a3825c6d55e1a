using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.LiveLesson.Util
{
    /// <summary>
    /// What the lesson keeps on the device: which stages' briefings have been read (a stage not
    /// read yet shows as new) and the stage chosen last in each chapter.
    /// </summary>
    public static class LocalSaveDataUtil
    {
        private const string StageAlreadyReadPrefix = "LiveLessonStageRead_";

        private const string ChapterLastSelectStagePrefix = "LiveLessonChapterLastStage_";

        public static bool IsStageAlreadyRead(long stageId)
        {
            return Singleton<LocalSaveData>.Instance.GetSaveDataBool(StageAlreadyReadPrefix + stageId);
        }

        public static void SetStageAlreadyRead(long stageId, bool isRead)
        {
            Singleton<LocalSaveData>.Instance.SetSaveData(StageAlreadyReadPrefix + stageId, isRead);
        }

        /// <summary>
        /// The stage chosen last in the chapter; 0 when none was.
        /// </summary>
        public static long GetChapterLastSelectStage(long chapterId)
        {
            return Singleton<LocalSaveData>.Instance.GetSaveDataLong(ChapterLastSelectStagePrefix + chapterId);
        }

        /// <summary>
        /// Kept under the chapter the stage belongs to.
        /// </summary>
        public static void SetChapterLastSelectStage(long stageId)
        {
            var stage = MasterUtil.GetStage(stageId);
            if (stage == null)
            {
                return;
            }
            Singleton<LocalSaveData>.Instance.SetSaveData(ChapterLastSelectStagePrefix + stage.chapter_id, stageId);
        }
    }
}
