/*
 * Builds the album's main-story catalogue as chapters of stages, each stage carrying a before and
 * an after story. MakeData picks the first current MainStory quest and adds one locked entry per
 * published chapter. It then makes a second pass that fills each chapter's stages and unlocks
 * stages, and their chapters, from the player's Readed story records. Callers read ChapterList or
 * a single chapter, mark stories played through UpdatePlayed, and use GetYoungChapterData and
 * IsExistNew for navigation and badges.
 */
using Quanonia;
using Dorvatro;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Album.DB
{
  public class AlbumDBMainStory
  {
    private List<AlbumDBMainStory.ChapterData> chapterList = new List<AlbumDBMainStory.ChapterData>();

    public List<AlbumDBMainStory.ChapterData> ChapterList
    {
      get
      {
        return this.chapterList;
      }
    }

    public AlbumDBMainStory()
    {
    }

    public void Initialize(bool noAlbumScene = false)
    {
      this.MakeData(noAlbumScene);
    }

    ~AlbumDBMainStory()
    {
      foreach (AlbumDBMainStory.ChapterData chapterData in this.chapterList)
        chapterData.stageList.Clear();
      this.chapterList.Clear();
    }

    private void MakeData(bool noAlbumScene = false)
    {
      // Uses only the first current quest of MainStory type.
      Quanonia.Quest quest = MasterUtil.GetQuestCurrentList().FirstOrDefault<Quanonia.Quest>(d => d.type == (long)MasterUtil.QuestType.MainStory);
      List<Quanonia.Story> masterStoryList = MasterUtil.GetStoryList();
      List<Dorvatro.Story> userStoryList = UserService.StoredData.story;
      // Because IsGetAllChapterWrap returns false, only the currently published chapters of that
      // quest are included.
      List<Quanonia.Chapter> chapterList = !this.IsGetAllChapterWrap() ? MasterUtil.GetChapterCurrentPublishList(quest.id) : MasterUtil.GetChapterList(quest.id);
      foreach (Quanonia.Chapter chapter in chapterList)
      {
        AlbumDBMainStory.ChapterData chapterData = new AlbumDBMainStory.ChapterData();
        chapterData.masterChapterID = chapter.id;
        chapterData.isLock = true;
        chapterData.isNew = false;
        this.chapterList.Add(chapterData);
      }
      // The second pass runs after every chapter entry already exists, starting each one as locked
      // with newNum 0.
      using (List<AlbumDBMainStory.ChapterData>.Enumerator enumerator = this.chapterList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          AlbumDBMainStory.ChapterData chapterItem = enumerator.Current;
          List<Quanonia.Stage> stageList = MasterUtil.GetStageList(chapterItem.masterChapterID);
          // stageNo counts every master stage in the chapter, including stages with no stories,
          // which get no entry. If the first stage has no stories, the next one is numbered 2.
          int stageNo = 1;
          bool isChapterLock = true;
          foreach (Quanonia.Stage stage in stageList)
          {
            List<Quanonia.Story> stageStoryList = masterStoryList.Where<Quanonia.Story>(d => stage.id == d.target_id).ToList<Quanonia.Story>();
            if (stageStoryList.Count != 0)
            {
              AlbumDBMainStory.StageData stageData = new AlbumDBMainStory.StageData();
              stageData.masterStageID = stage.id;
              stageData.chapterID = chapterItem.masterChapterID;
              stageData.stageNo = stageNo;
              stageData.isStageLock = true;
              stageData.isStoryBeforeLock = true;
              stageData.isStoryAfterLock = true;
              // If a stage has several stories of the same type, the last one wins. A missing type
              // leaves its id at 0.
              foreach (Quanonia.Story story in stageStoryList)
              {
                if (story.story_type == (long)MasterUtil.StoryType.PuzzleBefore)
                  stageData.storyIDBefore = story.id;
                if (story.story_type == (long)MasterUtil.StoryType.PuzzleAfter)
                  stageData.storyIDAfter = story.id;
              }
              bool isBeforePlayed = userStoryList.FirstOrDefault<Dorvatro.Story>(d => d.status == (long)MasterUtil.UserStoryStatus.Readed && d.story_id == stageData.storyIDBefore) != null;
              bool isAfterPlayed = userStoryList.FirstOrDefault<Dorvatro.Story>(d => d.status == (long)MasterUtil.UserStoryStatus.Readed && d.story_id == stageData.storyIDAfter) != null;
              // Reading either half unlocks the stage and its before story. The after story
              // unlocks only once the after story itself is Readed. For example, if only the after
              // story is read, the stage and both halves unlock.
              if (isBeforePlayed || isAfterPlayed)
              {
                stageData.isStageLock = false;
                if (!isAfterPlayed)
                  stageData.isStoryBeforeLock = false;
                else
                  stageData.isStoryBeforeLock = stageData.isStoryAfterLock = false;
              }
              // One unlocked stage is enough to unlock the whole chapter.
              if (!stageData.isStageLock)
                isChapterLock = false;
              // Outside the album scene the new flags are forced to false. Otherwise they keep the
              // default of false.
              if (!noAlbumScene)
              {
                stageData.isStoryBeforeNew = false;
                stageData.isStoryAfterNew = false;
              }
              chapterItem.newNum += stageData.isStoryBeforeNew ? 1 : 0;
              chapterItem.newNum += stageData.isStoryAfterNew ? 1 : 0;
              chapterItem.stageList.Add(stageData);
            }
            ++stageNo;
          }
          // isNew reflects newNum as it stands at the end of the second pass.
          chapterItem.isLock = isChapterLock;
          chapterItem.isNew = chapterItem.newNum > 0;
        }
      }
    }

    /// <summary>
    /// Returns without change if the chapter or stage is not found. newNum is lowered only when
    /// isPlayed is true, and isNew is not recomputed.
    /// </summary>
    public void UpdatePlayed(bool isPlayed, long chapterID, long stageID, bool isBefore)
    {
      AlbumDBMainStory.ChapterData chapterData = this.chapterList.FirstOrDefault<AlbumDBMainStory.ChapterData>(d => d.masterChapterID == chapterID);
      if (chapterData == null)
        return;
      AlbumDBMainStory.StageData stageData = chapterData.stageList.FirstOrDefault<AlbumDBMainStory.StageData>(d => d.masterStageID == stageID);
      if (stageData == null)
        return;
      if (isBefore)
        stageData.isStoryBeforeNew = !isPlayed;
      else
        stageData.isStoryAfterNew = !isPlayed;
      if (!isPlayed)
        return;
      --chapterData.newNum;
    }

    /// <summary>
    /// Returns the last chapter in the leading run of unlocked chapters. For [unlocked, unlocked,
    /// locked, unlocked] it returns the second one, and it returns null when the first chapter is
    /// locked or the list is empty.
    /// </summary>
    public AlbumDBMainStory.ChapterData GetYoungChapterData()
    {
      AlbumDBMainStory.ChapterData chapterData = null;
      foreach (AlbumDBMainStory.ChapterData chapter in this.chapterList)
      {
        if (chapter.isLock)
          break;
        chapterData = chapter;
      }
      return chapterData;
    }

    public bool IsExistNew()
    {
      foreach (AlbumDBMainStory.ChapterData chapter in this.chapterList)
      {
        if (chapter.newNum > 0)
          return true;
      }
      return false;
    }

    public AlbumDBMainStory.ChapterData GetChapterData(long masterChapterID)
    {
      // Returns null when the chapter id is not in the list.
      return this.chapterList.Find(d => d.masterChapterID == masterChapterID);
    }

    private bool IsGetAllChapterWrap()
    {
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

    public class ChapterData
    {
      public List<AlbumDBMainStory.StageData> stageList = new List<AlbumDBMainStory.StageData>();
      public long masterChapterID;
      public bool isLock;
      public bool isNew;
      public int newNum;
    }

    public class StageData
    {
      public long masterStageID;
      public int stageNo;
      public long chapterID;
      public bool isStageLock;
      public long storyIDBefore;
      public bool isStoryBeforeLock;
      public bool isStoryBeforeNew;
      public long storyIDAfter;
      public bool isStoryAfterLock;
      public bool isStoryAfterNew;
    }
  }
}
