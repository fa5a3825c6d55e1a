namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// A scene that is never shown: Sequence hands it the scene argument and it only sets where
    /// the sequence goes next.
    /// </summary>
    public interface IBranchScene
    {
        void BranchScene(object arg);
    }
}
