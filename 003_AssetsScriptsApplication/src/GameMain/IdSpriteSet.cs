namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// Pairs a master id with its sprite.
    /// </summary>
    [System.Serializable]
    public struct IdSpriteSet
    {
        public long id;
        public UnityEngine.Sprite sprite;
    }
}
