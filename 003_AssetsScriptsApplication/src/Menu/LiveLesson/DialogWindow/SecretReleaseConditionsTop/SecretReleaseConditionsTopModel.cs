/*
 * Builds the text that describes how a secret stage is unlocked. Create pairs a stage with the
 * chapter looked up from it, and the properties compute their strings on each read.
 * ReleaseCondition switches on the stage's secret unlock type and hands off to one of three
 * formatters, each of which fills a localized template. The stage and member formatters return an
 * empty string when a translation term is missing. An unknown unlock type also yields an empty
 * string.
 */
using UniRx;
using UnityEngine;
using Quanonia;
using Assets.Scripts.Application.Service;
using static Assets.Scripts.Application.Service.LiveLessonService;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.SecretReleaseConditionsTop
{
    public class SecretReleaseConditionsTopModel
    {
        #region Constant

        private const string LabelSecretReleaseConditionStageFormatTerm = "LiveLesson/LabelSecretReleaseConditionStageFormat";
        private const string LabelSecretReleaseConditionMemberFormat = "LiveLesson/LabelSecretReleaseConditionMemberFormat";
        private const string LabelSecretReleaseConditionAllStageFormat = "LiveLesson/LabelSecretReleaseConditionAllStageFormat";
        /// <summary>
        /// Member ids are zero-padded to at least three digits to build the name term, so id 7
        /// becomes "Label_CharacterName_007".
        /// </summary>
        private const string MemberNameLabelFormat = "Label_CharacterName_{0:D3}";

        #endregion Constant

        #region Constructor

        /// <summary>
        /// Instances come from Create, which fills Stage and Chapter. The protected constructor
        /// keeps outside code, other than subclasses, from building one with both left unset.
        /// </summary>
        protected SecretReleaseConditionsTopModel()
        {
        }

        #endregion Constructor



        #region Property

        public Stage Stage { get; private set; }
        private Chapter Chapter { get; set; }

        /// <summary>
        /// Chapter is resolved once in Create, so this name reflects the chapter lookup made when
        /// the model was built.
        /// </summary>
        public string ChapterName
        {
            get
            {
                return this.Chapter.name;
            }

        }

        public string StageDescription
        {
            get
            {
                return MasterUtil.GetStageDescription(this.Stage.id);
            }
        }

        /// <summary>
        /// This is recomputed on every read. The text therefore follows the current translation
        /// and, for the member case, the user's current oshimen_id.
        /// </summary>
        public string ReleaseCondition
        {
            get
            {
                return GetReleaseCondition(this.Stage);
            }
        }

        #endregion Property


        #region Method

        /// <summary>
        /// Returns null for a null stage, so callers must check the result before reading any
        /// property.
        /// </summary>
        public static SecretReleaseConditionsTopModel Create(Stage stage)
        {
            if (stage == null)
            {
                return null;
            }

            SecretReleaseConditionsTopModel model = new SecretReleaseConditionsTopModel()
            {
                Stage = stage,
                Chapter = MasterUtil.GetChapterFromStage(stage),
            };

            return model;
        }

        private static string GetReleaseCondition(Stage stage)
        {
            // How secret_unlock_condition is read depends on the type. It is cast to a Rank for
            // Stage and AllStage, and passed through as a dear point amount for DearPoint.
            switch ((MasterUtil.StageSecretUnlockType)stage.secret_unlock_type)
            {
                case MasterUtil.StageSecretUnlockType.Stage:
                    return GetReleaseConditionStage(stage.unlock_stage_id, (Rank)stage.secret_unlock_condition);

                case MasterUtil.StageSecretUnlockType.DearPoint:
                    return GetReleaseConditionDearPoint(stage.secret_member_id, stage.secret_unlock_condition);

                case MasterUtil.StageSecretUnlockType.AllStage:
                    return GetReleaseConditionAllStage((Rank)stage.secret_unlock_condition);

                default:
                    return string.Empty;
            }
        }

        private static string GetReleaseConditionStage(long stageId, Rank rank)
        {
            string labelFormat;
            // A missing template term gives an empty condition string instead of an exception.
            if (!I2.Loc.LocalizationManager.TryGetTermTranslation(LabelSecretReleaseConditionStageFormatTerm, out labelFormat))
            {
                return string.Empty;
            }

            string stageDescription = MasterUtil.GetStageDescription(stageId);

            // The template receives the required stage's description at {0} and the Rank enum name
            // at {1}.
            return string.Format(labelFormat, stageDescription, rank.ToString());
        }

        private static string GetReleaseConditionDearPoint(long memberId, long dearPoint)
        {
            string labelFormat;
            if (!I2.Loc.LocalizationManager.TryGetTermTranslation(LabelSecretReleaseConditionMemberFormat, out labelFormat))
            {
                return string.Empty;
            }

            // A member id of 0 falls back to the user's oshimen_id, so the condition then names
            // that member.
            if (memberId == 0)
            {
                memberId = UserService.User.oshimen_id;
            }
            string memberName;
            if (!I2.Loc.LocalizationManager.TryGetTermTranslation(string.Format(MemberNameLabelFormat, memberId), out memberName))
            {
                return string.Empty;
            }

            // The template receives the member's localized name at {0} and the required dear point
            // value at {1}.
            return string.Format(labelFormat, memberName, dearPoint);
        }

        private static string GetReleaseConditionAllStage(Rank rank)
        {
            // This branch uses ScriptLocalization.Get rather than TryGetTermTranslation, so it has
            // no early empty return. The template receives only the rank name at {0}.
            string labelFormat = I2.Loc.ScriptLocalization.Get(LabelSecretReleaseConditionAllStageFormat);

            return string.Format(labelFormat, rank.ToString());
        }

        #endregion Method
    }
}
