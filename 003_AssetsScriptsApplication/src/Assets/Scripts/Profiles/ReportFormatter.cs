/*
 * Renders a list of traces as a text table. Each line shows the trace's own report padded to the
 * longest name, then its share of the total time and a bar of '+' signs. A final line gives the
 * total in milliseconds.
 */
using UniRx;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.Profiles
{
    public class ReportFormatter : IReportFormatter
    {
        public string Format(IEnumerable<ITracing> tracings)
        {
            if (tracings == null)
                throw new ArgumentNullException("tracings");
            return Format(tracings.ToArray());
        }

        private static string Format(ITracing[] tracings)
        {
            if (tracings == null)
                throw new ArgumentNullException("tracings");
            // A null element is rejected before any name or result is read.
            if (tracings.Contains(null))
                throw new ArgumentException();

            if (tracings.Length == 0)
                return String.Empty;

            // The longest name is passed to every Report call so the columns line up.
            var maxLengthOfName = tracings.Select(x => x.Name.Length).Max();
            // Only finished traces count toward the total; a trace without a result adds nothing
            // and shows 0%.
            var totalTicks = tracings.Where(x => x.HasResult).Sum(x => x.Result.Time.Ticks);
            var totalMs = tracings.Where(x => x.HasResult).Sum(x => x.Result.Time.TotalMilliseconds); 
            return String.Join("\n", tracings.Select(x =>
            {
                var rate = totalTicks <= 0 ? 0 : (double)(x.HasResult ? x.Result.Time.Ticks : 0) / totalTicks;
                // With finished traces of 3 and 1 ticks, the first gets rate 0.75, printed as
                // 75.00%, and Round(75 / 2.5) = 30 plus signs, so a full bar is 40.
                return x.Report(maxLengthOfName) + String.Format(" ({0:00.00%}) {1}", Math.Max(0, rate), new string('+', Math.Max(0, (int)Math.Round(rate * 100 / 2.5))));
            }).ToArray()) + "\n(Total: " + totalMs + "ms)";
        }
    }
}
