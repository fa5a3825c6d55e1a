using System;

namespace Assets.Scripts.Profiles
{
    /// <summary>
    /// Times named steps and reports them.
    /// </summary>
    public interface ITimeLogger
    {
        ITracing StartTrace(string name);
        TracingResult EndTrace(ITracing tracing);
        TimeSpan GetTotalTime();
        string Report();
    }
}
