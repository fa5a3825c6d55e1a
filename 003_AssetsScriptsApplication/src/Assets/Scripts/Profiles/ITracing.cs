using System;

namespace Assets.Scripts.Profiles
{
    /// <summary>
    /// One named timing, frozen by End.
    /// </summary>
    public interface ITracing
    {
        Guid Id { get; }
        string Name { get; }
        bool HasResult { get; }
        TracingResult Result { get; }
        TracingResult End();
        string Report(int lengthOfName);
    }
}
