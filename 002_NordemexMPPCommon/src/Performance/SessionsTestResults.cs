using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordemex.MPP.Common.Performance
{
    /// <summary>
    /// Defines how long it took to execute multiple concurrent sessions.
    /// </summary>
    /// 
    public class SessionsTestResults
    {
        public int SessionCount { get; private set; }
        public DateTime Started { get; set; }
        public DateTime Finished { get; set; }
        /// <summary>
        /// Gets the iexecution time for single sessions.
        /// </summary>
        public List<SingleExecutionTestResult> Results { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionsTestResults"/> class.
        /// </summary>
        /// <param name="sessionCount">Count of concurrent sessions in test</param>
        public SessionsTestResults(int sessionCount)
        {
            SessionCount = sessionCount;
            Results = new List<SingleExecutionTestResult>();
        }

        /// <summary>
        /// Sessions that recorded both a start and an end and raised no error. Returns null rather
        /// than an empty sequence when there are none, so callers must check for null.
        /// </summary>
        private IEnumerable<SingleExecutionTestResult> SuccessfullyFinishedSessions
        {
            get
            {
                if (this.Results.Count > 0)
                {
                    var sfin = this.Results.Where(r => r.Start > DateTime.MinValue && r.End > DateTime.MinValue && r.Error == null);
                    if (sfin != null && sfin.Count() > 0)
                    {
                        return sfin;
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Gets min execution time for sessions.
        /// </summary>
        public TimeSpan MinDuration
        {
            get
            {
                // With no results, or no successful ones, each statistic reports TimeSpan.Zero
                // rather than throwing.
                if (this.Results.Count > 0)
                {
                    var sf = this.SuccessfullyFinishedSessions;
                    if (sf != null)
                    {
                        return sf.Min(r => r.Duration);
                    }
                }

                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Gets the maximum duration.
        /// </summary>
        public TimeSpan MaxDuration
        {
            get
            {
                if (this.Results.Count > 0)
                {
                    var sf = this.SuccessfullyFinishedSessions;
                    if (sf != null)
                    {
                        return sf.Max(r => r.Duration);
                    }
                }

                return TimeSpan.Zero;
            }
        }


        /// <summary>
        /// Gets the average durtation.
        /// </summary>
        public TimeSpan AverageDuration
        {
            get
            {
                if (this.Results.Count > 0)
                {
                    var sf = this.SuccessfullyFinishedSessions;
                    if (sf != null)
                    {
                        // Averages in ticks as a double and rounds back to ticks. For example 10
                        // and 15 ticks give 12.5, which Convert rounds to even, so 12.
                        double average = sf.Average(r => 1.0 * r.Duration.Ticks);
                        return new TimeSpan(Convert.ToInt64(average));
                    }
                }

                return TimeSpan.Zero;
            }
        }

    }
}
