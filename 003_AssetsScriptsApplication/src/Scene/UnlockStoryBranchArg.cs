namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// A story the player chose to read as soon as it unlocked, and where to go once it has been
    /// read: the sequence that showed the dialog, unless the caller names another (with the gacha
    /// to show, for "gacha").
    /// </summary>
    public class UnlockStoryBranchArg
    {
        public readonly Proto.StoredData.UnlockStoriesEntry unlockStory;
        public readonly Quanonia.Story masterStory;
        public readonly StoryLauncherArg storyLauncherArg;
        public string nextScene;
        public long gachaId;
        public bool isStoryPlayed;

        private UnlockStoryBranchArg(Proto.StoredData.UnlockStoriesEntry unlockStory, Quanonia.Story masterStory, StoryLauncherArg storyLauncherArg, string nextScene)
        {
            this.unlockStory = unlockStory;
            this.masterStory = masterStory;
            this.storyLauncherArg = storyLauncherArg;
            this.nextScene = nextScene;
        }

        public static UnlockStoryBranchArg Create(Proto.StoredData.UnlockStoriesEntry unlockStory, Quanonia.Story masterStory, StoryLauncherArg storyLauncherArg)
        {
            return new UnlockStoryBranchArg(unlockStory, masterStory, storyLauncherArg, Sequence.Instance.GetCurrentName());
        }
    }
}
