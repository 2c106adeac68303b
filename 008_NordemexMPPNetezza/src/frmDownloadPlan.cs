/*
 * Fetches the query plan files for one plan ID from an NPS host on a worker thread, while this
 * small dialog shows status and progress. In plan-only mode, or when no remote archive can be
 * built, the plan text is read over the database connection by GetPlanFileExtTable. Otherwise the
 * worker asks for SSH credentials, connects, and builds a remote archive, using a pre-7 or a 7+
 * method chosen by the server version. It then downloads the archive, unpacks it with SharpZipLib,
 * flattens it into one temp folder, records the results in LocalFiles and deletes the remote copy.
 * All UI work is marshalled back through Invoke, and ThreadFinished closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;

using NetUtils=Nordemex.MPP.Net.NetUtils;

namespace Nordemex.MPP.Netezza
{
	public partial class frmDownloadPlan : Form
	{
		/// <summary>
		/// Used only by GetPlanFileExtTable; when empty, that method throws "Invalid or
		/// non-existing query plan ID." instead of querying.
		/// </summary>
		private string _connectionString=string.Empty;
		private string _server=string.Empty;
		/// <summary>
		/// Seeded from the saved SSH entry for the server, then replaced by whatever the login
		/// dialog returns.
		/// </summary>
		private string _userID=string.Empty;
		private string _password=string.Empty;

	    private long _planID;

        /// <summary>
        /// When true, SSH is skipped entirely and the plan is read only through SQL.
        /// </summary>
        private bool _downloadPlanOnly;
        /// <summary>
        /// Only Major is read: below 7 selects the tar-of-directory and external-table paths,
        /// otherwise the .tgz search and SHOW PLANFILE paths.
        /// </summary>
        private VersionInfo _version;

		/// <summary>
		/// Intermediate local files that DeleteTempFiles removes when the worker ends; a file is
		/// taken off this list once it has been moved to its final place, so it survives.
		/// </summary>
		private List<string> _downloadedFiles=new List<string>();
		/// <summary>
		/// Names from tar's verbose listing, with any leading "./" removed and duplicates dropped;
		/// cleared on each attempt.
		/// </summary>
		private List<string> _filesInArchive=new List<string>();

        /// <summary>
        /// Final plan files for the caller, all in the per-run temp folder.
        /// </summary>
        private List<string> _localFiles = new List<string>();

		private bool _rememberPassword;
		/// <summary>
		/// Lets the first credentials request skip the dialog when a remembered password is saved;
		/// any later request in the retry loop always shows the dialog.
		/// </summary>
		private bool _isFirstCallForCreds=true;

		/// <summary>
		/// Non-null exactly while the worker runs; FormClosing relies on this to refuse closing.
		/// </summary>
		private Thread _thread;

		/// <summary>
		/// Delegates used with Invoke so the worker thread can call these UI-thread methods.
		/// </summary>
		private delegate bool GetCredentialsDelegate();
		private delegate void SetProgressDelegate(int perCent);
		private delegate void SetStatusDelegate(string status);
		private delegate void ThreadFinishedDelegate(Exception ex);

		public frmDownloadPlan(string connectionString,string server,long planID,bool downloadPlanOnly,VersionInfo version)
		{
			InitializeComponent();

			_connectionString=connectionString;
			_server=server;
			_planID=planID;
            _version = version;

            _downloadPlanOnly = downloadPlanOnly;

			// Pre-fills the credentials from the saved configuration for this server, if an entry
			// exists.
			SSHConnectionInfo connInfo=ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
			if (connInfo!=null)
			{
				_userID=connInfo.UserID;
				_password=connInfo.Password;
				_rememberPassword=connInfo.RememberPassword;
			}

			connInfo=ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
		}

        public List<string> LocalFiles
	    {
	        get { return _localFiles; }
	    }

        /// <summary>
        /// Blocks closing by the user while the worker runs; ThreadFinished clears _thread before
        /// setting DialogResult, so that close goes through.
        /// </summary>
        private void frmDownloadPlan_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel=(_thread!=null);
		}

	    /// <summary>
	    /// Abort raises ThreadAbortException in the worker, which ExecuteThreadProc turns into a
	    /// Cancel result with no error box.
	    /// </summary>
	    private void btnCancel_Click(object sender, EventArgs e)
	    {
	        if (_thread != null)
	            _thread.Abort();
	    }

	    /// <summary>
	    /// Returns the saved entry for the server, or creates one and stores it under the
	    /// lower-cased server name so a later Save keeps it.
	    /// </summary>
	    private SSHConnectionInfo ConnectionInfo
		{
			get
			{
				SSHConnectionInfo info=ConnectionsConfig.Cfg.GetSSHConnectionInfo(_server);
				if (info==null)
				{
					info=new SSHConnectionInfo(_userID,_password,_rememberPassword);
					ConnectionsConfig.Cfg.SSHConnections[_server.ToLower()]=info;
				}

				return info;
			}
		}

		/// <summary>
		/// Starting on Shown means the dialog is already visible before the worker begins invoking
		/// status updates onto it.
		/// </summary>
		private void frmDownloadPlan_Shown(object sender, EventArgs e)
		{
			ThreadStart threadStart=new ThreadStart(ExecuteThreadProc);
			_thread=new Thread(threadStart);
			_thread.Start();
		}

        /// <summary>
        /// Runs on the UI thread through Invoke. It returns true without a dialog only on the first
        /// call, when a saved entry has RememberPassword set. Otherwise frmSSHLogin is shown; on OK
        /// the values go into the fields and the config, which is saved. For example, with a
        /// remembered password that then fails to connect, the next loop pass calls again and gets
        /// the dialog.
        /// </summary>
        private bool GetCredentials()
	    {
            bool retVal = false;

            if (_isFirstCallForCreds)
            {
                _isFirstCallForCreds=false;

                SSHConnectionInfo connInfo = ConnectionsConfig.Cfg.GetSSHConnectionInfo(_server);

                if (connInfo != null)
                    if (connInfo.RememberPassword)
                        retVal=true;
            }

            if (!retVal)
            {
                using (frmSSHLogin dialog = new frmSSHLogin(_server, _userID, _password, _rememberPassword))
                {
	                retVal = (dialog.ShowDialog(this) == DialogResult.OK);
                    if (retVal)
                    {
                        _userID = dialog.UserID;
                        _password = dialog.Password;
                        _rememberPassword = dialog.RememberPassword;

                        SSHConnectionInfo info = ConnectionInfo;
                        info.UserID = _userID;
                        info.Password = _password;
                        info.RememberPassword = _rememberPassword;

                        ConnectionsConfig.Cfg.Save();
                    }
                }
            }

            return retVal;
	    }

		/// <summary>
		/// Runs on the UI thread once the worker ends. ex is null on success and a
		/// ThreadAbortException on user cancel, which gets no message box.
		/// </summary>
		private void ThreadFinished(Exception ex)
		{
			try
			{
				_thread=null;

				if ((ex!=null) && (!(ex is ThreadAbortException)))
					MessageBox.Show(this,
									string.Format("There was an error while obtaining a query plan.\r\nMessage: {0}", ex.Message),
									"Error obtaining query plan", MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Removes intermediate files whatever the outcome; finished plan files are not on
				// this list.
				DeleteTempFiles();

				// A null ActiveForm means the application is not in the foreground, so the user is
				// alerted by a flash or a beep as configured.
				if (Form.ActiveForm == null)
				{
					if (BaseConfig.Cfg.QAFlashInactiveWindow)
						Win32.FlashWindow(MdiParent, 14, 0, 0);
					if (BaseConfig.Cfg.QAMessageBeepOnInactiveWindow)
						Win32.MessageBeep(MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception eh)
			{
				MessageBox.Show(this, eh.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Kept outside the try so the dialog still closes with a result even if cleanup or
			// alerting threw.
			DialogResult=(ex==null ? DialogResult.OK : DialogResult.Cancel );
		}

		private void DeleteTempFiles()
		{
			foreach (string fileName in _downloadedFiles)
				FileUtils.DeleteFileSilent(fileName);
		}

		private void SetStatus(string status)
		{
			lblStatus.Text=status;
		}

		private void SetProgress(int perCent)
		{
			pbxMain.Value=perCent;
		}

		/// <summary>
		/// Progress callback from NetUtils.DownloadFile, called off the UI thread; only the
		/// percentage is forwarded.
		/// </summary>
		private void OnFileTransferProgress(long bytesTransferred,long bytesTotal,int perCent)
		{
			Invoke(new SetProgressDelegate(SetProgress),perCent);
		}

		/// <summary>
		/// Worker body. Its finally block always reports back through ThreadFinished, so the dialog
		/// closes on success, error or cancel.
		/// </summary>
		public void ExecuteThreadProc()
		{
			Exception threadEx=null;

			try
			{
				// A dashless GUID keeps runs apart: plan 123 gives the folder qrypln_123_<32 hex
				// digits> under the system temp path, with the download saved inside it as the
				// same name plus .tar.bz2.
				string guid=Guid.NewGuid().ToString().Replace("-",string.Empty);
				string justFileName=string.Format("qrypln_{0}_{1}",_planID,guid);
				string tempRoot=Path.Combine(Path.GetTempPath(),justFileName);
				string tempLocalFile=Path.Combine(tempRoot,justFileName+".tar.bz2");

			    if (_downloadPlanOnly)
			    {
			        Directory.CreateDirectory(tempRoot);

                    GetPlanFileExtTable(tempRoot);
			    }
			    else
			    {
                    // Retry loop: a failed SSH connection (null) goes round again, and because the
                    // first-call flag is now spent, the login dialog appears.
                    _isFirstCallForCreds=true;

                    while (true)
                    {
                        Invoke(new SetStatusDelegate(SetStatus), "Obtaining credentials...");
                        Invoke(new SetProgressDelegate(SetProgress), 0);

                        /* Get credentials */
                        bool credentialsOk = (bool) Invoke(new GetCredentialsDelegate(GetCredentials));
                        if (!credentialsOk)
                        {
                            Invoke(new SetStatusDelegate(SetStatus), "Cancelling...");
                            // Aborting its own thread unwinds straight into the
                            // ThreadAbortException handler, so declining the login reads as a user
                            // cancel.
                            Thread.CurrentThread.Abort();
                        }

                        Invoke(new SetStatusDelegate(SetStatus), "Connecting...");

                        object sshConnection = NetUtils.OpenSshConnection(_server, _userID, _password);
                        if (sshConnection == null)
                            continue;

                        try
                        {
                            string stdout=string.Empty;
                            string stderr=string.Empty;
                            string remoteArchiveName=string.Empty;
                        
                            long rc=-1;

                            /* Create a remote archive */

                            string deleteArchiveCommand=string.Format("rm -f {0}", remoteArchiveName);

                            // The version picks how the remote archive is built; each branch also
                            // sets the command later used to clean it up.
                            if (_version.Major < 7)
                            {
                                rc=CreateRemoteArchivePre70(justFileName,sshConnection,out stderr,out stdout,out remoteArchiveName);
                                deleteArchiveCommand=string.Format("rm -f {0}", remoteArchiveName);
                            }
                            else
                            {
                                string remoteTempDir = string.Empty;

                                rc = CreateRemoteArchive70(justFileName, sshConnection, guid, out stderr, out stdout,
                                                           out remoteArchiveName, out remoteTempDir);

                                // On 7+ the whole remote temp folder is removed recursively rather
                                // than just the archive file.
                                if (!string.IsNullOrEmpty(remoteTempDir))
                                    deleteArchiveCommand = string.Format("rm -r {0}", remoteTempDir);
                            }

                            if (rc == 0)
                            {
                                // Splitting on both CR and LF with RemoveEmptyEntries keeps CRLF
                                // output from producing empty names.
                                string[] filesInTheArchive = stdout.Split(Environment.NewLine.ToCharArray(),
                                                                          StringSplitOptions.RemoveEmptyEntries);

                                _filesInArchive.Clear();

                                foreach (string fileNameInTheArchive in filesInTheArchive)
                                {
                                    string fileName = fileNameInTheArchive;
                                    if (fileName.StartsWith("./"))
                                        fileName = fileName.Remove(0, 2);

                                    if (!_filesInArchive.Contains(fileName))
                                        _filesInArchive.Add(fileName);
                                }

                                Invoke(new SetStatusDelegate(SetStatus), "Downloading the archive...");

                                // The temp folder is created only now, so a run that never reaches
                                // a download leaves none behind.
                                Directory.CreateDirectory(tempRoot);
                                bool downloadedOk = NetUtils.DownloadFile(_server, _userID, _password,
                                                                          remoteArchiveName, tempLocalFile,
                                                                          OnFileTransferProgress);

                                if (downloadedOk)
                                {
                                    Invoke(new SetProgressDelegate(SetProgress), 100);

                                    _downloadedFiles.Add(tempLocalFile);

                                    // Derives the name of the intermediate tar by replacing the
                                    // archive's last extension, keeping it in the same folder.
                                    string localTarFile = Path.ChangeExtension(tempLocalFile, string.Empty);

                                    using (ICSharpCode.SharpZipLib.BZip2.BZip2InputStream inputStream =
                                        new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(
                                            File.OpenRead(tempLocalFile)))
                                    {
                                        using (FileStream outputStream = File.Create(localTarFile))
                                        {
                                            // Registered before any bytes are written, so a partly
                                            // written tar is still deleted if decompression
                                            // throws.
                                            _downloadedFiles.Add(localTarFile);

                                            byte[] block = new byte[inputStream.Length];
                                            int nBytes;
                                            while ((nBytes = inputStream.Read(block, 0, block.Length)) > 0)
                                            {
                                                outputStream.Write(block, 0, nBytes);
                                            }
                                        }

                                        inputStream.Close();
                                    }

                                    // Extraction keeps the archive's internal paths under
                                    // tempRoot; the loop below flattens them.
                                    using (ICSharpCode.SharpZipLib.Tar.TarArchive archive =
                                        ICSharpCode.SharpZipLib.Tar.TarArchive.CreateInputTarArchive(
                                            File.OpenRead(localTarFile)))
                                    {
                                        archive.ExtractContents(tempRoot);
                                        archive.Close();
                                    }

                                    // Each listed file is moved to tempRoot's top level, and the
                                    // first top-level folder it came from is remembered for
                                    // deletion. For example, "a/b/123.pln" moves to
                                    // tempRoot\123.pln and tempRoot\a is removed afterwards, while
                                    // "123.pln" is already in place and is not moved.
                                    string dirToDelete = string.Empty;

                                    foreach (string fileName in _filesInArchive)
                                    {
                                        string relFileName =
                                            fileName.Replace('/', Path.DirectorySeparatorChar).TrimStart(
                                                new char[] {Path.DirectorySeparatorChar});
                                        string sourceFile = Path.Combine(tempRoot, relFileName);
                                        string destFile = Path.Combine(tempRoot, Path.GetFileName(relFileName));

                                        if (string.Compare(sourceFile, destFile, true) != 0)
                                        {
                                            if (dirToDelete.Length == 0)
                                            {
                                                int sepIndex = relFileName.IndexOf(Path.DirectorySeparatorChar);
                                                if (sepIndex > 0)
                                                {
                                                    string dirName = relFileName.Substring(0, sepIndex);
                                                    dirToDelete = Path.Combine(tempRoot, dirName);
                                                }
                                            }

                                            // Tracked only for the duration of the move, so
                                            // cleanup covers the file if Move throws.
                                            _downloadedFiles.Add(sourceFile);
                                            File.Move(sourceFile, destFile);
                                            _downloadedFiles.Remove(sourceFile);
                                        }

                                        // Added whether or not a move happened, so every listed
                                        // name yields a result path.
                                        _localFiles.Add(destFile);
                                    }

                                    FileUtils.DeleteFileSilent(tempLocalFile);
                                    FileUtils.DeleteFileSilent(localTarFile);
                                    if (dirToDelete.Length>0)
                                        FileUtils.DeleteDirectorySilent(dirToDelete, true);

                                    // The remote copy is removed only after local unpacking has
                                    // finished.
                                    DeleteRemoteArchive(sshConnection, deleteArchiveCommand);

                                    Invoke(new SetStatusDelegate(SetStatus), "Done.");
                                    // Success ends the retry loop; the finally below still closes
                                    // the connection.
                                    break;
                                }
                                else
                                    DeleteRemoteArchive(sshConnection, deleteArchiveCommand);
                            }
                            else
                            {
                                // A non-zero rc means no remote archive was built, so leftovers
                                // are cleaned and the plan is read through SQL instead; on 7+ this
                                // includes the case of no matching .tgz, where rc stays -1.
                                DeleteRemoteArchive(sshConnection, deleteArchiveCommand);

                                GetPlanFileExtTable(tempRoot);

                                break;
                            }
                        }
                        finally
                        {
                            // Runs on every exit from an attempt, including break, continue-free
                            // failures and exceptions.
                            NetUtils.CloseSshConnection(sshConnection);
                        }
                    }
			    }
			}
			catch(ThreadAbortException eh)
			{
				// ResetAbort stops the exception from being re-raised at the end of this catch, so
				// the finally can still report to the UI.
				Thread.ResetAbort();
				threadEx=eh;

				Utilities.Log.trace("Query plan download aborted by the user.");
			}
			catch(Exception eh)
			{
				Utilities.Log.error(eh);
				threadEx=eh;
			}
			finally
			{
				Invoke(new ThreadFinishedDelegate(ThreadFinished), threadEx);
			}
		}

	    /// <summary>
	    /// Errors here are logged and swallowed so remote cleanup can never replace the outcome of
	    /// the download; an empty command does nothing.
	    /// </summary>
	    private void DeleteRemoteArchive(object sshConnection, string deleteArchiveCommand)
		{
            try
            {
                /* Delete the remote archive */
                if (!string.IsNullOrEmpty(deleteArchiveCommand))
                {
                    Invoke(new SetStatusDelegate(SetStatus), "Deleting remote archive...");

                    string deleteStdOut = string.Empty;
                    string deleteStdErr = string.Empty;

                    NetUtils.ExecuteRemoteCommand(sshConnection, deleteArchiveCommand, out deleteStdOut,
                                                  ref deleteStdErr);
                }
            }
            catch(Exception eh)
            {
                Utilities.Log.error(eh);
            }
		}

        /// <summary>
        /// Pre-7 path: tars and bzip2-compresses the plan's history folder into a file named
        /// relative to the remote command's working directory; tar's verbose stdout becomes the
        /// file listing.
        /// </summary>
        private long CreateRemoteArchivePre70(string justFileName,object sshConnection,out string stdErr,out string stdOut,out string remoteArchiveName)
        {
            stdOut=string.Empty;
            stdErr=string.Empty;

            Invoke(new SetStatusDelegate(SetStatus), "Creating a remote archive...");

            remoteArchiveName = justFileName + ".tar.bz2";
            string remoteTarCommand = string.Format("tar -cvjf {0} /nz/kit/log/planshist/current/{1}/*", remoteArchiveName, _planID);
            long rc=NetUtils.ExecuteRemoteCommand(sshConnection, remoteTarCommand, out stdOut, ref stdErr);

            return rc;
        }

	    /// <summary>
	    /// Wraps a value in single quotes for the shell and turns each embedded quote into '\''
	    /// (close, escaped quote, reopen); for example a'b becomes 'a'\''b', and null becomes ''.
	    /// </summary>
	    private static string ShellQuote(string value)
	    {
	        return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
	    }

	    /// <summary>
	    /// 7+ path: lists .tgz files in the plan history folder over SFTP and keeps the first one
	    /// whose tar listing contains the plan ID. It extracts that plan into
	    /// /tmp/qrypln_&lt;uid&gt;, lifts the files up one level, and tars them into
	    /// &lt;planID&gt;.tar there. It returns -1 when no candidate exists or none matches, and
	    /// throws when a later remote step fails.
	    /// </summary>
	    private long CreateRemoteArchive70(string justFileName, object sshConnection, string uid, out string stdErr,
                                           out string stdOut, out string remoteArchiveName, out string remoteTempDir)
        {
            long rc=-1;

            stdOut = string.Empty;
            stdErr = string.Empty;

            remoteTempDir=string.Empty;
            remoteArchiveName = string.Empty;

            Invoke(new SetStatusDelegate(SetStatus), "Creating a remote archive...");

            using (Nordemex.MPP.Net.Remote.FileSystemBase remoteFs =
                new Nordemex.MPP.Net.Remote.SFTPFileSystem(_server, 22, _userID, _password))
            {
                remoteFs.Connect();

                bool notAccessible;
                List<Nordemex.MPP.Net.Remote.FSEntry> remoteDirContents = remoteFs.GetEntries("/nz/kit/log/planshist/current/", false, out notAccessible);
                if (remoteDirContents != null)
                {
                    // The extension check ignores case, so .TGZ also qualifies.
                    IEnumerable<Nordemex.MPP.Net.Remote.FSEntry> archiveCandidates = remoteDirContents.Where(e => e.IsFile && string.Compare(Path.GetExtension(e.Name), ".tgz", true)==0);
                    if (archiveCandidates != null && archiveCandidates.Count() > 0)
                    {
                        string archiveName = string.Empty;
                        remoteTempDir = string.Format("/tmp/qrypln_{0}", uid);

                        foreach (Nordemex.MPP.Net.Remote.FSEntry archiveCandidate in archiveCandidates)
                        {
                            rc = NetUtils.ExecuteRemoteCommand(sshConnection,
                                                               string.Format(
                                                                   "tar -ztvf /nz/kit/log/planshist/current/{0} {1}",
                                                                   ShellQuote(archiveCandidate.Name), _planID), out stdOut,
                                                               ref stdErr);

                            // tar exits with 0 only when the named member is present, so the first
                            // zero rc identifies the archive that holds this plan.
                            if (rc == 0)
                            {
                                archiveName = archiveCandidate.Name;
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(archiveName))
                        {
                            string command = string.Format("mkdir {0}", remoteTempDir);
                            rc = NetUtils.ExecuteRemoteCommand(sshConnection, command, out stdOut,
                                                               ref stdErr);

                            if (rc == 0)
                            {
                                command = string.Format(
                                    "cd {2}&&tar -zxvf /nz/kit/log/planshist/current/{0} {1} --no-acls&&mv {2}/{1}/* {2}/&&rm -r {2}/{1}",
                                    ShellQuote(archiveName), _planID, remoteTempDir);

                                rc = NetUtils.ExecuteRemoteCommand(sshConnection, command, out stdOut,
                                                                   ref stdErr);

                                if (rc == 0)
                                {
                                    // This step's verbose output is what the caller parses, so its
                                    // entries appear as "./name" relative to the temp folder.
                                    command = string.Format("cd {2}&&tar -cvjf {1}.tar ./*&&cd /tmp", archiveName, _planID, remoteTempDir);
                                    rc = NetUtils.ExecuteRemoteCommand(sshConnection, command, out stdOut,
                                                                       ref stdErr);
                                }


                                if (rc == 0)
                                {
                                    remoteArchiveName = string.Format("/{1}/{0}.tar", _planID, remoteTempDir);
                                }
                                else
                                    throw new ApplicationException(
                                        string.Format(
                                            "Unable to extract the query plan files from a tarball: \r\n{0}", stdErr));
                            }
                            else
                            {
                                // Cleared so the caller does not issue rm -r for a folder that was
                                // never created.
                                remoteTempDir = string.Empty;
                                throw new ApplicationException(
                                    string.Format("Unable to create a temporary folder on the target file system: \r\n{0}", stdErr));
                            }
                        }
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// SQL path that writes &lt;planID&gt;.pln into localRoot. Pre-7 reads the file through an
        /// external table, trying the default history folder first and then one built from
        /// _V_ENVIRON. 7+ uses SHOW PLANFILE.
        /// </summary>
        private void GetPlanFileExtTable(string localRoot)
        {
            if (!string.IsNullOrEmpty(_connectionString))
            {
                using (BaseDataProvider dp = Utilities.CreateDataProvider(_connectionString,Utilities.Log))
                {
                    if (_version.Major < 7)
                    {
                        // Two attempts: cycle 0 uses the fixed folder, cycle 1 asks the server for
                        // NZ_LOG_DIR and NZ_INSTANCE and joins them with "/planshist/".
                        for (int cycle=0;cycle<=1;cycle++)
                        {
                            try
                            {
                                string planLogDir="/nz/kit/log/planshist/current";

                                if (cycle == 1)
                                {
                                    object val2=dp.ExecuteScalar(@"
select e1.val || '/planshist/' || e2.val
  from _V_ENVIRON e1
  cross join _V_ENVIRON e2
 where upper(e1.name) = 'NZ_LOG_DIR'
   and upper(e2.name) = 'NZ_INSTANCE'", CommandType.Text);
                                    // A null result means no rows matched both environment names.
                                    if (val2 != null)
                                        planLogDir = val2.ToString();
                                    else
                                        throw new Exception("Invalid or non-existing query plan ID.");

                                }
                                // Each file line arrives as one column, and single quotes in the
                                // folder are doubled for the SQL literal. For example, plan 123
                                // reads '/nz/kit/log/planshist/current/123/123.pln'.
                                using (
                                    IDataReader reader =
                                        dp.ExecuteReader(
                                            string.Format(@"
select nps_ext_file_read 
  from external '{1}/{0}/{0}.pln' 
       (nps_ext_file_read nvarchar(8192)) 
 using (encoding 'internal' 
        crinstring true 
        ctrlchars true 
        delimiter '\u001F' 
        truncstring true)", _planID, planLogDir.Replace("'", "''")), CommandType.Text, null))
                                {
                                    StringBuilder sb = new StringBuilder();

                                    while (reader.Read())
                                    {
                                        sb.AppendLine(reader.GetString(0));
                                    }

                                    string destFile = Path.Combine(localRoot, string.Format("{0}.pln", _planID));
                                    File.WriteAllText(destFile, sb.ToString());
                                    _localFiles.Add(destFile);

                                    // Success leaves the loop, so the second cycle runs only after
                                    // a first-cycle failure.
                                    break;
                                }
                            }
                            catch (Exception eh)
                            {
                                Utilities.Log.error(eh);
                                // A first-cycle failure is only logged; the same failure on the
                                // second cycle becomes the user-facing error.
                                if (cycle > 0)
                                    throw new Exception("Invalid or non-existing query plan ID.");
                            }
                        }
                    }
                    else
                    {
                        using (IDataReader reader = dp.ExecuteReader(string.Format(@"
SHOW PLANFILE {0}", _planID), CommandType.Text))
                        {
                            StringBuilder sb = new StringBuilder();

                            while (reader.Read())
                            {
                                sb.AppendLine(reader.GetString(0));
                            }

                            // Zero returned rows are treated as an unknown plan ID.
                            if (sb.Length == 0)
                                throw new Exception("Invalid or non-existing query plan ID.");

                            string destFile = Path.Combine(localRoot, string.Format("{0}.pln", _planID));
                            File.WriteAllText(destFile, sb.ToString());
                            _localFiles.Add(destFile);
                        }
                    }
                }
            }
            else
                throw new Exception("Invalid or non-existing query plan ID.");
        }
	}
}
