namespace Assets.Scripts.Application
{
    /// <summary>
    /// The two-digit prefix of a resource file name (MasterUtil.GetIconFileNameByPrefix); 53 is a
    /// home background's thumbnail, as HomeBackgroundContents names it.
    /// </summary>
    public enum ResourceIDPrefix
    {
        IconBG = 53,
    }
}
