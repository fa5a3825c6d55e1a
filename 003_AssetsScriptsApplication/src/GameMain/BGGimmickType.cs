namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// The panel lying under a cell, as a cell's bg_type holds it; No is none.
    /// </summary>
    public enum BGGimmickType : int
    {
        No = 0,
        Move = 1,
        Jerry = 2,
    }
}
