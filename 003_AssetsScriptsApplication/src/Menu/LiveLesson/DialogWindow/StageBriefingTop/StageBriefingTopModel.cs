/*
 * Builds the briefing-dialog model for one stage. Create looks up the user's progress for the
 * stage and the stage's chapter master once, and the read-only properties then derive the display
 * values from those three references. The unit-list state comes from the base class constructor,
 * which runs before Create's object initializer assigns Stage, UserStage and Chapter.
 */
using Assets.Scripts.Application.Service;
using Quanonia;
using Dorvatro;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public class StageBriefingTopModel : StageBriefingTopModelBase
    {
        /// <summary>
        ///     <para>model オブジェクトを作成します。</para>
        /// </summary>
        protected StageBriefingTopModel()
        {
        }

        /// <summary>
        ///     <para>ステージのマスタです。</para>
        /// </summary>
        public Quanonia.Stage? Stage { get; protected set; }

        /// <summary>
        ///     <para>ユーザーステージ情報です。</para>
        /// </summary>
        public Dorvatro.Stage? UserStage { get; protected set; }

        /// <summary>
        ///     <para>回あたりのマスタです。</para>
        /// </summary>
        public Quanonia.Chapter? Chapter { get; protected set; }

        /// <summary>
        ///     <para>ステージID を取得します。</para>
        /// </summary>
        public override long StageId => Stage.id;

        /// <summary>
        ///     <para>ステージ名を取得します。</para>
        /// </summary>
        public override string Name => Stage.name;

        /// <summary>
        ///     <para>ステージの追加情報（AP消費量）を取得します。</para>
        /// </summary>
        public override string Information => MasterUtil.GetMissionLimitStringFromStage(Stage);

        /// <summary>
        ///     <para>章名を取得します。</para>
        /// </summary>
        public override string ChapterName => Chapter.name;

        /// <summary>
        ///     <para>ステージの説明テキストを取得します。</para>
        /// </summary>
        public override string StageDescription => MasterUtil.GetStageDescription(Stage.id);

        /// <summary>
        ///     <para>クリア済みかを取得します。</para>
        /// </summary>
        public bool IsCleared => UserStage != null && UserStage.status == 2;

        /// <summary>
        ///     <para>スコアを取得します。</para>
        ///     <para>未クリアの場合は出現レベルを取得します。</para>
        /// </summary>
        public long Score
        {
            get
            {
                // Without a stage master there is nothing to report, so the score is 0 whatever
                // the user data holds.
                if (Stage == null)
                {
                    return 0;
                }

                // A cleared stage shows the user's own score. Otherwise the stage's rank_score_d
                // is used: an uncleared stage with rank_score_d 12000 yields 12000 here and
                // "12,000" in ScoreText.
                if (IsCleared)
                {
                    return UserStage == null ? 0 : UserStage.score;
                }

                return Stage.rank_score_d;
            }
        }

        /// <summary>
        ///     <para>表示用にフォーマットしたスコア文字列を取得します。</para>
        /// </summary>
        public string ScoreText => string.Format("{0:#,0}", Score);

        /// <summary>
        ///     <para>クリア時のランクを取得します。</para>
        ///     <para>スコアを参照しているため正確でない場合があります。</para>
        /// </summary>
        public Service.LiveLessonService.Rank Rank => Service.LiveLessonService.GetUserStageRank(UserStage);

        /// <summary>
        ///     <para>model オブジェクトを作成します。</para>
        /// </summary>
        /// <returns>作成した model オブジェクトです。</returns>
        public static StageBriefingTopModel? Create(Quanonia.Stage? stage)
        {
            // A null stage yields no model at all, so callers must handle a null result rather
            // than a model with empty fields.
            if (stage == null)
            {
                return null;
            }

            // The protected constructor is only reached through here. UserStage is nullable; a
            // null value makes IsCleared false and is passed unchanged to GetUserStageRank for
            // Rank.
            return new StageBriefingTopModel
            {
                Stage = stage,
                UserStage = Service.LiveLessonService.GetUserStage(stage.id),
                Chapter = MasterUtil.GetChapter(stage.chapter_id)
            };
        }
    }
}
