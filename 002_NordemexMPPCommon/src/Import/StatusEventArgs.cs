using System;

namespace Nordemex.MPP.Common.Import
{
    /// <summary>
    /// Provided variables for a status event to be fired by a process.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        #region Public Fields

        /// <summary>
        /// Gets the progress of the task as a percentage.
        /// </summary>
        public int Progress { get; private set; }
        /// <summary>
        /// Gets a status message about the current progress.
        /// </summary>
        public string Message { get; private set; }
        /// <summary>
        /// Gets the rows parsed so far by the task
        /// </summary>
        public long RowsProcessed { get; private set; }

        #endregion Public Fields

        #region Constructor

        /// <summary>
        /// Creates an instance providing the supplied arguments
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="message"></param>
        /// <param name="rowsProcessed"></param>
        public StatusEventArgs(int progress, string message, long rowsProcessed)
        {
            // All values are fixed at construction; handlers cannot change them.
            this.Progress = progress;
            this.Message = message;
            this.RowsProcessed = rowsProcessed;
        }

        #endregion Constructor

    }
}
