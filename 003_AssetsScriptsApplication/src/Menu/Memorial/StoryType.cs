namespace Assets.Scripts.Application.Menu.Memorial
{
    /// <summary>
    /// The media type of a story master whose media_id names a memorial photo. The other media
    /// types are MasterUtil.StoryMediaType's (story 1, movie 2, AR 3).
    /// </summary>
    public static class StoryType
    {
        public const long PHOTO = 4;
    }
}
