using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.CommandLine
{
    /// <summary>
    /// Controller class for unattended execution
    /// </summary>
    public class UnattendedExecution : IDisposable
    {
        public const string ArgUnattended = "unattended";
        public const string ArgAction = "action";

        private UnattendedCmdBase handler;

        /// <summary>
        /// A dictionary of command names and descriptions.
        /// </summary>
        private static Dictionary<string, string> availableCommands = null;
        public static Dictionary<string, string> AvailableCommands
        {
            get
            {
                BuildAvailableCommands();
                return availableCommands;
            }
        }

        /// <summary>
        /// A dictionary of command descriptions, a long description for each command.
        /// </summary>
        private static Dictionary<string, string> availableCommandDescriptions = null;
        public static Dictionary<string, string> AvailableCommandDescriptions
        {
            get
            {
                BuildAvailableCommands();
                return availableCommandDescriptions;
            }
        }

        /// <summary>
        /// Builds the AvailableCommands dictionary, which is a list of command 
        /// names and descriptions.
        /// </summary>
        private static void BuildAvailableCommands()
        {
            // Both dictionaries are built together; if either is null both are rebuilt, so they
            // always hold the same keys.
            if (availableCommands == null || availableCommandDescriptions == null)
            {
                availableCommands = new Dictionary<string, string>();
                availableCommandDescriptions = new Dictionary<string, string>();

                availableCommands["exec"] = "Execute SQL";
                availableCommandDescriptions["exec"] = "Executes a SQL script in a specified database";
            }
        }

        /// <summary>
        /// Create a command class for the give command name
        /// </summary>
        /// <param name="commandName">the command name</param>
        /// <param name="stdOut">opitonal, a TextWriter to write out output to</param>
        /// <param name="stdErr">optional, a TextWriter to write error output to.</param>
        /// <returns>the UnattendedCmdBase instance</returns>
        internal static UnattendedCmdBase CreateCommand(string commandName, TextWriter stdOut, TextWriter stdErr)
        {
            if (!string.IsNullOrEmpty(commandName))
            {
                // Trimmed and lower-cased, so " EXEC " matches. "execblock" gets a handler
                // built with true here, as on the command-line path.
                switch (commandName.Trim().ToLower())
                {
                    case "exec":
                        return new UnattendedExec(false, stdOut, stdErr);
                    case "execblock":
                        return new UnattendedExec(true, stdOut, stdErr);
                }
                // Unknown and blank names throw rather than return null, so callers never get a
                // null command.
                throw new ApplicationException(string.Format("Invalid command `{0}`.", commandName));
            }
            throw new ApplicationException("The command name cannot be blank.");
        }

        /// <summary>
        /// Creates a schedule command editor form based on the command name.
        /// </summary>
        /// <param name="commandName">The command name text.</param>
        /// <returns>A ICmdLineEditor instance.</returns>
        internal static ICmdLineEditor CreateEditor(string commandName)
        {
            if (!string.IsNullOrEmpty(commandName))
            {
                switch (commandName.Trim().ToLower())
                {
                    case "exec":
                    case "execblock":
                        return new ctlExec();
                }
                throw new ApplicationException(string.Format("Invalid command `{0}`.", commandName));
            }
            throw new ApplicationException("The command name cannot be blank.");
        }

        /// <summary>
        /// Return true if the command line string has a argument to indicate
        /// an unattended run.
        /// </summary>
        public static bool IsUnattendedRun(string[] args)
        {
            if (args != null)
            {
                foreach (string argCurr in args)
                {
                    string argArg = UnattendedCmdBase.StripArg(argCurr);
                    // Case-insensitive match on the stripped argument, so any spelling of the
                    // switch's case turns on an unattended run; null args means false.
                    if (string.Compare(argArg, ArgUnattended, true) == 0) return true;
                }
            }
            return false;
        }

        private void ParseArguments(string[] args)
        {
            int i = 0;
            // Drops any handler left by an earlier call, so a second Execute on the same instance
            // starts from nothing.
            Utilities.SafeDispose(handler, false);
            handler = null;
            // The scan stops at the first action argument that maps to a handler; an action with
            // an unknown value leaves handler null and the scan continues past the value.
            for (; i < args.Length && handler == null; i++)
            {
                string argArg = UnattendedCmdBase.StripArg(args[i]);
                if (argArg != args[i])
                    Utilities.Log.trace(argArg);
                switch (argArg.ToLower())
                {
                    case ArgAction:
                        switch (UnattendedCmdBase.GetNextArgValue(args, i).ToLower())
                        {
                            case "exec":
                                handler = new UnattendedExec(false);
                                break;
                            case "execblock":
                                handler = new UnattendedExec(true);
                                break;
                            case "uninstall":
                                handler = new UnattendedUninstall();
                                break;
                            case "setrevision":
                                handler = new UnattendedSetRevision();
                                break;
                            case "awbcmd":
                                handler = new UnattendedWBCommand();
                                break;
                        }
                        // Skips the action value so it is not read again as an argument name; the
                        // loop's own increment then moves to the next token.
                        i++;
                        break;
                }
            }
            if (handler != null)
            {
                // The chosen handler sees the whole argument array, not just what follows the
                // action, so it must pick out its own arguments by name.
                handler.ParseArguments(args);
            }
        }

        /// <param name="refusal">Why the run may not go on (the licence check's): written where the run's errors go, before it runs anything.</param>
        public int Execute(string[] args, string refusal = null)
        {
            int retVal = 0;
            Exception outerEx = null;
            bool ioIntialized = false;
            try
            {
                ParseArguments(args);

                // With no handler there is nowhere to write the error, so it is only logged and
                // the exit code is -1.
                if (handler == null) throw new ApplicationException("No valid action argument specified.");

                handler.InitializeOutputs();
                ioIntialized = true;
                if (refusal != null) throw new ApplicationException(refusal);
                handler.Validate();
                handler.Execute();
            }
            catch (Exception ex)
            {
                outerEx = ex;
                Utilities.Log.error(ex);
                if (handler != null)
                {
                    // If the failure came before outputs were opened, they are opened here so the
                    // error still reaches the handler's writers; a failure while opening is logged
                    // and the error is still written.
                    if (!ioIntialized)
                    {
                        try
                        {
                            handler.InitializeOutputs();
                        }
                        catch (Exception oex)
                        {
                            Utilities.Log.error(oex);
                        }
                    }
                    handler.WriteError(ex);
                }
                // Any failure, including a missing action, gives exit code -1; success leaves 0.
                retVal = -1;
            }
            finally
            {
                if (handler != null)
                {
                    handler.DisposeOfOutpus();
                }
            }
            // Runs after the outputs are disposed, so the e-mail report sees the finished output;
            // errors here are only logged and never change the exit code.
            try
            {
                if (handler != null)
                {
                    handler.ReleaseWriters();
                    // Gets the exception from the run, or null on success, so the report can say
                    // which.
                    handler.SendEmailReport(outerEx);
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            return retVal;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Utilities.SafeDispose(handler, false);
            handler = null;
        }

        #endregion
    }
}
