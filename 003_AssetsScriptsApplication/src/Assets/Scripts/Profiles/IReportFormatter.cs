/*
 * Turns a sequence of tracings into one report text.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Profiles
{
    public interface IReportFormatter
    {
        string Format(IEnumerable<ITracing> tracings);
    }
}
