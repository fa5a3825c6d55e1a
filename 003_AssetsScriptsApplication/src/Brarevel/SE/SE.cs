namespace Brarevel.SE
{
    /// <summary>
    /// Cue names of the sound-effect sheet that the global SE class of cue numbers lacks.
    /// Sound.PlaySE plays a member by its name, so each name is the cue's.
    /// </summary>
    public enum SE
    {
        SE0068,
        SE0075,
        BTL_TREASURE_02_32,
        BTL_TREASURE_03_13,
    }
}
