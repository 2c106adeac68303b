/*
 * Fetches the full text of Netezza stored procedures and of several kinds of views whose stored
 * text is longer than 64000 characters. It runs nzsql on the database host over SSH, then either
 * downloads the result file or reads it back through an external table. GetObjects drives the
 * work: for each non-empty "big" dictionary it calls a Get...Bodies method. That method goes
 * through GetBigObjectBodies, which builds the nzsql command, opens the shared SSH connection
 * after asking for credentials on the UI thread, runs the query and parses the output with
 * SplitKeyValueOutput. The Merge methods then move matched entries, with their text filled in,
 * into the caller's definition dictionaries. ExecuteQuery reuses the same connection to upload and
 * run a SQL script, and Dispose closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Net;

namespace Nordemex.MPP.Netezza
{
    public class BigObjectsSupport : IDisposable
    {
        /// <summary>
        /// Passed to nzsql as the field separator (-F), and split on by SplitKeyValueOutput; a body
        /// that itself contains this string splits into more than two fields and its row is
        /// dropped.
        /// </summary>
        private const string FieldDelimiter = "{F309FE31-E7F0-46d8-A74A-A65FCBB1F3C3}";
        /// <summary>
        /// Passed to nzsql as the record separator (-R); each occurrence ends one OBJID/text row in
        /// the output file.
        /// </summary>
        private const string RowDelimiter = "{FBB647BB-C185-463b-9471-BE73BAE799AB}";
        private const string GetBigSPsSQL = "SELECT OBJID,PROCEDURESOURCE FROM _V_PROCEDURE WHERE LENGTH(PROCEDURESOURCE)>64000";
        /// <summary>
        /// The {0} placeholder takes an object type such as "VIEW" or "MATERIALIZED VIEW", compared
        /// case-insensitively through UPPER. OBJDB=CURRENT_DB limits rows to the database named in
        /// the connection string.
        /// </summary>
        private const string GetBigViewsSQL = "SELECT OBJID,DEFINITION FROM _V_VIEW_XDB WHERE OBJDB=CURRENT_DB AND UPPER(OBJTYPE)=UPPER('{0}') AND LENGTH(DEFINITION)>64000";

        private static readonly string[] FieldSeparatorArray = new string[] { FieldDelimiter };
        private static readonly string[] RowSeparatorArray = new string[] { RowDelimiter };

        /// <summary>
        /// These delegates are passed to Control.Invoke so that dialogs and message boxes run on
        /// the parent form's UI thread while the queries run on the calling thread.
        /// </summary>
        private delegate void GetCredentialsDelegate();
        private delegate void ShowErrorDelegate(Exception ex);

        private Form parent;
        private string connectionString = String.Empty;
        private string server = String.Empty;
        private string userID = String.Empty;
        private string password = String.Empty;
        private bool rememberPassword;
        /// <summary>
        /// Opened lazily by the first ExecuteQuery or GetBigObjectBodies call, then reused by every
        /// later call and closed only in Dispose.
        /// </summary>
        private object sshConnection;
        /// <summary>
        /// Lets the first credentials request skip the login dialog when remembered credentials
        /// exist; every later request, for example after a failed connection, shows the dialog.
        /// </summary>
        private bool isFirstCallForCreds = true;

        /// <summary>
        /// Seeds userID, password and rememberPassword from any SSH entry already stored for the
        /// host taken from the connection string, so that the login dialog opens pre-filled.
        /// </summary>
        public BigObjectsSupport(Form parent, string connectionString)
        {
            this.parent = parent;
            this.connectionString = connectionString;
            server = DatabaseUtils.GetConnectionStringHost(connectionString);
            SSHConnectionInfo ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
            if (ci != null)
            {
                userID = ci.UserID;
                password = ci.Password;
                rememberPassword = ci.RememberPassword;
            }
            ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
        }

        /// <summary>
        /// Returns the stored SSH entry for the server, creating one from the current fields and
        /// registering it under the lower-cased host name when none exists yet, so that
        /// GetCredentials always has an entry to update before saving.
        /// </summary>
        private SSHConnectionInfo ConnectionInfo
        {
            get
            {
                SSHConnectionInfo ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
                if (ci == null)
                {
                    ci = new SSHConnectionInfo(userID, password, rememberPassword);
                    ConnectionsConfig.Cfg.SSHConnections[server.ToLower()] = ci;
                }
                return ci;
            }
        }

        /// <summary>
        /// Runs on the UI thread through parent.Invoke. On the first call it returns at once if an
        /// entry with RememberPassword set is stored. Otherwise it shows frmSSHLogin and, on OK,
        /// copies the input into the fields and the stored entry and saves the config. Cancel
        /// throws "Aborted by user.", which Invoke passes back to the calling thread.
        /// </summary>
        private void GetCredentials()
        {
            bool credsGood = false;
            if (isFirstCallForCreds)
            {
                isFirstCallForCreds = false;
                SSHConnectionInfo ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
                if (ci != null && ci.RememberPassword)
                    credsGood = true;
            }
            if (credsGood == false)
            {
                using (frmSSHLogin f = new frmSSHLogin(server, userID, password, rememberPassword))
                {
                    if (f.ShowDialog(parent) == DialogResult.OK)
                    {
                        credsGood = true;
                        userID = f.UserID;
                        password = f.Password;
                        rememberPassword = f.RememberPassword;
                        SSHConnectionInfo ci = ConnectionInfo;
                        ci.UserID = userID;
                        ci.Password = password;
                        ci.RememberPassword = rememberPassword;
                        ConnectionsConfig.Cfg.Save();
                    }
                    else
                        throw new ApplicationException("Aborted by user.");
                }
            }
        }

        /// <summary>
        /// Turns nzsql output such as "12&lt;F&gt;text A&lt;R&gt;7&lt;F&gt;text B&lt;R&gt;" into
        /// {12: "text A", 7: "text B"}. Empty pieces are removed, so a row with an empty text has
        /// one field and is skipped. Rows whose first field does not parse as a 32-bit integer are
        /// also skipped. Later duplicates of an ID overwrite earlier ones. The result is null, not
        /// empty, when no row qualifies.
        /// </summary>
        private Dictionary<long, string> SplitKeyValueOutput(string output)
        {
            Dictionary<long, string> retval = null;
            string[] rows = output.Split(RowSeparatorArray, StringSplitOptions.RemoveEmptyEntries);
            if (rows != null && rows.Length > 0)
            {
                string[] fields;
                int objectID;
                foreach (string row in rows)
                {
                    fields = row.Split(FieldSeparatorArray, StringSplitOptions.RemoveEmptyEntries);
                    if (fields != null && fields.Length == 2)
                    {
                        objectID = 0;
                        if (Int32.TryParse(fields[0], out objectID))
                        {
                            if (retval == null)
                                retval = new Dictionary<long, string>(1);
                            retval[objectID] = fields[1];
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Each Show...Error method runs on the UI thread, through parent.Invoke in
        /// GetBigObjectBodies, and reports the exception message for one object kind in a modal
        /// error box.
        /// </summary>
        private void ShowSPError(Exception ex)
        {
            MessageBox.Show(parent, String.Format("There was an error while obtaining big SPs definitions.\r\n\r\nMessage: {0}", ex.Message), "Error obtaining big SP definitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowViewError(Exception ex)
        {
            MessageBox.Show(parent, String.Format("There was an error while obtaining big views definitions.\r\n\r\nMessage: {0}", ex.Message), "Error obtaining big View definitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowMaterializedViewError(Exception ex)
        {
            MessageBox.Show(parent, String.Format("There was an error while obtaining big materialized views definitions.\r\n\r\nMessage: {0}", ex.Message), "Error obtaining big Materialized View definitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowSystemViewError(Exception ex)
        {
            MessageBox.Show(parent, String.Format("There was an error while obtaining big system views definitions.\r\n\r\nMessage: {0}", ex.Message), "Error obtaining big System View definitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowManagementViewError(Exception ex)
        {
            MessageBox.Show(parent, String.Format("There was an error while obtaining big management views definitions.\r\n\r\nMessage: {0}", ex.Message), "Error obtaining big Management View definitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles views, materialized views, stored procedures, scalar functions and table
        /// functions in that order, and does work only for a "big" dictionary that is non-null and
        /// has entries. The matched entries are removed from that dictionary and written into the
        /// matching definitions dictionary, replacing any existing entry with the same ID.
        /// </summary>
        public void GetObjects(Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> bigSPs, 
            Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> bigScalarFunctions, 
            Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, ProcedureInfo> bigTableFunctions, 
            Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ViewInfo> bigViews, Dictionary<long, ViewInfo> matViewsDefinitions,
            Dictionary<long, ViewInfo> bigMatViews, Exception errorToThrow = null)
        {
            if (bigViews != null && bigViews.Count > 0)
            {
                // Passing -1 fetches every oversized view at once rather than filtering by one
                // OBJID.
                Dictionary<long, string> bigViewsBodies = GetBigViewsBodies(-1);
                // A null result means the fetch failed and the error box has already been shown.
                // The method then throws errorToThrow when the caller gave one, and otherwise
                // aborts the current thread, so no later object kind is processed.
                if (bigViewsBodies == null)
                {
                    if (errorToThrow != null)
                        throw errorToThrow;
                    else
                        System.Threading.Thread.CurrentThread.Abort();
                }
                Dictionary<long, ViewInfo> viewsToMergeDef = MergeBigViews(bigViews, bigViewsBodies);
                if (viewsToMergeDef != null)
                {
                    int objectID;
                    foreach (long viewID in viewsToMergeDef.Keys)
                    {
                        objectID = (int) viewID;
                        viewDefinitions[objectID] = viewsToMergeDef[objectID];
                    }
                }
            }

            // Same flow as for views, but the query uses the "MATERIALIZED VIEW" object type and
            // the results go into matViewsDefinitions.
            if (bigMatViews != null && bigMatViews.Count > 0)
            {
                Dictionary<long, string> bigViewsBodies = GetBigMatViewsBodies(-1);
                if (bigViewsBodies == null)
                {
                    if (errorToThrow != null)
                        throw errorToThrow;
                    else
                        System.Threading.Thread.CurrentThread.Abort();
                }
                Dictionary<long, ViewInfo> viewsToMergeDef = MergeBigViews(bigMatViews, bigViewsBodies);
                if (viewsToMergeDef != null)
                {
                    int objectID;
                    foreach (long viewID in viewsToMergeDef.Keys)
                    {
                        objectID = (int) viewID;
                        matViewsDefinitions[objectID] = viewsToMergeDef[objectID];
                    }
                }
            }

            // Procedure text comes from _V_PROCEDURE; each matched ProcedureInfo gets its Body
            // replaced and is copied into spsDefinitions.
            if (bigSPs != null && bigSPs.Count > 0)
            {
                Dictionary<long, string> bigSPsBodies = GetBigSPsBodies(-1);
                if (bigSPsBodies == null)
                {
                    if (errorToThrow != null)
                        throw errorToThrow;
                    else
                        System.Threading.Thread.CurrentThread.Abort();
                }
                Dictionary<long, ProcedureInfo> spsToMergeDef = MergeBigSPs(bigSPs, bigSPsBodies);
                if (spsToMergeDef != null)
                {
                    int objectID;
                    foreach (long spID in spsToMergeDef.Keys)
                    {
                        objectID = (int) spID;
                        spsDefinitions[objectID] = spsToMergeDef[objectID];
                    }
                }
            }
            if (bigScalarFunctions != null && bigScalarFunctions.Count > 0)
            {
                Dictionary<long, string> bigScalarFuctionsBodies = GetBigScalarFunctionsBodies(-1);
                if (bigScalarFuctionsBodies == null)
                {
                    if (errorToThrow != null)
                        throw errorToThrow;
                    else
                        System.Threading.Thread.CurrentThread.Abort();
                }
                Dictionary<long, ProcedureInfo> sfToMergeDef = MergeBigSPs(bigSPs, bigScalarFuctionsBodies);
                if (sfToMergeDef != null)
                {
                    int objectID;
                    foreach (long spID in sfToMergeDef.Keys)
                    {
                        objectID = (int) spID;
                        scalarFunctionDefinitions[objectID] = sfToMergeDef[objectID];
                    }
                }
            }
            if (bigTableFunctions != null && bigTableFunctions.Count > 0)
            {
                Dictionary<long, string> bigTableFuctionsBodies = GetBigTableFunctionsBodies(-1);
                if (bigTableFuctionsBodies == null)
                {
                    if (errorToThrow != null)
                        throw errorToThrow;
                    else
                        System.Threading.Thread.CurrentThread.Abort();
                }
                Dictionary<long, ProcedureInfo> tfToMergeDef = MergeBigSPs(bigSPs, bigTableFuctionsBodies);
                if (tfToMergeDef != null)
                {
                    int objectID;
                    foreach (long spID in tfToMergeDef.Keys)
                    {
                        objectID = (int) spID;
                        tableFunctionDefinitions[objectID] = tfToMergeDef[objectID];
                    }
                }
            }
        }

        /// <summary>
        /// Each public Get...Bodies method returns an OBJID-to-text map, or null after an error has
        /// been shown. An objectID greater than zero restricts the query to that one object, and
        /// zero or a negative ID fetches all matches.
        /// </summary>
        public Dictionary<long, string> GetBigSPsBodies(long objectID)
        {
            return GetBigObjectBodies(objectID, GetBigSPsSQL, ShowSPError);
        }
        public Dictionary<long, string> GetBigScalarFunctionsBodies(long objectID)
        {
            return new Dictionary<long, string>();
        }

        public Dictionary<long, string> GetBigTableFunctionsBodies(long objectID)
        {
            return new Dictionary<long, string>();
        }

        /// <summary>
        /// The object-type argument fills the {0} placeholder in GetBigViewsSQL; the system and
        /// management view variants below differ only in that argument and in their error box.
        /// </summary>
        public Dictionary<long, string> GetBigViewsBodies(long objectID)
        {
            string sqlToExec = String.Format(GetBigViewsSQL, "VIEW");
            return GetBigObjectBodies(objectID, sqlToExec, ShowViewError);
        }

        public Dictionary<long, string> GetBigMatViewsBodies(long objectID)
        {
            string sqlToExec = String.Format(GetBigViewsSQL, "MATERIALIZED VIEW");
            return GetBigObjectBodies(objectID, sqlToExec, ShowMaterializedViewError);
        }

        public Dictionary<long, string> GetBigSystemViewsBodies(long objectID)
        {
            string sqlToExec = String.Format(GetBigViewsSQL, "SYSTEM VIEW");
            return GetBigObjectBodies(objectID, sqlToExec, ShowSystemViewError);
        }

        public Dictionary<long, string> GetBigManagementViewsBodies(long objectID)
        {
            string sqlToExec = String.Format(GetBigViewsSQL, "MANAGEMENT VIEW");
            return GetBigObjectBodies(objectID, sqlToExec, ShowManagementViewError);
        }

        /// <summary>
        /// Writes the SQL to a local temp file and uploads it under a random 32-character name in
        /// the remote login folder. It then runs nzsql -f on it, and throws ApplicationException
        /// with stderr, or with the exit code, when nzsql returns non-zero. The loop repeats only
        /// while the SSH connection fails to open; each retry asks for credentials again.
        /// </summary>
        public void ExecuteQuery(string sql)
        {
            Utilities.Log.enter("ExecuteQuery()");
            try
            {
                string dbName = DatabaseUtils.GetConnectionStringDBName(connectionString);
                string uid = DatabaseUtils.GetConnectionStringUserID(connectionString);
                string pwd = DatabaseUtils.GetConnectionStringPassword(connectionString);

                // A GUID without hyphens gives a name unlikely to collide between concurrent runs;
                // the uploaded script keeps this name on the remote host.
                string outputFileName = Guid.NewGuid().ToString().Replace("-", String.Empty);
                string deleteOutputFileCMD = String.Format("rm -f {0}", outputFileName);
                string localOctFile = Path.GetTempFileName();

                File.WriteAllText(localOctFile, sql);
                Utilities.Log.trace("sql: `{0}`", sql);
                string cmd = String.Format("/nz/kit/bin/nzsql" +
                                " -f {0}" +
                                " -d {1}" +
                                " -u {2}" +
                                " -pw {3}",
                                NetUtils.EscapeCmdLineParameter(outputFileName),
                                NetUtils.EscapeCmdLineParameter(dbName),
                                NetUtils.EscapeCmdLineParameter(uid),
                                NetUtils.EscapeCmdLineParameter(pwd)
                                );
                // Rebuilt with the same escaping as in cmd, so that the Replace below masks the
                // password in the logged command.
                string cmdPassword = String.Format(" -pw {0}", NetUtils.EscapeCmdLineParameter(pwd));
                Utilities.Log.trace("cmd: `{0}`", cmd.Replace(cmdPassword, " -pw *****"));

                string err = String.Empty;
                string output = String.Empty;
                while (true)
                {
                    if (sshConnection == null)
                    {
                        parent.Invoke(new GetCredentialsDelegate(GetCredentials));
                        sshConnection = NetUtils.OpenSshConnection(server, userID, password);
                    }
                    if (sshConnection != null)
                    {
                        try
                        {
                            Utilities.Log.trace("Uploading SQL file...");
                            // Upload, execute and cleanup are nested so that the local temp file
                            // is deleted after the execution attempt, and removal of the remote
                            // script is attempted once the connection is open, whether execution
                            // succeeds or throws.
                            if (NetUtils.UploadFile(server, userID, password, localOctFile, outputFileName, null))
                            {
                                try
                                {
                                    Utilities.Log.trace("Executing SQL file...");
                                    long retCode = NetUtils.ExecuteRemoteCommand(sshConnection, cmd, out output, ref err);
                                    Utilities.Log.trace("retCode == {0}", retCode);
                                    if (retCode == 0)
                                    {
                                        Utilities.Log.trace("The job done, exiting...");
                                        break;	// the job is done
                                    }
                                    string message = err;
                                    if (String.IsNullOrEmpty(message))
                                        message = String.Format("The command failed. The server returned an error code {0}.", retCode);
                                    Utilities.Log.trace("Throwing an error...");
                                    throw new ApplicationException(message);
                                }
                                finally
                                {
                                    Utilities.Log.trace("Deleting local file...");
                                    FileUtils.DeleteFileSilent(localOctFile);
                                }
                            }
                            else
                                throw new ApplicationException("Unable to upload a file to the remote system. This may be caused by insufficient permissions.");
                        }
                        finally
                        {
                            try
                            {
                                Utilities.Log.trace("Deleting remote file...");
                                // Reset so the stderr of the cleanup command is not mixed with the
                                // error text from the failed run; cleanup failures are swallowed
                                // so they cannot hide the original exception.
                                err = null;
                                NetUtils.ExecuteRemoteCommand(sshConnection, deleteOutputFileCMD, out output, ref err);
                            }
                            catch { }
                        }
                    }
                }
            }
            finally
            {
                Utilities.Log.leave("ExecuteQuery()");
            }
        }

        /// <summary>
        /// Shared worker behind every Get...Bodies method. Any exception is reported through
        /// showErrorDelegate on the UI thread and then swallowed, so callers see only a null
        /// result. Cancelling the login dialog also ends up here. retval is set only after the
        /// output has been read and parsed.
        /// </summary>
        private Dictionary<long, string> GetBigObjectBodies(long objectID, string baseSQL, ShowErrorDelegate showErrorDelegate)
        {
            Utilities.Log.enter("GetBigObjectBodies(`{0}`)", baseSQL);
            Dictionary<long, string> retval = null;
            try
            {
                string dbName = DatabaseUtils.GetConnectionStringDBName(connectionString);
                string uid = DatabaseUtils.GetConnectionStringUserID(connectionString);
                string pwd = DatabaseUtils.GetConnectionStringPassword(connectionString);

                string outputFileName = Guid.NewGuid().ToString().Replace("-", String.Empty);
                string deleteOutputFileCMD = String.Format("rm -f {0}", outputFileName);
                string localOutputFilePath = Path.GetTempFileName();

                // For example, objectID 4312 appends " AND OBJID=4312" to the base query, while
                // the -1 passed by GetObjects adds nothing.
                string objectIDConstraint = (objectID > 0) ? String.Format(" AND OBJID={0}", objectID) : String.Empty;
                string sql = baseSQL + objectIDConstraint;
                Utilities.Log.trace("sql: `{0}`", sql);
                string sqlPassword = NetUtils.EscapeCmdLineParameter(pwd);
                // -A and -t give unaligned rows with no header or footer, and -F and -R put the
                // two delimiters between fields and rows, which is the layout SplitKeyValueOutput
                // expects. -o writes to a relative file name, so the file lands in the remote
                // working folder.
                string cmd = String.Format("/nz/kit/bin/nzsql" +
                                " -c {0}" +
                                " -d {1}" +
                                " -q" +
                                " -u {2}" +
                                " -pw {3}" +
                                " -A" +
                                " -t" +
                                " -F {4}" +
                                " -R {5}" +
                                " -o {6}",
                                NetUtils.EscapeCmdLineParameter(sql),
                                NetUtils.EscapeCmdLineParameter(dbName),
                                NetUtils.EscapeCmdLineParameter(uid),
                                sqlPassword,
                                NetUtils.EscapeCmdLineParameter(FieldDelimiter),
                                NetUtils.EscapeCmdLineParameter(RowDelimiter),
                                NetUtils.EscapeCmdLineParameter(outputFileName)
                                );
                string cmdPassword = String.Format(" -pw {0} ", sqlPassword);
                Utilities.Log.trace("cmd: `{0}`", cmd.Replace(cmdPassword, " -pw *****"));
                string err = String.Empty;
                string output = String.Empty;
                // Repeats until a connection opens. Each pass after the first shows the login
                // dialog again; cancelling it throws out of the loop into the catch below.
                do
                {
                    if (sshConnection == null)
                    {
                        Utilities.Log.trace("Opening connection...");
                        parent.Invoke(new GetCredentialsDelegate(GetCredentials));
                        sshConnection = NetUtils.OpenSshConnection(server, userID, password);
                    }
                }
                while (sshConnection == null);
                Utilities.Log.trace("Executing remote command...");
                long retCode = NetUtils.ExecuteRemoteCommand(sshConnection, cmd, out output, ref err);
                Utilities.Log.trace("retCode = {0}", retCode);
                if (retCode == 0)
                {
                    try
                    {
                        // downloading result set
                        Utilities.Log.trace("Downloading remote file...");
                        // If the file cannot be downloaded over SSH, the code falls back to
                        // reading it through a Netezza external table over the normal database
                        // connection.
                        if (NetUtils.DownloadFile(server, userID, password, outputFileName, localOutputFilePath, OnFileProgress))
                        {
                            try
                            {
                                // reading file content
                                Utilities.Log.trace("Reading file content...");
                                output = File.ReadAllText(localOutputFilePath);
                                // parsing out output
                                Utilities.Log.trace("Parsing the content...");
                                retval = SplitKeyValueOutput(output);
                            }
                            finally
                            {
                                Utilities.Log.trace("Deleting local file...");
                                FileUtils.DeleteFileSilent(localOutputFilePath);
                            }
                        }
                        else
                        {
                            Utilities.Log.trace("Unable to download file over SSH, going to use ext table...");
                            // finding out where we are
                            Utilities.Log.trace("Obtaining current folder name...");
                            // The external table needs an absolute path, so the remote working
                            // folder, where nzsql wrote the relative -o file, is read with pwd;
                            // the trailing newline is trimmed below.
                            retCode = NetUtils.ExecuteRemoteCommand(sshConnection, "pwd", out output, ref err);
                            Utilities.Log.trace("retCode = {0}", retCode);
                            string currentFolderName = output;
                            if (retCode == 0 && String.IsNullOrEmpty(currentFolderName) == false)
                            {
                                // reading the file through an external table
                                using (BaseDataProvider dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                                {
                                    StringBuilder sb = new StringBuilder();
                                    // Each line of the file becomes one row of a single
                                    // nvarchar(16000) column, split on U+001F instead of a visible
                                    // character. truncstring cuts lines longer than 16000
                                    // characters rather than failing.
                                    string sqlToExec = String.Format(@"
select nps_ext_file_read 
  from external '{0}/{1}' 
       (nps_ext_file_read nvarchar(16000)) 
 using (encoding 'internal' 
        crinstring true 
        ctrlchars true 
        delimiter '{2}' 
        truncstring true)", SqlUtils.DoubleStringQuotes(currentFolderName.TrimEnd('\r', '\n')), outputFileName, 
                                        '\u001F');
                                    Utilities.Log.trace("Opening a reader...");
                                    using (IDataReader reader = dp.ExecuteReader(sqlToExec, CommandType.Text, null))
                                    {
                                        Utilities.Log.trace("Reading content...");
                                        while (reader.Read())
                                        {
                                            string str = reader.GetString(0);
                                            // The lines are rejoined with AppendLine, so line
                                            // breaks inside bodies come back as
                                            // Environment.NewLine before the delimiters are split.
                                            sb.AppendLine(str);
                                        }
                                    }
                                    // parsing out output
                                    Utilities.Log.trace("Parsing the content...");
                                    retval = SplitKeyValueOutput(sb.ToString());
                                }
                            }
                            else
                                throw new ApplicationException("Unable to download a file from the remote system. This may be caused by insufficent permissions condition.");
                        }
                    }
                    finally
                    {
                        // Removal of the remote output file is attempted whether the download, the
                        // fallback or the parsing succeeded or threw, and any failure of it is
                        // ignored.
                        try
                        {
                            Utilities.Log.trace("Deleting remote file...");
                            NetUtils.ExecuteRemoteCommand(sshConnection, deleteOutputFileCMD, out output, ref err);
                        }
                        catch { }
                    }
                }
                else
                {
                    // For example, retCode 1 with stderr "ERROR: ..." gives "The server returned
                    // an error code 1." followed by a blank line and the stderr text.
                    string error = (!String.IsNullOrEmpty(err))
                        ? String.Format("\r\n\r\nThe standard error content is as follows: {0}", err)
                        : String.Empty;
                    throw new ApplicationException(
                        String.Format("The server returned an error code {0}.{1}", retCode, error));
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // The exception is passed as the single argument of the ShowErrorDelegate.
                    // Failures of Invoke itself, for example when the form is gone, are swallowed,
                    // so the method still returns null.
                    parent.Invoke(showErrorDelegate, ex);
                }
                catch { }
            }
            finally
            {
                Utilities.Log.leave("GetBigObjectBodies()");
            }
            return retval;
        }

        /// <summary>
        /// Progress callback for NetUtils.DownloadFile; it only writes the transfer counts to the
        /// trace log.
        /// </summary>
        private void OnFileProgress(long bytesTransferred, long bytesTotal, int perCent)
        {
            Utilities.Log.trace("OnFileProgress: bytesTransferred={0}, bytesTotal={1}, perCent={2}", bytesTransferred, bytesTotal, perCent);
        }

        /// <summary>
        /// For each ID in bigSPBodies that also exists in sps, it sets that ProcedureInfo's Body in
        /// place, adds it to the result and removes it from sps, so the caller's dictionary is
        /// changed. IDs missing from sps are ignored. Returns null when no IDs match or either
        /// input is null or empty.
        /// </summary>
        public Dictionary<long, ProcedureInfo> MergeBigSPs(Dictionary<long, ProcedureInfo> sps, Dictionary<long, string> bigSPBodies)
        {
            Dictionary<long, ProcedureInfo> retval = null;
            if (sps != null && bigSPBodies != null && bigSPBodies.Count > 0)
            {
                int spID;
                foreach (long currentSpID in bigSPBodies.Keys)
                {
                    spID = (int)currentSpID;
                    ProcedureInfo pi = null;
                    if (sps.TryGetValue(spID, out pi))
                    {
                        if (retval == null)
                            retval = new Dictionary<long, ProcedureInfo>(1);
                        pi.Body = bigSPBodies[currentSpID];
                        retval[spID] = pi;
                        sps.Remove(spID);
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Same contract as MergeBigSPs for views: each matched ViewInfo gets its Definition
        /// replaced, is moved out of the sps argument and is returned; a null result means no
        /// match.
        /// </summary>
        public Dictionary<long, ViewInfo> MergeBigViews(Dictionary<long, ViewInfo> sps, Dictionary<long, string> bigViewBodies)
        {
            Dictionary<long, ViewInfo> retval = null;
            if (sps != null && bigViewBodies != null && bigViewBodies.Count > 0)
            {
                int viewID;
                foreach (long currentViewID in bigViewBodies.Keys)
                {
                    viewID = (int)currentViewID;
                    ViewInfo vi = null;
                    if (sps.TryGetValue(viewID, out vi))
                    {
                        if (retval == null)
                            retval = new Dictionary<long, ViewInfo>(1);
                        vi.Definition = bigViewBodies[currentViewID];
                        retval[viewID] = vi;
                        sps.Remove(viewID);
                    }
                }
            }
            return retval;
        }

        #region IDisposable Members

        /// <summary>
        /// Closes the shared SSH connection if one was opened. Errors are logged rather than
        /// thrown, so disposal never fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // closing the SSH connection
                if (sshConnection != null)
                    NetUtils.CloseSshConnection(sshConnection);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
        }

        #endregion
    }
}
