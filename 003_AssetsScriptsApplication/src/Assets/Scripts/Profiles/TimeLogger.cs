/*
 * Collects named traces for one profiling run. Each trace is stored under its Id, and a separate
 * list keeps the order in which they were started. EndTrace finishes a stored trace. GetTotalTime
 * adds up the finished ones, and Report hands every trace, in start order, to the formatter.
 */
using UniRx;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.Profiles
{
    public class TimeLogger : ITimeLogger
    {
        public TimeLogger(IReportFormatter reportFormatter)
        {
            if (reportFormatter == null)
                throw new ArgumentNullException("reportFormatter");

            this.reportFormatter = reportFormatter;
        }

        public ITracing StartTrace(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            var trace = new Tracing(name);
            tasks[trace.Id] = trace as ITracing;
            ids.Add(trace.Id);
            return trace;
        }

        public TracingResult EndTrace(ITracing tracing)
        {
            if (tracing == null)
                throw new ArgumentNullException("tracing");

            // Only traces started by this logger can be ended here; End is called on the stored
            // instance found by Id.
            if (!tasks.ContainsKey(tracing.Id))
                throw new ArgumentException();

            return ((ITracing)tasks[tracing.Id]).End();
        }

        public TimeSpan GetTotalTime()
        {
            // Unfinished traces are skipped; with no finished traces the sum is TimeSpan.Zero.
            return tasks.Values.Where(x => x.HasResult).Select(x => x.Result.Time).Aggregate(TimeSpan.Zero, (total, x) => total + x);
        }
        public string Report()
        { return reportFormatter.Format(ids.Select(x => tasks[x])); }

        private readonly IReportFormatter reportFormatter;
        private readonly IDictionary<Guid, ITracing> tasks = new Dictionary<Guid, ITracing>();
        private readonly IList<Guid> ids = new List<Guid>();
    }
}
