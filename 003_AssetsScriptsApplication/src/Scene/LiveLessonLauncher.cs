/*
 * Decides where the live lesson flow goes. The launcher shows an empty scene and, unless the model
 * already came through it, jumps to a sequence chosen from the current quest. Event quests whose
 * feature type is in FeatureSequenceNames get their own sequence, and every other case, including
 * a null model, goes to "livelesson". The model is marked IsViaLauncher and passed on, so the next
 * entry returns without jumping again.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.LiveLesson;

namespace Assets.Scripts.Application.Scene
{
    public class LiveLessonLauncher : BranchBase<LiveLessonSceneModel>
    {
        public LiveLessonLauncher(State st = State.Next, string jump = null) :
            base(st, jump)
        {
            // 何も映さないシーンに遷移させる
            SetSceneName(EmptyScene);
        }

        protected override void Branch(LiveLessonSceneModel arg)
        {
            // ランチャーから遷移してきたときは何もしない
            if (arg != null && arg.IsViaLauncher)
            {
                return;
            }

            // The sequence is chosen from the original argument, so a null arg gives the default
            // before a TopPage model is created below.
            SetState(State.Jump, GetNextSequenceName(arg));

            // 遷移先を決める
            if (arg == null)
            {
                arg = LiveLessonSceneModel.Create(LiveLessonSceneModel.Mode.TopPage);
                SetSceneArg(arg);
            }
            arg.IsViaLauncher = true;
            SetJumpArg(arg);
        }


        private static string GetNextSequenceName(LiveLessonSceneModel model)
        {
            if (model == null)
            {
                return DefaultSequenceName;
            }
            var quest = model.CurrentQuest;
            if (quest == null)
            {
                return DefaultSequenceName;
            }
            // For example, a quest of type Event whose feature has type Event02 leads to
            // "eventlivelesson02", while a non-event quest stops here with the default.
            if ((int) quest.type != (int) MasterUtil.QuestType.Event)
            {
                return DefaultSequenceName;
            }
            var feature = MasterUtil.GetFeatureByFeatureId(quest.feature_id);
            if (feature == null)
            {
                return DefaultSequenceName;
            }
            var featureType = (MasterUtil.FeatureType) feature.type;
            string sequenceName;
            if (!FeatureSequenceNames.TryGetValue(featureType, out sequenceName))
            {
                return DefaultSequenceName;
            }
            return sequenceName;
        }


        private const string DefaultSequenceName = "livelesson";

        /// <summary>
        /// 強制的に起動するイベントごとのシーケンス
        /// </summary>
        private static readonly Dictionary<MasterUtil.FeatureType, string> FeatureSequenceNames =
            new Dictionary<MasterUtil.FeatureType, string>
            {
                {MasterUtil.FeatureType.Event01, "eventlivelesson01"},
                {MasterUtil.FeatureType.Event02, "eventlivelesson02"},
                {MasterUtil.FeatureType.Event03, "eventlivelesson03"},
            };
    }
}
