/*
 * Command that removes application files: Execute deletes System.Data.SQLite.dll from the
 * application base directory, then points the log at a new temporary file and deletes the previous
 * log file.
 */
using System;
using System.IO;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench.CommandLine
{
	internal class UnattendedUninstall: UnattendedCmdBase
	{
		public const string Action = "uninstall";

		internal UnattendedUninstall()
		{
		}

		internal override string CommandTypeName
		{
			get
			{
				return "Remove Appilcation Files";
			}
		}

		internal override string ActionArgument
		{
			get
			{
				return Action;
			}
		}

		internal override void Validate()
		{
			base.Validate();
		}

		internal override string Arguments
		{
			get
			{
				// Gives the base arguments followed by --action uninstall.
				string formatStr = "{0} {1}{2} {3}";
				return string.Format(formatStr, base.Arguments, ArgumentPrefix, "action", Action);
			}
		}

		internal override void ParseArguments(string[] arguments)
		{
			base.ParseArguments(arguments);
		}

		internal override void Execute()
		{
			string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.Data.SQLite.dll");
			FileUtils.DeleteFileSilent(dll, true);

			string curLogFile = Log.FileName;
			// The log is moved before the deletion, so the file being deleted is no longer the
			// log's target.
			Log.FileName = Path.GetTempFileName();
			FileUtils.DeleteFileSilent(curLogFile, true);
		}
	}
}
