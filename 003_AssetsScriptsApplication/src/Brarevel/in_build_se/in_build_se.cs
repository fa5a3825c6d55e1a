namespace Brarevel.in_build_se
{
    /// <summary>
    /// Cues of the sound-effect sheet built into the app. Sound.PlayInBuildSE plays a member by its
    /// value, the cue's index in the sheet.
    /// </summary>
    public enum in_build_se
    {
        SE0000 = 0,
        SE0001 = 1,
        SE0004 = 4,
        SE0005 = 5,
    }
}
