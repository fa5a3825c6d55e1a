/*
 * Builds the album's group-story catalogue. It keeps each story group whose open/close window
 * contains the current time, and lists that group's member character ids and its published group
 * stories. Each story's open, lock and new state comes from the player's stored story records.
 * MakeData runs once from Initialize and then derives per-group totals (newNum, isNew, isLock)
 * from the finished story list. UpdatePlayed and UpdateLocked edit those same objects afterwards,
 * and IsExistNew reads newNum across all groups.
 */
using Quanonia;
using Dorvatro;
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Album.DB
{
    public class AlbumDBGroup
    {
        /// <summary>
        /// Groups in master order; filled only by MakeData and never cleared before a refill.
        /// </summary>
        private List<AlbumDBGroup.GroupListData> groupList = new List<AlbumDBGroup.GroupListData>();

        public AlbumDBGroup()
        {
        }

        /// <summary>
        /// Calling this more than once appends another full copy of the groups.
        /// </summary>
        public void Initialize(bool noAlbumScene = false)
        {
            this.MakeData(noAlbumScene);
        }

        ~AlbumDBGroup()
        {
            foreach (AlbumDBGroup.GroupListData group in this.groupList)
                group.characterList.Clear();
            this.groupList.Clear();
        }

        public List<AlbumDBGroup.GroupListData> GetList()
        {
            return this.groupList;
        }

        public AlbumDBGroup.GroupListData GetGroupListData(long masterStoryGroupID)
        {
            // Returns the first group with that id, or null.
            return this.groupList.Find(d => d.storyGroupID == masterStoryGroupID);
        }

        private void MakeData(bool noAlbumScene = false)
        {
            List<Quanonia.StoryGroup> storyGroupList = MasterUtil.GetStoryGroupList();
            List<Dorvatro.Story> userStoryList = UserService.StoredData.story;
            List<Dorvatro.Book> bookList = UserService.StoredData.book;
            // Increments only for added groups, so index stays contiguous from 0.
            int groupIndex = 0;
            foreach (Quanonia.StoryGroup storyGroup in storyGroupList)
            {
                if (AppTimeUtil.IsInDateRange(AppTimeUtil.Now, storyGroup.open_date, storyGroup.close_date) || this.IsOpenAllCardWrap())
                {
                    AlbumDBGroup.GroupListData groupListData = new AlbumDBGroup.GroupListData();
                    groupListData.index = groupIndex++;
                    groupListData.storyGroupID = storyGroup.id;
                    groupListData.masterKeyCardID = storyGroup.card_id;
                    // Members are slots 1 to 8 in that order. A zero id means an empty slot and is
                    // skipped, so characterList holds between 0 and 8 ids.
                    if (storyGroup.member1 != 0L)
                        groupListData.characterList.Add(storyGroup.member1);
                    if (storyGroup.member2 != 0L)
                        groupListData.characterList.Add(storyGroup.member2);
                    if (storyGroup.member3 != 0L)
                        groupListData.characterList.Add(storyGroup.member3);
                    if (storyGroup.member4 != 0L)
                        groupListData.characterList.Add(storyGroup.member4);
                    if (storyGroup.member5 != 0L)
                        groupListData.characterList.Add(storyGroup.member5);
                    if (storyGroup.member6 != 0L)
                        groupListData.characterList.Add(storyGroup.member6);
                    if (storyGroup.member7 != 0L)
                        groupListData.characterList.Add(storyGroup.member7);
                    if (storyGroup.member8 != 0L)
                        groupListData.characterList.Add(storyGroup.member8);
                    List<Quanonia.Story> groupStoryList = MasterUtil.GetStoryList(MasterUtil.StoryType.Group, storyGroup.id);
                    using (List<Quanonia.Story>.Enumerator enumerator = groupStoryList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.Story masterStory = enumerator.Current;
                            if (AlbumUtil.IsPublishStory(masterStory) || this.IsOpenAllStoryWrap())
                            {
                                AlbumDBGroup.GroupStoryData groupStoryData = new AlbumDBGroup.GroupStoryData();
                                Dorvatro.Story story = userStoryList.Find(d => d.story_id == masterStory.id);
                                groupStoryData.storyID = masterStory.id;
                                groupStoryData.storyGroupID = groupListData.storyGroupID;
                                groupStoryData.storyConditionCardLv = masterStory.card_lv;
                                groupStoryData.masterKeyCardID = groupListData.masterKeyCardID;
                                // A story counts as open only when the player has a record for it,
                                // whatever that record's status.
                                groupStoryData.isOpen = null != story;
                                if (null != story)
                                    groupStoryData.isOpen = true;
                                // Lock and new are evaluated only for open stories. Unopened
                                // stories keep isLock and isNew at false.
                                if (groupStoryData.isOpen)
                                {
                                    if (null != story)
                                        groupStoryData.isLock = story.status == (long)MasterUtil.UserStoryStatus.Lock;
                                    else
                                        groupStoryData.isLock = false;
                                    // New means the first record for this story id exists and its
                                    // status is not Readed.
                                    groupStoryData.isNew = null != story && story.status != (long)MasterUtil.UserStoryStatus.Readed;
                                }
                                groupStoryData.mediaType = (MasterUtil.StoryMediaType) (int) masterStory.media_type;
                                groupListData.storyList.Add(groupStoryData);
                            }
                        }
                    }
                    // Counts the stories that are both open and new. For example, three stories
                    // where two are open and one of those is unread give newNum 1 and a group
                    // isNew of true.
                    groupListData.newNum = groupListData.storyList.Sum<AlbumDBGroup.GroupStoryData>(d =>
                    {
                        if (!d.isOpen || !d.isNew)
                            return 0;
                        return 1;
                    });
                    groupListData.isNew = groupListData.newNum > 0;
                    // A group is locked when none of its stories is open, which includes a group
                    // with no published stories at all.
                    groupListData.isLock = !groupListData.storyList.Any<AlbumDBGroup.GroupStoryData>(d => d.isOpen);
                    this.groupList.Add(groupListData);
                }
            }
        }

        /// <summary>
        /// A required card level of 1 or less uses the 'begin' text with only the key card's name.
        /// Higher levels also pass the level as a string, so level 3 is formatted as "3".
        /// </summary>
        public static string MakeConditionText(AlbumDBGroup.GroupStoryData data)
        {
            Quanonia.Card cardMaster = MasterUtil.GetCardMaster(data.masterKeyCardID);
            LocalizedString conditionText;
            if (data.storyConditionCardLv <= 1L)
            {
                conditionText = "Album/LabelGroupStoryConditionBegin";
                return string.Format((string) conditionText, cardMaster.name);
            }
            conditionText = "Album/LabelGroupStoryConditionLv";
            return string.Format((string) conditionText, cardMaster.name, data.storyConditionCardLv.ToString());
        }

        /// <summary>
        /// Silently does nothing when the group or the story is not in the list. The group-level
        /// isNew flag is not recomputed here.
        /// </summary>
        public void UpdatePlayed(bool isPlayed, long storyGroupID, long storyID)
        {
            AlbumDBGroup.GroupListData groupListData = this.groupList.FirstOrDefault<AlbumDBGroup.GroupListData>(d => d.storyGroupID == storyGroupID);
            if (groupListData == null)
                return;
            AlbumDBGroup.GroupStoryData groupStoryData = groupListData.storyList.FirstOrDefault<AlbumDBGroup.GroupStoryData>(d => d.storyID == storyID);
            if (groupStoryData == null)
                return;
            groupStoryData.isNew = !isPlayed;
            --groupListData.newNum;
        }

        /// <summary>
        /// Changes only the story's isLock. The group's isLock, derived from isOpen in MakeData, is
        /// left as it was.
        /// </summary>
        public void UpdateLocked(bool isLocked, long storyGroupID, long storyID)
        {
            AlbumDBGroup.GroupListData groupListData = this.groupList.FirstOrDefault<AlbumDBGroup.GroupListData>(d => d.storyGroupID == storyGroupID);
            if (groupListData == null)
                return;
            AlbumDBGroup.GroupStoryData groupStoryData = groupListData.storyList.FirstOrDefault<AlbumDBGroup.GroupStoryData>(d => d.storyID == storyID);
            if (groupStoryData == null)
                return;
            groupStoryData.isLock = isLocked;
        }

        /// <summary>
        /// True as soon as any group has a positive newNum. False for an empty list.
        /// </summary>
        public bool IsExistNew()
        {
            foreach (AlbumDBGroup.GroupListData group in this.groupList)
            {
                if (group.newNum > 0)
                    return true;
            }
            return false;
        }

        private bool IsOpenAllStoryWrap()
        {
            return false;
        }

        private bool IsLockAllStoryWrap()
        {
            return false;
        }

        /// <summary>
        /// Returns false, so a group is shown only when its date window contains the current time.
        /// </summary>
        private bool IsOpenAllCardWrap()
        {
            return false;
        }

        public class GroupListData
        {
            public List<long> characterList = new List<long>();
            public List<AlbumDBGroup.GroupStoryData> storyList = new List<AlbumDBGroup.GroupStoryData>();
            public int index;
            public long storyGroupID;
            public long masterKeyCardID;
            public bool isNew;
            public bool isLock;
            /// <summary>
            /// Number of stories that are open and new at build time.
            /// </summary>
            public int newNum;
        }

        public class GroupStoryData
        {
            public long storyID;
            public long storyGroupID;
            public long masterKeyCardID;
            public long storyConditionCardLv;
            public bool isNew;
            public bool isLock;
            public bool isOpen;
            public MasterUtil.StoryMediaType mediaType;
        }
    }
}
