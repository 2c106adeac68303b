using System;
using System.Text;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench.CommandLine
{
    /// <summary>
    /// Runs a workbench command file without user interaction; the file path and its password come
    /// from the command line.
    /// </summary>
    class UnattendedWBCommand : UnattendedCmdBase
    {
        public const string Action = "awbcmd";
        public const string ArgCmdFile = "file";
        public const string ArgPassword = "pwd";

        string fileName = string.Empty;
        string password = string.Empty;

        /// <summary> Allows parsing the arguments supplied with the command line, in attempt to find the ones meant for the command pattern </summary>
        internal override void ParseArguments(string[] arguments)
        {
            base.ParseArguments(arguments);

            // A matched name consumes the following argument as its value, so the index skips past
            // it; unknown names are ignored here.
            for (int i = 0; i < arguments.Length; i++)
            {
                string argName = StripArg(arguments[i]);
                if (argName != arguments[i])
                    Log.trace(argName);
                switch (argName.ToLower())
                {
                    case ArgCmdFile:
                        fileName = GetNextArgValue(arguments, i);
                        i++;
                        break;
                    case ArgPassword:
                        password = GetNextArgValue(arguments, i);
                        i++;
                        break;
                }
            }

            // The command file is loaded early only to take over its standard output and error
            // redirection settings before execution starts.
            if (!string.IsNullOrEmpty(fileName))
            {
                using (UnattendedCmdBase command = CommandFile.Load(fileName, password))
                {
                    appendToStdFiles = command.appendToStdFiles;
                    stdOutFileName = command.stdOutFileName;
                    stdErrFileName = command.stdErrFileName;
                }
            }
        }

        /// <summary> Gets the line of arguments used to perform the particular command </summary>
        internal override string Arguments
        {
            get
            {
                StringBuilder arguments = new StringBuilder();
                arguments.Append(base.Arguments);
                // Format places the prefix first, so the result reads " <prefix>action awbcmd".
                arguments.AppendFormat(" {2}{0} {1}", "action", ActionArgument, ArgumentPrefix);
                AddArgument(arguments, ArgCmdFile, fileName, false);
                // The password is passed with the last flag set to true, unlike the file name.
                AddArgument(arguments, ArgPassword, password, true);
                return arguments.ToString();
            }
        }

        /// <summary> Validates parameter values </summary>
        internal override void Validate()
        {
            base.Validate();

            if (string.IsNullOrEmpty(fileName))
                throw new Exception("Workbench Command File name was not supplied");

            if (!FileUtils.FileExists(fileName))
                throw new Exception(string.Format("File `{0}` does not exist", fileName));

            // Loading and disposing at once makes any load error surface during validation instead
            // of at execution.
            using (UnattendedCmdBase command = CommandFile.Load(fileName, password, this.stdOut, this.stdErr))
            { }  // to cause all the exceptions to raise now
        }

        internal override void Execute()
        {
            // The file is loaded again here, with this command's output streams, so the loaded
            // command writes where this one does.
            using (UnattendedCmdBase command = CommandFile.Load(fileName, password, this.stdOut, this.stdErr))
            {
                command.Execute();
            }
        }

        /// <summary> Returns the argument to specify for /action </summary>
        internal override string ActionArgument
        {
            get { return Action; }
        }

        /// <summary> Returns a user friendly command name </summary>
        internal override string CommandTypeName
        {
            get { return "Execute Workbench Command File"; }
        }
    }
}
