namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// A scene that Sequence initializes within the frame it starts, with no coroutine.
    /// </summary>
    public interface IImmediateInitializable
    {
        void InitializeImmediately(object arg);
    }

    public interface IImmediateInitializable<T>
    {
        void InitializeImmediately(T arg);
    }
}
