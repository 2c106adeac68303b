/*
 * Event argument types that DumpRunnerThread hands to its listeners. Every statement-level type
 * derives from DumpRunnerStatementEventArgs, so each carries the statement text and the caller's
 * index. A listener can therefore match the starting, output, data, table and finished
 * notifications that belong to one statement, and the finished args add timing, row count and any
 * error. The starting, stopped and error args describe the runner's worker thread as a whole
 * rather than a single statement. Each value is set once in a constructor and is only exposed
 * through read-only getters.
 */
using System;
using System.Data;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Indicates the start and finish of SQL Statement execution
    /// </summary>
    internal class DumpRunnerStatementEventArgs : EventArgs
    {
        private string sql = string.Empty;
        /// <summary>
        /// Holds the index passed to ExecuteStatementAsync; -1 is only the initializer, since both
        /// constructors overwrite it.
        /// </summary>
        private int index = -1;

        internal DumpRunnerStatementEventArgs(string sql, int index)
        {
            this.sql = sql;
            this.index = index;
        }

        internal string Sql { get { return this.sql; } }
        internal int Index { get { return this.index; } }
    }

    internal class DumpRunnerStatementFinishedEventArgs : DumpRunnerStatementEventArgs
    {
        private int rowsAffected = 0;
        private Exception error = null;
        /// <summary>
        /// DumpRunnerThread leaves this at MinValue when a statement fails with anything other than
        /// a driver notice, because no end time is taken on that path.
        /// </summary>
        private TimeSpan duration = TimeSpan.MinValue;

        internal DumpRunnerStatementFinishedEventArgs(string sql, int index,
                TimeSpan duration, int rowsAffected, Exception error)
            : base(sql, index)
        {
            this.duration = duration;
            this.rowsAffected = rowsAffected;
            this.error = error;
        }

        /// <summary>
        /// Null both when the statement succeeded and when a driver notice was turned into output
        /// instead of an error.
        /// </summary>
        internal Exception Error { get { return this.error; } }
        internal TimeSpan Duration { get { return this.duration; } }
        internal int RowsAffected { get { return this.rowsAffected; } }
    }

    /// <summary>
    /// Carries driver text sent to the output: Error holds the row-limit exception when a result
    /// set was cut off, and is null for NOTICE messages.
    /// </summary>
    internal class DumpRunnerOutputAvailEventArgs : DumpRunnerStatementEventArgs
    {
        private Exception error = null;
        private string message = string.Empty;

        internal DumpRunnerOutputAvailEventArgs(string sql, int index, string message, Exception error)
            : base(sql, index)
        {
            this.message = message;
            this.error = error;
        }

        internal string Message { get { return this.message; } }
        internal Exception Error { get { return this.error; } }
    }

    /// <summary>
    /// Raised only for statements run as queries that produced at least one table and recorded no
    /// error.
    /// </summary>
    internal class DumpRunnerDataAvailEventArgs : DumpRunnerStatementEventArgs
    {
        private DataSet dataSet;

        internal DumpRunnerDataAvailEventArgs(string sql, int index, DataSet dataSet)
            : base(sql, index)
        {
            this.dataSet = dataSet;
        }

        internal DataSet DataSet { get { return this.dataSet; } }
    }

    /// <summary>
    /// One type serves both TableCreated and TableDropped; the event raised tells which one
    /// happened.
    /// </summary>
    internal class DumpRunnerTableCreatedOrDroppedEventArgs : DumpRunnerStatementEventArgs
    {
        /// <summary>
        /// DumpRunnerThread sets this only from create-table detection, so it stays false for
        /// drops.
        /// </summary>
        private bool isTempTable = false;
        private string tableName = string.Empty;
        internal DumpRunnerTableCreatedOrDroppedEventArgs(string sql, int index, 
            string tableName, bool isTempTable)
            : base(sql, index)
        {
            this.tableName = tableName;
            this.isTempTable = isTempTable;
        }

        internal string TableName { get { return this.tableName; } }
        internal bool IsTempTable { get { return this.isTempTable; } }
    }

    internal class DumpRunnerStartingEventArgs : EventArgs
    {
        public DumpRunnerStartingEventArgs() { }
    }

    internal class DumpRunnerStoppedEventArgs : EventArgs
    {
        public DumpRunnerStoppedEventArgs() { }
    }

    internal class DumpRunnerErrorEventArgs : EventArgs
    {
        private Exception error;

        internal DumpRunnerErrorEventArgs(Exception error)
        {
            this.error = error;
        }

        internal Exception Error { get { return this.error; } }
    }
}
