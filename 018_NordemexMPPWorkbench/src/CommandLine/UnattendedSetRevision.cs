/*
 * Command that stores a product revision. ParseArguments reads the value from the revision switch
 * after the base switches are handled, and Arguments writes it after an action switch. Execute
 * assigns it to Config.UpdatePath, then opens and disposes an SQLite connection, logging a failure
 * in either step and carrying on.
 */
using System;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench.CommandLine
{
	internal class UnattendedSetRevision: UnattendedCmdBase
	{
		public const string Action = "setrevision";
		public const string ArgProductRevision = "revision";

		private string productRevision = string.Empty;

		internal UnattendedSetRevision()
		{
		}

		internal override string ActionArgument
		{
			get
			{
				return Action;
			}
		}

		internal override string CommandTypeName
		{
			get
			{
				return "Set Application Revision";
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
				// With base arguments B and revision 2.1, this gives: B --action setrevision
				// --revision 2.1.
				string formatStr = "{5} {4}{0} {1} {4}{2} {3}";
				return string.Format(formatStr, "action", Action, ArgProductRevision, EncodeArgument(productRevision), ArgumentPrefix, base.Arguments);
			}
		}

		internal override void ParseArguments(string[] arguments)
		{
			base.ParseArguments(arguments);

			for (int i = 0; i < arguments.Length; i++)
			{
				string arg = StripArg(arguments[i]);
				// Every argument is traced except the one directly after an smtppwd switch.
				if (i == 0 || string.Compare(StripArg(arguments[i - 1]), ArgSmtpPwd, true) != 0)
				{
					Log.trace(arg);
				}

				switch (arg.ToLower())
				{
					case ArgProductRevision:
						productRevision = GetNextArgValue(arguments, i);
						++i;
						break;
				}
			}
		}

		internal override void Execute()
		{
			try
			{
				Log.trace("Updating product revision to `{0}`", productRevision);
				Config.UpdatePath = productRevision;
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
			try
			{
				IDisposable conn = SQLiteWrapper.CreateConnection(string.Empty);
				using (conn)
				{ }
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
		}
	}
}
