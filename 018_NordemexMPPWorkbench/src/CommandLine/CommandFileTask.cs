using System;
using System.Collections.Generic;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Workbench.CommandLine
{
    /// <summary>
    /// A scheduled command: at its time the scheduler runs the saved command file as
    /// `--action awbcmd --file F [--pwd P]` runs it, as a job in the job monitor.
    /// </summary>
    internal class CommandFileTask : TaskData
    {
        internal string FileName { get; set; }
        internal string Password { get; set; }

        /// <summary>The unattended run's arguments, each value encoded as the command line writes it.</summary>
        internal string[] Arguments
        {
            get
            {
                var args = new List<string> { "--" + UnattendedExecution.ArgUnattended, "--" + UnattendedExecution.ArgAction, UnattendedWBCommand.Action,
                    "--" + UnattendedWBCommand.ArgCmdFile, UnattendedCmdBase.EncodeArgument(FileName) };
                if (!string.IsNullOrEmpty(Password))
                    args.AddRange(new[] { "--" + UnattendedWBCommand.ArgPassword, UnattendedCmdBase.EncodeArgument(Password) });
                return args.ToArray();
            }
        }

        public override void Execute(IJob job, JobProgressDelegate progress)
        {
            using (var run = new UnattendedExecution())
            {
                if (run.Execute(Arguments) != 0)
                    throw new ApplicationException(string.Format("The command file `{0}` failed; its error is in the command's output and the program's log.", FileName));
            }
        }
    }
}
