using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common.Jobs
{
    /// <summary>
    /// Completion and progress arrive through events. ShowJobUI applies only when JobSupportsUI is
    /// true.
    /// </summary>
    public interface IJob : IDisposable
    {
        string JobName { get; }
        string JobDescription { get; }
        DateTime JobStartTime { get; }
        /// <summary>
        /// Check this before using a job that may already have been disposed.
        /// </summary>
        bool IsJobDisposed { get; }

		/// <summary>
		/// Occurs when the job has finished
		/// </summary>
		event JobFinishedDelegate JobFinished;
		/// <summary>
		/// Occurs if job provide the information about current progress
		/// </summary>
		event JobProgressDelegate JobProgress;

        /// <summary>
        /// Indicates that job contains a window to notify user about the progress and completition
        /// </summary>
        bool JobSupportsUI { get; }

        /// <summary>
        /// Creates and show job window if this is supported
        /// </summary>
        void ShowJobUI(Dictionary<string, object> jobParameters);
		
		/// <summary>
		/// aborts the job if applicable
		/// </summary>
		void AbortJob();

        /// <summary>
        /// Job provide some additional log files for tools that accepts multipe logs
        /// In case of long operation
        /// </summary>
        Dictionary<string, string> AdditionalLogFiles { get; }
    }
}
