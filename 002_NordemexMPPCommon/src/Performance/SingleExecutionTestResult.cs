using System;

namespace Nordemex.MPP.Common.Performance
{
    /// <summary>
    /// Defines start and finish times of test session.
    /// </summary>
    public class SingleExecutionTestResult
    {
        /// <summary>
        /// Gets or sets test session start time.
        /// </summary>
        /// <value>Timestamp when test session starts.</value>
        public DateTime Start { get; set; }

        /// <summary>
        /// Gets or sets test session end time.
        /// </summary>
        /// <value>Timestamp when test session ends.</value>
        public DateTime End { get; set; }

        /// <summary>
        /// Gets or sets test query execution error if exception thrown.
        /// </summary>
        /// <value>Test execution exception.</value>
        public Exception Error { get; set; }

        /// <summary>
        /// MinValue marks a time that was never recorded; SessionsTestResults treats such results
        /// as unfinished.
        /// </summary>
        public SingleExecutionTestResult()
        {
            this.Start = DateTime.MinValue;
            this.End = DateTime.MinValue;
            this.Error = null;
        }

        /// <summary>
        /// Gets test session duration.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // A failed run reports zero duration whatever its timestamps hold.
                if (this.Error != null)
                {
                    return TimeSpan.Zero;
                }

                return this.End - this.Start;
            }
        }

        /// <summary>
        /// Gets test session duration in seconds.
        /// </summary>
        public double DurationSeconds
        {
            get
            {
                return this.Duration.TotalSeconds;
            }
        }

        /// <summary>
        /// Gets error message associated with test. Empty string if query has been succesffully executed.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (this.Error != null)
                    return this.Error.Message;
                else
                    return string.Empty;
            }
        }

    }
}
