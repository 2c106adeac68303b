using System;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Nordemex.MPP.Netezza;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditUDX : Form
    {
        #region Events

        /// <summary>
        /// Event arguments for ConnectionStringNeeded event.
        /// </summary>
        public class ConnectionStringNeededEventArgs : EventArgs
        {
            public string ConnectionString { get; set; } // holds connection string
        }

        // event delegate
        public delegate void ConnectionStringNeededDelegate(object sender, ConnectionStringNeededEventArgs e);

        // event instance
        private static ConnectionStringNeededDelegate connectionStringNeeded = null;

        #endregion Events

        #region Recovery

        /// <summary>
        /// This class provides a data structure to allow one to recover unsaved information on the Edit UDX Tool.
        /// </summary>
        public class RecoveryData
        {
            /// <summary>
            /// Returns the name of the UDX document being edited.
            /// </summary>
            public string FileName { get; set; }

            /// <summary>
            /// Returns the UDXDataSet of the file being edited.
            /// </summary>
            public UDXDataSet UDX { get; set; }
        }

        #endregion Recovery

        #region Thread Classes

        /// <summary>
        /// Class that holds parameters for asynchronous execution thread.
        /// </summary>
        private class ExecThreadParams
        {
            public string ConnectionString { get; set; }
            public UDXDataSet UDX { get; set; }
            public string TestSQL { get; set; }
            public string LocalFile { get; set; }
            public bool IsDebug { get; set; }

            /// <summary>
            /// Bundles everything the background run needs into one object, so the worker thread
            /// does not read form state while it runs.
            /// </summary>
            public ExecThreadParams(string connectionString, UDXDataSet udx, string testSql, string localFile, bool isDebug)
            {
                this.ConnectionString = connectionString;
                this.UDX = udx;
                this.TestSQL = testSql;
                this.LocalFile = localFile;
                this.IsDebug = isDebug;
            }
        }

        /// <summary>
        /// Invoked through Control.Invoke so a background test run can add a result grid on the UI
        /// thread; duration is passed as a double.
        /// </summary>
        private delegate void AddDataSetResultDelegate(DataTable table, int rowsAffected, double duration);

        /// <summary>
        /// Marshals a message line from the background run to the UI thread; isError separates
        /// errors from informational messages.
        /// </summary>
        private delegate void AddMessageDelegate(string message, bool isError);

        /// <summary>
        /// Called once on the UI thread when the background run ends; ex carries the failure that
        /// stopped the run.
        /// </summary>
        private delegate void ThreadFinishedDelegate(Exception ex);

        /// <summary>
        /// Returns a bool so the worker can be told whether credentials were obtained.
        /// </summary>
        private delegate bool GetCredentialsDelegate();

        #endregion Thread Classes

        #region Intellisense Classes

        /// <summary>
        /// One code completion entry: the shown text, its tooltip, the text used when it is picked,
        /// and the key it is ordered by.
        /// </summary>
        private class SortHandle
        {
            public string text = string.Empty;
            public string tooltip = string.Empty;
            public string click = string.Empty;
            public string sort = string.Empty;
        }

        /// <summary>
        /// Static, so every editor instance shares the same list of tree grouping nodes.
        /// </summary>
        private static List<string> ContainerNodeNames = new List<string>()
        {
            "Classes",
            "Enumerations",
            "Functions",
            "Defines",
            "Member Variables",
            "Constants"
        };

        /// <summary>
        /// A space or a tab splits a function or member declaration into tokens.
        /// </summary>
        private static char[] FuncMemberDelims = " \t".ToCharArray();

        #endregion Intellisense Classes
    }
}
