/*
 * Holds a finished trace's id, name, start time and end time in read-only fields, and formats the
 * elapsed milliseconds as a one-line report.
 */
using System;

namespace Assets.Scripts.Profiles
{
    public class TracingResult
    {
        private readonly Guid id;
        private readonly string name;

        private readonly DateTime started;
        private readonly DateTime ended;

        public TracingResult(Guid id, string name, DateTime started, DateTime ended)
        {
            if (name == null) throw new ArgumentNullException("name");

            this.id = id;
            this.name = name;
            this.started = started;
            this.ended = ended;
        }

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public TimeSpan Time
        {
            get { return ended - started; }
        }

        public string Report(int lengthOfName)
        {
            // With lengthOfName 6, name Load and 1234.5678 ms, this gives "[Load  ] 1,234.568(ms)"
            // under a culture that groups with commas. Values under 1000 ms keep leading zeros, as
            // in 0,012.500.
            return string.Format("[{0}] {1:0,000.000}(ms)", Name.PadRight(lengthOfName), Time.TotalMilliseconds);
        }
    }
}
