// Stand-in for ParAccel's .NET driver (padotnet, a fork of Npgsql 2): connection, notices and COPY FROM STDIN,
// each handed on to the served Npgsql 5 (whose classes are sealed, so they are wrapped).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Npgsql;

namespace padotnet
{
    public delegate void NoticeEventHandler(object sender, PaNoticeEventArgs e);

    /// <summary>A notice sent by the server.</summary>
    public class PaError
    {
        internal PaError(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class PaNoticeEventArgs : EventArgs
    {
        internal PaNoticeEventArgs(PaError notice) { Notice = notice; }
        public PaError Notice { get; private set; }
    }

    public sealed class PaConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner;

        public event NoticeEventHandler Notice;

        public PaConnection(string connectionString)
        {
            Inner = new NpgsqlConnection(Translate(connectionString));
            Inner.Notice += (s, e) => { if (Notice != null) Notice(this, new PaNoticeEventArgs(new PaError(e.Notice.MessageText))); };
            Inner.StateChange += (s, e) => OnStateChange(e);
        }

        /// <summary>Drops the Npgsql 2 keys that Npgsql 5 no longer knows; the rest is passed on as written.</summary>
        private static string Translate(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            foreach (string key in new[] { "PreloadReader", "SyncNotification", "Protocol", "Compatible" })
                b.Remove(key);
            return b.ConnectionString;
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = Translate(value); }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override int ConnectionTimeout { get { return Inner.ConnectionTimeout; } }

        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }

        protected override DbCommand CreateDbCommand() { return new PaCommand(string.Empty, this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>COPY ... FROM STDIN: Start sends the command, CopyStream takes the rows, End finishes the copy.</summary>
    public class PaCopyIn
    {
        private readonly PaCommand command;
        private readonly PaConnection connection;
        private StreamWriter writer;

        public PaCopyIn(PaCommand cmd, PaConnection conn)
        {
            command = cmd;
            connection = conn;
        }

        public Stream CopyStream { get { return writer == null ? null : writer.BaseStream; } }

        public void Start()
        {
            writer = (StreamWriter)connection.Inner.BeginTextImport(command.CommandText);
        }

        /// <summary>Ends copy mode; a second call does nothing.</summary>
        public void End()
        {
            StreamWriter w = writer;
            writer = null;
            if (w != null) w.Dispose();
        }
    }
}
