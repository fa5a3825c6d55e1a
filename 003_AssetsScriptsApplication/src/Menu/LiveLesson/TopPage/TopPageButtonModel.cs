/*
 * Wraps the quest shown on one top-page button and answers questions about it through four
 * injected master repositories: title and subtitle, whether it is locked and what the lock dialog
 * says, the latest chapter, the banner resource id and the campaign type. Instances come only from
 * Create, which takes the scene's current quest of a given type. When the scene has none, Create
 * falls back to a quest id read from a constant keyed by that type and marks the model
 * unspecified, which makes it locked.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Campaigns;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.Service;
using I2.Loc;
using Quanonia;

namespace Assets.Scripts.Application.Menu.LiveLesson.TopPage
{
    public class TopPageButtonModel
    {
        /// <summary>
        /// The title term is handed back raw for the dialog to localize, while the description
        /// terms are resolved here through ScriptLocalization.
        /// </summary>
        private const string LabelUnspecifiedQuestTitleTerm = "LiveLesson/LabelUnspecifiedQuestTitle";
        private const string LabelUnspecifiedQuestDescriptionTerm = "LiveLesson/LabelUnspecifiedQuestDescription";
        private const string LabelUnlockLevelNotReachedDescriptionFormatTerm = "LiveLesson/LabelUnlockLevelNotReachedDescriptionFormat";

        private readonly IMasterCampaignRepository masterCampaignRepository;
        private readonly IMasterQuestRepository masterQuestRepository;
        private readonly IMasterChapterRepository masterChapterRepository;
        private readonly IMasterCampaignChapterRepository masterCampaignChapterRepository;
        private Quest _quest;

        /// <summary>
        /// Private, so Create is the only way in; Create sets Quest and IsUnspecified in an object
        /// initializer right after construction.
        /// </summary>
        private TopPageButtonModel(
            IMasterCampaignRepository masterCampaignRepository,
            IMasterQuestRepository masterQuestRepository,
            IMasterChapterRepository masterChapterRepository,
            IMasterCampaignChapterRepository masterCampaignChapterRepository)
        {
            if (masterCampaignRepository == null)
            {
                throw new ArgumentNullException("masterCampaignRepository");
            }

            if (masterQuestRepository == null)
            {
                throw new ArgumentNullException("masterQuestRepository");
            }

            if (masterChapterRepository == null)
            {
                throw new ArgumentNullException("masterChapterRepository");
            }

            if (masterCampaignChapterRepository == null)
            {
                throw new ArgumentNullException("masterCampaignChapterRepository");
            }

            this.masterCampaignRepository = masterCampaignRepository;
            this.masterQuestRepository = masterQuestRepository;
            this.masterChapterRepository = masterChapterRepository;
            this.masterCampaignChapterRepository = masterCampaignChapterRepository;
        }

        public Quest Quest
        {
            get { return _quest; }
            set { _quest = value; }
        }

        /// <summary>
        /// True only when Create had to substitute the fallback quest. It drives IsLock and both
        /// lock-dialog properties.
        /// </summary>
        public bool IsUnspecified { get; private set; }

        /// <summary>
        /// Title and SubTitle read Quest directly. Create never builds a model with a null Quest,
        /// but the public setter can still replace it.
        /// </summary>
        public string Title
        {
            get { return Quest.name; }
        }

        public string SubTitle
        {
            get { return Quest.description; }
        }

        /// <summary>
        /// Locked when unspecified, or when the quest's unlock level is strictly greater than the
        /// user's level. For example, unlock level 10 with user level 9 is locked, and user level
        /// 10 is not.
        /// </summary>
        public bool IsLock
        {
            get
            { 
                if(IsUnspecified)
                {
                    return true;
                }
                if(MasterUtil.GetQuestUnlockLevel(Quest.id) > UserService.User.level)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Non-empty only for unspecified quests. TopPageController uses the empty value to choose
        /// the unlock dialog instead of the titled OK dialog.
        /// </summary>
        public string LockDialogTitleTerm
        {
            get
            {
                if(IsUnspecified)
                {
                    return LabelUnspecifiedQuestTitleTerm;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors IsLock case by case. The unspecified text comes first; otherwise the unlock
        /// level is put into the format when the user is below it. Unlocked quests give an empty
        /// string.
        /// </summary>
        public string LockDialogDescription
        {
            get
            {
                if(IsUnspecified)
                {
                    return ScriptLocalization.Get(LabelUnspecifiedQuestDescriptionTerm);
                }
                var level = MasterUtil.GetQuestUnlockLevel(Quest.id);
                if(level > UserService.User.level)
                {
                    return string.Format(ScriptLocalization.Get(LabelUnlockLevelNotReachedDescriptionFormatTerm), level);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// GetLatestChapter is called with its default fallback, so 0 comes back only when the
        /// quest has no chapters at all. isSmall chooses between TopSmallResourceId and
        /// TopResourceId.
        /// </summary>
        public long GetTextureResourceId(bool isSmall, DateTime dateTime, Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            var chapter = GetLatestChapter(dateTime, storedData);
            if (!chapter.HasValue)
            {
                return 0;
            }

            if (isSmall)
            {
                return chapter.Value.TopSmallResourceId;
            }
            return chapter.Value.TopResourceId;
        }

        public long GetBannerTargetId(DateTime dateTime, Proto.StoredData storedData)
        {
            return GetTextureResourceId(false, dateTime, storedData);
        }

        /// <summary>
        /// Picks the last selectable chapter in the order the repository returns them. When none is
        /// selectable, it returns either the quest's last chapter or null, as the flag decides.
        /// </summary>
        public MasterChapter? GetLatestChapter(DateTime dateTime, Proto.StoredData storedData, bool returnDefaultIfNotSelectable = true)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            // Materialized once, so the length check and the last index come from the same
            // enumeration.
            var currentChapters = masterChapterRepository.GetSelectableChapters(Quest.id, dateTime, storedData).ToArray();
            // 今開放中のストーリーが1つもない場合は最後に開放したストーリーを返す
            if (currentChapters.Length == 0)
            {
                if (returnDefaultIfNotSelectable)
                {
                    // The cast to MasterChapter? makes LastOrDefault return null for a quest with
                    // no chapters, not a zero-filled struct.
                    return masterChapterRepository.GetByQuestId(Quest.id)
                        .Select(x => (MasterChapter?)x)
                        .LastOrDefault();
                }
                return null;
            }
            return currentChapters[currentChapters.Length - 1];
        }

        /// <summary>
        /// Pure delegation: the campaign repository works out the type from the quest id with help
        /// from the other three repositories.
        /// </summary>
        public MasterUtil.CampaignType GetCampaign(DateTime dateTime, Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            return masterCampaignRepository.GetCampaignTypeByQuest(
                Quest.id,
                dateTime,
                storedData,
                masterChapterRepository,
                masterCampaignChapterRepository,
                masterQuestRepository);
        }

        /// <summary>
        /// The repository checks are repeated here so that a null fails before any quest lookup. A
        /// null return means no quest could be found, and the button controller then hides itself.
        /// </summary>
        public static TopPageButtonModel Create(
            LiveLessonSceneModel sceneModel,
            MasterUtil.QuestType type,
            IMasterCampaignRepository masterCampaignRepository,
            IMasterQuestRepository masterQuestRepository,
            IMasterChapterRepository masterChapterRepository,
            IMasterCampaignChapterRepository masterCampaignChapterRepository)
        {
            if (masterCampaignRepository == null)
            {
                throw new ArgumentNullException("masterCampaignRepository");
            }

            if (masterQuestRepository == null)
            {
                throw new ArgumentNullException("masterQuestRepository");
            }

            if (masterChapterRepository == null)
            {
                throw new ArgumentNullException("masterChapterRepository");
            }

            if (masterCampaignChapterRepository == null)
            {
                throw new ArgumentNullException("masterCampaignChapterRepository");
            }

            var quest = sceneModel.GetCurrentQuest(type);
            var isUnspecified = false;
            // サーバーがまだオープン中、またはプレイ可能なクエストタイプに
            // 対応したデータを返せていない環境では特定のクエストが返って来ず、
            // クエストがNullのため仮でデフォルトのクエストを指定し
            // 進行状況は反映しないが表示できるようにする(未指定状態)
            if (quest == null)
            {
                // The constant key is the format filled with the integer value of the quest type,
                // and 0 is used when that constant is absent. If the resulting id names no quest,
                // Create gives up and returns null.
                var id = MasterUtil.GetConstantValue(
                    string.Format(ConstantKeyString.unspecifiedQuestIdTypeFormat, (int)type),
                    0L);
                quest = MasterUtil.GetQuest(id);
                if (quest == null)
                {
                    return null;
                }
                isUnspecified = true;
            }

            return new TopPageButtonModel(
                masterCampaignRepository,
                masterQuestRepository,
                masterChapterRepository,
                masterCampaignChapterRepository)
            {
                Quest = quest,
                IsUnspecified = isUnspecified
            };
        }
    }
}
