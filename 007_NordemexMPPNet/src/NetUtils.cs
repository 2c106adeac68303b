/*
 * Wraps an SSH/SFTP client library for the rest of the program: it opens and closes SSH and SFTP
 * sessions, runs remote commands and collects their output, transfers single files with progress
 * reporting, and quotes command-line arguments. Connections are handed out as plain object, and
 * every command method casts that object back to Ssh, so it must be a handle returned by
 * OpenSshConnection. The transfer methods instead open and dispose their own SFTP session on each
 * call. A private forwarder turns the library's progress events into the OnFileTransferProgress
 * delegate.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Rebex.Net;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Net
{
    public class NetUtils
    {
        #region definitions
        /// <summary>
        /// Characters that make EscapeCmdLineParameter quote a value: carriage return, line feed,
        /// tab, space and double quote.
        /// </summary>
        private static readonly char[] CharsToBeEscaped = "\r\n\t \"".ToCharArray();
        #endregion definitions

        #region static members

        #region shell functions

        /// <summary>
        /// This overload swallows connection errors, so a failure shows only as a null return.
        /// </summary>
        public static object OpenSshConnection(string server, string userID, string password)
        {
            return OpenSshConnection(server, userID, password, true);
        }

        public static object OpenSshConnection(string server, string userID, string password, bool eatException)
        {
            // Login is attempted only after Connect reports a connected session. A failed connect
            // or login is logged, then either rethrown or turned into a null result after the
            // client is disposed.
            Ssh ssh = new Ssh();
            try
            {
                ssh.Connect(server);
                if (ssh.Session.Connected)
                {
                    ssh.Login(userID, password);
                }
            }
            catch (Exception exception)
            {
                Log.error(exception);
                if (!eatException)
                {
                    throw;
                }

                ssh.Dispose();
                return null;
            }

            // A client that ended up without a connected session is returned as null, so callers
            // can treat a non-null result as connected.
            if (ssh.Session == null || !ssh.Session.Connected)
            {
                ssh = null;
            }

            return ssh;
        }

        public static object OpenSftpConnection(string server, string userID, string password)
        {
            return OpenSftpConnection(server, userID, password, true);
        }

        /// <summary>
        /// Same steps as OpenSshConnection, but with an Sftp client.
        /// </summary>
        public static object OpenSftpConnection(string server, string userID, string password, bool eatException)
        {
            Sftp sftp = new Sftp();
            try
            {
                sftp.Connect(server);
                if (sftp.Session.Connected)
                {
                    sftp.Login(userID, password);
                }
            }
            catch (Exception exception)
            {
                Log.error(exception);
                if (!eatException)
                {
                    throw;
                }

                sftp.Dispose();
                return null;
            }

            if (sftp.Session == null || !sftp.Session.Connected)
            {
                sftp = null;
            }

            return sftp;
        }

        public static void CloseSshConnection(object sshConnection)
        {
            // Does nothing for null or for an object that is not Ssh. Errors while disconnecting
            // or disposing are logged rather than thrown.
            if (sshConnection != null)
            {
                if (sshConnection is Ssh)
                {
                    try
                    {
                        (sshConnection as Ssh).Disconnect();
                        (sshConnection as Ssh).Dispose();
                    }
                    catch (Exception exception)
                    {
                        Log.error(exception);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns whatever the client's RunCommand yields; unlike the overload below, it exposes
        /// no exit status or separate standard error.
        /// </summary>
        public static string ExecuteRemoteCommand(object sshConnection, string command)
        {
            return (sshConnection as Ssh).RunCommand(command);
        }

        /// <summary>
        /// Runs one command on a new session channel and returns its exit code, collecting standard
        /// output and standard error separately. Any value passed in through stdErr is discarded.
        /// </summary>
        public static long ExecuteRemoteCommand(object sshConnection, string command, out string stdOut, ref string stdErr)
        {
            stdErr = string.Empty;
            stdOut = string.Empty;
            long exitStatus = 0L;
            StringBuilder _stdOut = new StringBuilder();
            StringBuilder _stdErr = new StringBuilder();
            SshChannel channel = (sshConnection as Ssh).Session.OpenSession();
            try
            {
                channel.RequestExec(command);
                // Standard error arrives as extended-data events and is decoded with the
                // connection's Encoding into its own buffer. Errors inside the handler are logged
                // and not thrown.
                channel.ExtendedDataReceived += (sender, e) =>
                {
                    try
                    {
                        byte[] data = e.GetData();
                        if (data != null && data.Length > 0)
                        {
                            _stdErr.Append((sshConnection as Ssh).Encoding.GetString(data));
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.error(exception);
                    }
                }
                ;
                // While the channel stays active, standard output is read in chunks of up to 4096
                // bytes, and each chunk is decoded with the connection's Encoding. The loop also
                // ends when Poll sees no data within the connection's Timeout multiplied by 1000.
                byte[] aBuffer = new byte[4096];
                while (channel.State == SshChannelState.Active)
                {
                    // verify that data is available (with timeout)
                    if (!channel.Poll((sshConnection as Ssh).Timeout * 1000, SocketSelectMode.SelectRead))
                    {
                        // the channel received no data within the specified period of time...
                        break;
                    }

                    int bytesReceived = channel.Receive(aBuffer, 0, aBuffer.Length);
                    _stdOut.Append((sshConnection as Ssh).Encoding.GetString(aBuffer, 0, bytesReceived));                    
                }

                // When the channel reports no exit status, exitStatus stays 0, the same value as
                // success.
                SshChannelExitStatus finalStatus = channel.ExitStatus;
                if (finalStatus != null)
                {
                    exitStatus = finalStatus.ExitCode;
                }

                // The outputs are copied out only after the loop, so an exception while reading
                // leaves both as empty strings.
                stdOut = _stdOut.ToString();
                stdErr = _stdErr.ToString();
            }
            finally
            {
                // The channel is closed whether or not reading succeeded; the Ssh connection
                // itself stays open for further commands.
                channel.Close();
            }
            
            return exitStatus;
        }

        #endregion shell functions

        #region file transfers

        /// <summary>
        /// Progress callback: bytes so far, total bytes and a whole-number percentage.
        /// </summary>
        public delegate void OnFileTransferProgress(long bytesTransferred, long bytesTotal, int perCent);

        /// <summary>
        /// Any existing local file is deleted before the download, so the result is true only if
        /// the transfer created the file. Connect and login errors propagate to the caller. The
        /// session is disconnected in finally and disposed by the using block.
        /// </summary>
        public static bool DownloadFile(string server, string userID, string password, string remoteFile, string localFile, OnFileTransferProgress onProgress)
        {
            bool result = false;
            using (Sftp sftp = new Sftp())
            {
                sftp.Connect(server);
                sftp.Login(userID, password);
                if (sftp.Session.Connected)
                {
                    try
                    {
                        if (File.Exists(localFile))
                        {
                            File.Delete(localFile);
                        }

                        // The forwarder is attached even when onProgress is null, because its
                        // handler checks for null before calling.
                        FileProgressEventForwarder fpProxy = new FileProgressEventForwarder(onProgress);
                        sftp.TransferProgress += new SftpTransferProgressEventHandler(fpProxy.OnTransferProgress);
                        sftp.GetFile(remoteFile, localFile);
                        result = File.Exists(localFile);
                    }
                    finally
                    {
                        sftp.Disconnect();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same steps as DownloadFile but returns true whenever PutFile finishes
        /// without throwing; the remote file is not checked.
        /// </summary>
        public static bool UploadFile(string server, string userID, string password, string localFile, string remoteFile, OnFileTransferProgress onProgress)
        {
            bool result = false;
            using (Sftp sftp = new Sftp())
            {
                sftp.Connect(server);
                sftp.Login(userID, password);
                if (sftp.Session.Connected)
                {
                    try
                    {
                        if (onProgress != null)
                        {
                            FileProgressEventForwarder fpProxy = new FileProgressEventForwarder(onProgress);
                            sftp.TransferProgress += new SftpTransferProgressEventHandler(fpProxy.OnTransferProgress);
                        }

                        sftp.PutFile(localFile, remoteFile);
                        result = true;
                    }
                    finally
                    {
                        sftp.Disconnect();
                    }
                }
            }

            return result;
        }
        #endregion file transfers

        #region remote command-line helpers

        /// <summary>
        /// If the value contains any character from CharsToBeEscaped, it is wrapped in double
        /// quotes and embedded quotes get a backslash; otherwise it is returned unchanged. For
        /// example, my file becomes "my file", and a"b becomes "a\"b". A null value throws.
        /// </summary>
        public static string EscapeCmdLineParameter(string value)
        {
            string result = value;
            if (result.IndexOfAny(CharsToBeEscaped) > -1)
            {
                result = "\"" + result.Replace("\"", "\\\"") + "\"";
            }

            return result;
        }

        #endregion
        #endregion static members

        #region helper classes
        /// <summary>
        /// Holds the caller's delegate so an instance method can be subscribed to the SFTP
        /// TransferProgress event. It passes bytes transferred and bytes total through unchanged
        /// and converts the percentage with Convert.ToInt32.
        /// </summary>
        private class FileProgressEventForwarder
        {
            private OnFileTransferProgress onProgress;

            public FileProgressEventForwarder(OnFileTransferProgress onProgress)
            {
                this.onProgress = onProgress;
            }

            public void OnTransferProgress(object sender, SftpTransferProgressEventArgs e)
            {
                if (onProgress != null)
                {
                    onProgress(e.BytesTransferred, e.BytesTotal, Convert.ToInt32(e.ProgressPercentage));
                }
            }
        }
        #endregion helper classes
    }
}
