/*
 * Builds the album's event-story catalogue from master feature and story data, cross-checked
 * against the player's stored story records. Initialize runs MakeData once to fill eventList, and
 * the list is not cleared first, so a second call appends duplicate entries. The list and
 * GetEventListData return the same live EventListData objects that UpdatePlayed later edits.
 * Puzzle stories are paired: each non-PuzzleAfter story becomes one node, and its PuzzleAfter
 * partner is found by matching target_id. The static helpers turn an entry into a banner path or a
 * localized unlock-condition text.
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
  public class AlbumDBEvent
  {
    /// <summary>
    /// One entry per registered feature, in master order; filled only by MakeData.
    /// </summary>
    private List<AlbumDBEvent.EventListData> eventList = new List<AlbumDBEvent.EventListData>();

    public AlbumDBEvent()
    {
    }

    public void Initialize(bool noAlbumScene = false)
    {
      this.MakeData(noAlbumScene);
    }

    /// <summary>
    /// The finalizer empties each nested story list and then the outer list.
    /// </summary>
    ~AlbumDBEvent()
    {
      foreach (AlbumDBEvent.EventListData eventListData in this.eventList)
        eventListData.eventStoryList.Clear();
      this.eventList.Clear();
    }

    public List<AlbumDBEvent.EventListData> GetList()
    {
      return this.eventList;
    }

    public AlbumDBEvent.EventListData GetEventListData(long masterFeatureID)
    {
      // Returns the first entry with that feature id, or null if none was registered.
      return this.eventList.Find(d => d.masterFeatureID == masterFeatureID);
    }

    private void MakeData(bool noAlbumScene = false)
    {
      List<Quanonia.Feature> featureList = MasterUtil.GetFeatureList();
      List<Dorvatro.Story> userStoryList = UserService.StoredData.story;
      // Counts only the features that are added, so index runs 0, 1, 2… with no gaps even when
      // features are skipped.
      int featureIndex = 0;
      foreach (Quanonia.Feature feature in featureList)
      {
        List<Quanonia.Story> eventStoryList = MasterUtil.GetEventStoryList(feature.id);
        if (this.IsRegistFeature(feature, eventStoryList, userStoryList) || this.IsAllOpenEventWrap())
        {
          AlbumDBEvent.EventListData eventListData = new AlbumDBEvent.EventListData();
          eventListData.index = featureIndex++;
          eventListData.masterFeatureID = feature.id;
          // If start_date fails to parse, TryParse leaves startDataTime at DateTime.MinValue.
          DateTime.TryParse(feature.start_date, out eventListData.startDataTime);
          eventListData.isOpen = AppTimeUtil.IsInDateRange(AppTimeUtil.Now, feature.start_date, feature.end_date);
          using (List<Quanonia.Story>.Enumerator enumerator = eventStoryList.GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              Quanonia.Story masterStory = enumerator.Current;
              if (AlbumUtil.IsPublishStory(masterStory) || this.IsAllOpenEventWrap())
              {
                // PuzzleAfter stories never get their own node; they are folded into the node
                // whose story has the same target_id.
                if (masterStory.story_type != (long)MasterUtil.StoryType.PuzzleAfter)
                {
                  AlbumDBEvent.EventStoryData eventStoryData = new AlbumDBEvent.EventStoryData();
                  eventStoryData.masterFeatureID = eventListData.masterFeatureID;
                  if (masterStory.story_type == (long)MasterUtil.StoryType.Event)
                  {
                    eventStoryData.storyType = masterStory.story_type;
                    eventStoryData.storyTarget = masterStory.target_id;
                    eventStoryData.storyIDBefore = masterStory.id;
                    eventStoryData.isNodeLock = !userStoryList.Any<Dorvatro.Story>(d => d.status == (long)MasterUtil.UserStoryStatus.Readed && d.story_id == masterStory.id);
                    if (!eventStoryData.isNodeLock)
                      eventStoryData.isNodeNew = false;
                  }
                  else
                  {
                    eventStoryData.storyType = masterStory.story_type;
                    eventStoryData.storyTarget = masterStory.target_id;
                    eventStoryData.storyIDBefore = masterStory.id;
                    // Puzzle nodes track the before and after halves separately. Each half is
                    // locked unless a Readed user record exists for its id.
                    eventStoryData.isBeforeLock = !userStoryList.Any<Dorvatro.Story>(d => d.status == (long)MasterUtil.UserStoryStatus.Readed && d.story_id == masterStory.id);
                    if (!eventStoryData.isBeforeLock)
                    {
                      Dorvatro.Story story = userStoryList.Find(d => d.story_id == eventStoryData.storyIDBefore);
                      // isBeforeNew is true only when the first user record with this id exists
                      // and its status is not Readed.
                      eventStoryData.isBeforeNew = null != story && story.status != (long)MasterUtil.UserStoryStatus.Readed;
                    }
                    Quanonia.Story afterStory = eventStoryList.Find(d =>
                    {
                      if (d.story_type == (long)MasterUtil.StoryType.PuzzleAfter)
                        return d.target_id == masterStory.target_id;
                      return false;
                    });
                    eventStoryData.storyIDAfter = afterStory.id;
                    eventStoryData.isAfterLock = !userStoryList.Any<Dorvatro.Story>(d => d.status == (long)MasterUtil.UserStoryStatus.Readed && d.story_id == afterStory.id);
                    if (!eventStoryData.isAfterLock)
                      eventStoryData.isAfterNew = false;
                    // A node is locked only when both halves are locked. For example, if before
                    // story 100 is Readed and after story 101 is not, then isBeforeLock is false,
                    // isAfterLock is true, and isNodeLock stays false.
                    if (eventStoryData.isBeforeLock && eventStoryData.isAfterLock)
                      eventStoryData.isNodeLock = true;
                    if (eventStoryData.isBeforeNew || eventStoryData.isAfterNew)
                      eventStoryData.isNodeNew = true;
                  }
                  eventListData.eventStoryList.Add(eventStoryData);
                }
              }
            }
          }
          this.eventList.Add(eventListData);
        }
      }
    }

    /// <summary>
    /// Rejects the feature when AppTimeUtil.IsPrevious(Now, open_date) holds. Otherwise the feature
    /// counts when any of its master stories has a user record with the same story id, whatever
    /// that record's status is.
    /// </summary>
    private bool IsRegistFeature(Quanonia.Feature feature, List<Quanonia.Story> featureStoryList, List<Dorvatro.Story> userStoryList)
    {
      if (AppTimeUtil.IsPrevious(AppTimeUtil.Now, feature.open_date))
        return false;
      return featureStoryList.Any<Quanonia.Story>(d => 
      {
        foreach (Dorvatro.Story userStory in userStoryList)
        {
          if (d.id == userStory.story_id)
            return true;
        }
        return false;
      });
    }

    /// <summary>
    /// Looks up the node by feature id, then takes the first story whose storyTarget equals
    /// stageID. It sets the before or after new flag to the opposite of isPlayed. isNodeNew is only
    /// ever cleared here, once both halves are not new, and is never raised back to true.
    /// </summary>
    public void UpdatePlayed(bool isPlayed, long masterFeatureID, long stageID, bool isAfter)
    {
      AlbumDBEvent.EventListData eventListData = this.eventList.FirstOrDefault<AlbumDBEvent.EventListData>(d => d.masterFeatureID == masterFeatureID);
      if (eventListData == null)
        return;
      AlbumDBEvent.EventStoryData eventStoryData = eventListData.eventStoryList.FirstOrDefault<AlbumDBEvent.EventStoryData>(d => d.storyTarget == stageID);
      if (eventStoryData == null)
        return;
      if (isAfter)
        eventStoryData.isAfterNew = !isPlayed;
      else
        eventStoryData.isBeforeNew = !isPlayed;
      if (eventStoryData.isBeforeNew || eventStoryData.isAfterNew)
        return;
      eventStoryData.isNodeNew = false;
    }

    public static string GetBannerFilename(AlbumDBEvent.EventListData data)
    {
      return ResourceBanner.FileName(ResourceBanner.Prefix.Banner42_256x256, ResourceBanner.Type.Event, data.masterFeatureID, 0L);
    }

    public static string GetFullPathBanner(string filename)
    {
      // Prepends the 256x256 folder to a name such as the one GetBannerFilename returns.
      return "256x256/" + filename;
    }

    /// <summary>
    /// For Event-type stories, only storyTarget 2 yields text; any other target returns an empty
    /// string. For other types, the target is looked up as a stage, and the text is filled with the
    /// chapter name and stage name joined by an ideographic space (U+3000).
    /// </summary>
    public static string GetTextEventStoryOpenCondition(AlbumDBEvent.EventStoryData data)
    {
      string str = string.Empty;
      if (data.storyType == (long)MasterUtil.StoryType.Event)
      {
        if (data.storyTarget == 2L)
        {
          LocalizedString endingCondition = "Album/LabelEventStoryEndingReleaseCondition";
          str = (string) endingCondition;
        }
      }
      else
      {
        List<Quanonia.Stage> stageList = MasterUtil.GetStageList();
        Quanonia.Stage stage = stageList.Find(d => d.id == data.storyTarget);
        Quanonia.Chapter chapter = MasterUtil.GetChapter(stage.chapter_id);
        LocalizedString releaseCondition = "Album/LabelEventStoryReleaseCondition";
        str = string.Format((string) releaseCondition, chapter.name + "\u3000" + stage.name);
      }
      return str;
    }

    /// <summary>
    /// Returns false, so each `|| IsAllOpenEventWrap()` in MakeData leaves the other test as the
    /// deciding one.
    /// </summary>
    public bool IsAllOpenEventWrap()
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

    public class EventListData
    {
      public List<AlbumDBEvent.EventStoryData> eventStoryList = new List<AlbumDBEvent.EventStoryData>();
      public int index;
      public long masterFeatureID;
      public DateTime startDataTime;
      public bool isOpen;
    }

    /// <summary>
    /// One album node. storyIDAfter and the after flags are filled only for puzzle-type nodes.
    /// </summary>
    public class EventStoryData
    {
      public long masterFeatureID;
      public long storyType;
      public long storyTarget;
      public long storyIDBefore;
      public long storyIDAfter;
      public bool isNodeLock;
      public bool isNodeNew;
      public bool isBeforeLock;
      public bool isBeforeNew;
      public bool isAfterLock;
      public bool isAfterNew;
    }
  }
}
