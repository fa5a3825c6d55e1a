namespace Assets.Scripts.Build
{
    /// <summary>
    /// The source branch a build was made from.
    /// </summary>
    public enum Branch
    {
        Master,
    }
}
