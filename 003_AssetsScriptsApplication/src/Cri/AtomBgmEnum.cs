namespace Assets.Scripts.Application.Cri
{
    /// <summary>
    /// BGM cues of the screens, played by index (Sound.PlayInfoBgm).
    /// </summary>
    public enum AtomBgmEnum
    {
        HOME_MISSION,
        ALBUM_01,
        LOTTERY_01,
    }
}
