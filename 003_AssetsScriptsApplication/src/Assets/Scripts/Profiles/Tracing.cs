/*
 * Records one timed span. The id and start time are taken when the object is built, and the first
 * End call fixes the end time into a TracingResult that later calls return unchanged.
 */
using System;
using JetBrains.Annotations;

namespace Assets.Scripts.Profiles
{
    public class Tracing : ITracing
    {
        private readonly Guid id = Guid.NewGuid();
        private readonly string name;

        private readonly DateTime dateTimeStarted = DateTime.Now;
        private DateTime dateTimeEnded;
        private TracingResult result;

        public Tracing([NotNull] string name)
        {
            if (name == null) throw new ArgumentNullException("name");

            this.name = name;
        }

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public bool HasResult
        {
            get { return result != null; }
        }

        public TracingResult Result
        {
            get
            {
                if (!HasResult)
                {
                    throw new InvalidOperationException();
                }

                return result;
            }
        }

        /// <summary>
        /// The first call stores the result and then calls End again. That second call takes the
        /// HasResult branch, so every later call returns the same TracingResult with the original
        /// end time.
        /// </summary>
        public TracingResult End()
        {
            if (HasResult)
            {
                return Result;
            }

            dateTimeEnded = DateTime.Now;
            result = new TracingResult(id, name, dateTimeStarted, dateTimeEnded);

            return End();
        }

        public string Report(int lengthOfName)
        {
            if (HasResult)
            {
                return Result.Report(lengthOfName);
            }

            // Before End is called, the padded name is followed by a running marker instead of a
            // duration.
            return string.Format("[{0}] running now...", name.PadRight(lengthOfName));
        }
    }
}
