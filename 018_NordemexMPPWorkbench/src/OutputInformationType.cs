using System;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Specific output information from displayMessage
    /// </summary>
    public enum OutputInformationType
    {
        /// <summary>
        /// Unknown Data Type
        /// </summary>
        Unknown,

        /// <summary>
        /// Initialize the output control
        /// </summary>
        Initialize,

        /// <summary>
        /// Query successfully completed
        /// </summary>
        CommandCompletedSuccessfully,

        /// <summary>
        /// %d rows affected by command completion
        /// </summary>
        RowsAffected,

        /// <summary>
        /// Display as Notice
        /// </summary>
        Notice,

        /// <summary>
        /// Query was aborted by the user
        /// </summary>
        AbortedByUser,

        /// <summary>
        /// Exception message raised by the command
        /// </summary>
        Exception,
        // The text of a statement sent to the server (traced, not shown as a message)
        Query,
    }
}
