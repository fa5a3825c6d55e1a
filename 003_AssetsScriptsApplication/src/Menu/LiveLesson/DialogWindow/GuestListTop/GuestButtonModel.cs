/*
 * Wraps one Proto.ListUser entry and its position in a shared GuestListContainer, and supplies
 * display strings and selection state to GuestButtonController. Values are read from ListUser on
 * each access rather than stored. IsSelection compares this Index with the container's Index, so
 * every model in one list shares a single selection.
 */
using System.Linq;
using Assets.Scripts.Application.Service;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop
{
    public class GuestButtonModel
    {
        /// <summary>
        /// Localization term for the level format. Both level texts fall back to "Lv.{0}" when the
        /// term has no translation.
        /// </summary>
        private const string LabelLevelTeam = "LabelLv";

        /// <summary>
        /// Protected, so instances come from Create, which returns null for a null container or
        /// user.
        /// </summary>
        protected GuestButtonModel()
        {
        }

        public LiveLessonSceneModel.GuestListContainer Container { get; private set; }


        public Proto.ListUser ListUser { get; private set; }

        public int Index { get; private set; }

        public Dorvatro.Card Card
        {
            get => ListUser.leader;
        }

        public long Level
        {
            get => ListUser.level;
        }

        public string LevelText
        {
            get
            {
                // With no translation, a Level of 12 gives "Lv.12".
                if (!LocalizationManager.TryGetTermTranslation(LabelLevelTeam, out var result))
                {
                    result = "Lv.{0}";
                }

                return string.Format(result, Level);
            }
        }

        public string Name
        {
            get => ListUser.name;
        }

        public string LastLoginDateText
        {
            get => AppTimeUtil.GetLastLoginDateString(ListUser.last_login_ts);
        }

        public Quanonia.ActiveSkill ActiveSkill
        {
            get
            {
                // Returns null when the card has no property entry or no active skills; otherwise
                // returns the first skill in the list.
                var cardProperty = MasterUtil.GetCardProperty(Card);
                if (cardProperty == null) return null;

                var first = MasterUtil.GetCardActiveSkillList(cardProperty).FirstOrDefault();
                if (first == null) return null;

                return first;
            }
        }

        public string SkillName
        {
            get
            {
                var skill = ActiveSkill;
                // A missing skill shows as an empty name and, through SkillLevel, as level 0, so
                // SkillLevelText still formats, for example as "Lv.0".
                if (skill == null) return string.Empty;
                return skill.name;
            }
        }

        public long SkillLevel
        {
            get
            {
                var skill = ActiveSkill;
                if (skill == null) return 0;
                return skill.level;
            }
        }

        public string SkillLevelText
        {
            get
            {
                if (!LocalizationManager.TryGetTermTranslation(LabelLevelTeam, out var result))
                {
                    result = "Lv.{0}";
                }

                return string.Format(result, SkillLevel);
            }
        }

        public string Comment
        {
            get => ListUser.comment;
        }

        public bool IsSelection
        {
            get => Container.Index == Index;
            set
            {
                // Writing false is ignored, so a row can't clear the selection; only setting
                // another row to true moves it.
                if (!value) return;
                Container.Index = Index;
            }
        }
        
        public enum FollowType
        {
            NotFollow,
            Followed,
            Follower,
            MutualFollow,
        }
        
        public FollowType Follow
        {
            get
            {
                // ブロック
                var isBlock = ListUser.block != 0;
                // Any nonzero block overrides the follow flags and yields NotFollow.
                if (isBlock) return FollowType.NotFollow;

                // フォロー状況
                var isFollow = ListUser.follow != null &&
                               ListUser.follow.uid == UserService.User.uid;
                // isFollow, just above, is true only when ListUser.follow is non-null and its uid
                // matches the current user's uid; isFollower is true for any nonzero flag.
                var isFollower = ListUser.isFollower != 0;

                // Both flags give MutualFollow; isFollow alone gives Followed, isFollower alone
                // gives Follower, and neither gives NotFollow.
                if (isFollow && isFollower)
                    return FollowType.MutualFollow;
                
                if (isFollow)
                    return FollowType.Followed;
                
                if (isFollower)
                    return FollowType.Follower;

                return FollowType.NotFollow;
            }
        }

        /// <summary>
        /// Returns null for a null container or user; index is stored as given, with no range
        /// check.
        /// </summary>
        public static GuestButtonModel Create(LiveLessonSceneModel.GuestListContainer container, Proto.ListUser listUser, int index)
        {
            if (container == null ||
                listUser == null)
                return null;

            var model = new GuestButtonModel()
            {
                Container = container,
                ListUser = listUser,
                Index = index
            };
            return model;
        }

    }
}
