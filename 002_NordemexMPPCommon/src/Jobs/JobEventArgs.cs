using System;

namespace Nordemex.MPP.Common.Jobs
{
    /// <summary>
    /// Event argument handler for the JobFinished event.
    /// </summary>
    public class JobFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Message descriping the completion status of a job.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Error thrown by a job if applicable.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Indicates whether the job was cancelled or not.
        /// This is set appropriately for exceptions arising from task cancellation.
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Initializes and instance of the class.
        /// </summary>
        /// <param name="message">Message descriping the completion status of a job.</param>
        /// <param name="error">Error thrown by a job if applicable.</param>
        public JobFinishedEventArgs(string message, Exception error)
        {
            Message = message;
            Error = error;
            // This overload always sets Cancelled to false; the three-argument constructor is
            // needed to report a cancellation.
            Cancelled = false;
        }

        /// <summary>
        /// Initializes and instance of the class.
        /// </summary>
        /// <param name="message">Message descriping the completion status of a job.</param>
        /// <param name="error">Error thrown by a job if applicable.</param>
        /// <param name="cancelled">Indicates whether the job was cancelled or not.</param>
        public JobFinishedEventArgs(string message, Exception error, bool cancelled)
        {
            Message = message;
            Error = error;
            Cancelled = cancelled;
        }
    }

    /// <summary>
    /// Event argument handler for the JobProgress event.
    /// </summary>
    public class JobProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Information about the current status of the job.
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// Completion status of the job.
        /// </summary>
        public double PercentComplete { get; private set; }

        /// <summary>
        /// Initializes and instance of the class.
        /// </summary>
        /// <param name="status">Information about the current status of the job.</param>
        /// <param name="percent">Completion status of the job.</param>
        public JobProgressEventArgs(string status, double percent )
        {
            Status = status;
            // The range of the percentage is not checked; the value is passed on exactly as the
            // job reports it.
            PercentComplete = percent;
        }
    }
}
