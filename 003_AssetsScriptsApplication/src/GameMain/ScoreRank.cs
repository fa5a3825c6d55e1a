namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// A stage's score rank, lowest first; its value indexes the rank sprites.
    /// </summary>
    public enum ScoreRank : int
    {
        INVALID = 0,
        C_5000 = 1,
        B_10000 = 2,
        A_20000 = 3,
        S_30000 = 4,
    }
}
