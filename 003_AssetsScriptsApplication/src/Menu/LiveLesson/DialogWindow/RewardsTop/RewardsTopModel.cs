/*
 * Holds what the rewards dialog displays: either a stage together with its chapter, or an encore
 * with no chapter, with text getters that fall back to an empty string.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop
{
    using Quanonia;

    public class RewardsTopModel
    {
        #region public
        public Quanonia.Stage Stage { get; private set; }
        public Encore Encore { get; private set; }

        public Quanonia.Chapter Chapter { get; private set; }
        

        public string ChapterName
        {
            get
            {
                if (this.Chapter == null)
                {
                    return string.Empty;
                }
                return this.Chapter.name;
            }
        }

        /// <summary>
        /// Prefers the stage name, then the encore name, and is empty when neither is set.
        /// </summary>
        public string StageDescription
        {
            get
            {
                if (this.Stage != null)
                {
                    return this.Stage.name;
                }
                if (this.Encore != null)
                {
                    return this.Encore.name;
                }
                return string.Empty;
            }
        }
        #endregion

        #region protected
        /// <summary>
        /// Protected, so models come only from the Create methods, which return null for null
        /// input.
        /// </summary>
        protected RewardsTopModel()
        {
            this.Stage = null;

            this.Encore = null;
        }
        #endregion

        static public RewardsTopModel Create(Quanonia.Stage stage)
        {
            if (stage == null) return null;

            // The chapter is looked up from the stage's chapter_id, so ChapterName is empty if
            // that lookup yields null.
            var model = new RewardsTopModel()
            {
                Stage = stage,
                Chapter = MasterUtil.GetChapter(stage.chapter_id),
            };

            return model;
        }

        static public RewardsTopModel Create(Quanonia.Encore encore, long chapterId)
        {
            if (encore == null) return null;

            var model = new RewardsTopModel()
            {
                Encore = encore,
            };

            return model;
        }
    }
}
