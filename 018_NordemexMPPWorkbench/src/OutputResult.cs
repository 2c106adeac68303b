/*
 * Holds the outcome of one executed command (its kind, message, timing, row count, SQL text,
 * connection string and exception) behind read-only properties. All constructors are private, so
 * instances come only from the static Get* factories. The shorter constructors chain into the full
 * one and fill in DateTime.MinValue dates, a zero duration and -1 rows as "not known" markers. The
 * display controls test these markers to decide what to show. Each instance also records the local
 * time at which it was created.
 */
using System;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench {
    public class OutputResult {
        /// <summary>
        /// Keeps the SQL text and connection string but leaves timing and row count at their "not
        /// known" markers.
        /// </summary>
        private OutputResult(OutputInformationType outputType, string message, string sqlStatement, string connectionString, Exception error) :
            this(outputType, message, DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero, -1, sqlStatement, connectionString, error) {
        }

        private OutputResult(OutputInformationType outputType, string message, Exception error) :
            this(outputType, message, DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero, -1, null, null, error) {
        }

        /// <summary>
        /// Used for results that carry neither a message nor SQL, such as Initialize and
        /// AbortedByUser.
        /// </summary>
        private OutputResult(OutputInformationType outputType, Exception error) :
            this(outputType, null, DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero, -1, null, null, error) {
        }

        /// <summary>
        /// Every other constructor ends here, so this is the only place where field values are
        /// actually set.
        /// </summary>
        private OutputResult(OutputInformationType outputType, string message, DateTime startDate, DateTime endDate, TimeSpan duration, long rowsAffected, string sqlStatement, string connectionString, Exception error) {
            this.message = message;
            this.outputType = outputType;
            // Creation time, kept apart from startDate; the result control shows it as the entry's
            // time.
            dateTimeNow = DateTime.Now;
            this.startDate = startDate;
            this.endDate = endDate;
            this.duration = duration;
            this.rowsAffected = rowsAffected;
            this.sqlStatement = sqlStatement;
            // A null connection string is stored as empty, while a null message or SQL text is
            // kept as null.
            this.connectionString = (connectionString == null) ? string.Empty : connectionString;
            this.error = error;
        }

        #region Properties

        public OutputInformationType OutputType { get { return outputType; } }

        public DateTime DateTimeNow { get { return dateTimeNow; } }

        public DateTime StartDate { get { return startDate; } }

        public DateTime EndDate { get { return endDate; } }

        public TimeSpan Duration { get { return duration; } }

        public long RowsAffected { get { return rowsAffected; } }

        public string SqlStatement { get { return sqlStatement; } }

        public string Message { get { return message; } }

        public string ConnectionString { get { return connectionString; } }

        /// <summary> Returns exception; is null when operation executes successfully </summary>
        /// <returns> Returned exception. </returns>
        public Exception Error { get { return error; } }

        /// <summary>
        /// These initializers are always overwritten by the full constructor, because every
        /// constructor chains to it.
        /// </summary>
        private OutputInformationType outputType = OutputInformationType.Initialize;
        private DateTime dateTimeNow = DateTime.Now;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        private TimeSpan duration = TimeSpan.Zero;
        /// <summary>
        /// -1 means no row count is known; only the RowsAffected factories pass a real count.
        /// </summary>
        private long rowsAffected = -1;
        private string sqlStatement = string.Empty;
        private string message = string.Empty;
        private string connectionString = string.Empty;
        private Exception error;
        #endregion

        #region Static members
        /// <summary>
        /// The result list ignores results of this kind, so they never appear on screen.
        /// </summary>
        public static OutputResult GetInitialize() {
            return new OutputResult(OutputInformationType.Initialize, null);
        }

        /// <summary>
        /// The message is read from exc.Message, so exc must not be null; the exception is also
        /// kept as Error.
        /// </summary>
        public static OutputResult GetNotice(Exception exc, string sql, string connectionString) {
            return new OutputResult(OutputInformationType.Notice, exc.Message, sql, connectionString, exc);
        }

        public static OutputResult GetRowsAffected(DateTime startDate, DateTime endDate, TimeSpan duration, long rowsAffected, string sql, string connectionString) {
            return new OutputResult(OutputInformationType.RowsAffected, null, startDate, endDate, duration, rowsAffected, sql, connectionString, null);
        }

        /// <summary>
        /// Same as the overload above, except that a non-empty message replaces the generated "N
        /// rows affected" text.
        /// </summary>
        public static OutputResult GetRowsAffected(string message, DateTime startDate, DateTime endDate, TimeSpan duration, long rowsAffected, string sql, string connectionString) {
            return new OutputResult(OutputInformationType.RowsAffected, message, startDate, endDate, duration, rowsAffected, sql, connectionString, null);
        }

        public static OutputResult GetCommandComplete(DateTime startDate, DateTime endDate, TimeSpan duration, string sql, string connectionString) {
            // The message is null, so the display falls back to its default success text.
            return new OutputResult(OutputInformationType.CommandCompletedSuccessfully, null, startDate, endDate, duration, -1, sql, connectionString, null);
        }

        public static OutputResult GetException(string message, string sql, string connectionString) {
            // An exception-type result built from text alone: Error stays null, and there are no
            // timing values, so no duration or Start/End tooltip is shown.
            return new OutputResult(OutputInformationType.Exception, message, DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero, -1, sql, connectionString, null);
        }

        public static OutputResult GetException(Exception error, DateTime startDate, DateTime endDate, TimeSpan duration, string sql, string connectionString) {
            // Records the timing of the failed run; the message is taken from error.Message, so
            // error must not be null.
            return new OutputResult(OutputInformationType.Exception, error.Message, startDate, endDate, duration, -1, sql, connectionString, error);
        }

        public static OutputResult GetAbortedByUser() {
            // Every field except the type stays at its "not known" or empty value.
            return new OutputResult(OutputInformationType.AbortedByUser, (Exception)null);
        }
        #endregion
    }
}
