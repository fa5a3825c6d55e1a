namespace Assets.Scripts.Build
{
    /// <summary>
    /// The server environment a build talks to.
    /// </summary>
    public enum BuildEnvironment
    {
        Development,
        ProductionDebug,
        Production,
    }
}
