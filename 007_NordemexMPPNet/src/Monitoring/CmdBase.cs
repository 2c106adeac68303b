/*
 * Runs shell commands over an SSH connection handle to gather monitoring data, and records each
 * call's outcome in a shared last-error field. GetEnvironmentVariables runs `env` until it gets
 * output, then parses it into name/value pairs and caches them in Env. RefreshData runs the
 * command held in shellCmd and returns its raw output. Both methods clear lastError on entry and
 * fill it from standard error, from an exit-code message or from an exception message. They still
 * return whatever result they have, so callers check LastError after each call.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Net.Monitoring
{
    public class CmdBase : ISysMonitor
    {
        #region definition

        /// <summary>
        /// Nothing in this class assigns title or shellCmd; title backs Title and shellCmd is the
        /// command line RefreshData executes.
        /// </summary>
        protected string title = string.Empty;
        protected string lastError = string.Empty;
        protected string shellCmd = string.Empty;
        /// <summary>
        /// Cache of the parsed environment. Once it is set, every call returns this same dictionary
        /// without contacting the host again.
        /// </summary>
        protected Dictionary<string, string> Env = null;
        #endregion definition

        #region ISysMonitor Members

        public string Title
        {
            get
            {
                return this.title;
            }
        }

        public virtual Dictionary<string, string> GetEnvironmentVariables(object sshConnection)
        {
            if (this.Env == null)
            {
                Dictionary<string, string> result = null;
                this.lastError = string.Empty;
                try
                {
                    string stdOut = string.Empty;
                    string stdErr = string.Empty;
                    long exitStatus = NetUtils.ExecuteRemoteCommand(sshConnection, "env", out stdOut, ref stdErr);
                    if (exitStatus == 0)
                    {
                        if (!string.IsNullOrEmpty(stdOut))
                        {
                            string[] lines = stdOut.Split('\n');
                            if (lines != null && lines.Length > 0)
                            {
                                foreach (string line in lines)
                                {
                                    // The split is limited to two parts, so everything after the
                                    // first separator stays in the value. A line with no separator
                                    // gets an empty value, and a later duplicate name overwrites
                                    // an earlier one.
                                    string[] parts = line.Split(StringUtils.EqualSignArray, 2);
                                    if (parts != null && parts.Length > 0)
                                    {
                                        // The dictionary is created on the first line and
                                        // published to Env at once. When the command fails or
                                        // prints nothing, result stays null and Env stays unset,
                                        // so the next call runs `env` again.
                                        if (result == null)
                                        {
                                            result = new Dictionary<string, string>();
                                            this.Env = result;
                                        }

                                        result[parts[0]] = parts.Length > 1 ? parts[1] : string.Empty;
                                    }
                                }
                            }                        
                        }
                    }
                    else
                    {
                        // A nonzero exit returns null. stdErr is used as the message, falling back
                        // to the exit-code text when the command wrote nothing to standard error.
                        this.lastError = stdErr;
                        if (string.IsNullOrEmpty(this.lastError))
                        {
                            this.lastError = string.Format("A remote command returned error code {0}", exitStatus);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.error(exception);
                    this.lastError = exception.Message;
                }

                return result;
            }
            else
            {
                return this.Env;
            }
        }

        public virtual string RefreshData(object sshConnection)
        {
            string result = string.Empty;
            this.lastError = string.Empty;
            try
            {
                string stdError = string.Empty;
                // result receives standard output even when the exit status is nonzero, so output
                // and the error in lastError can both be present. An exception is logged and
                // recorded in lastError instead of propagating.
                long exitStatus = NetUtils.ExecuteRemoteCommand(sshConnection, this.shellCmd, out result, ref stdError);                
                if (exitStatus != 0)
                {
                    this.lastError = stdError;
                    if (string.IsNullOrEmpty(this.lastError))
                    {
                        this.lastError = string.Format("A remote command returned error code {0}", exitStatus);
                    }
                }
            }
            catch (Exception exception)
            {
                Log.error(exception);
                this.lastError = exception.Message;
            }
            return result;
        }

        public string LastError
        {
            get
            {
                return this.lastError;
            }
        }

        #endregion
    }
}
