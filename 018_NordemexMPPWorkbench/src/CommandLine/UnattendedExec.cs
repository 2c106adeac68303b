/*
 * Runs SQL given on the command line or loaded from a saved XML task, and writes any result sets
 * to stdOut as delimited text. ParseArguments and LoadFromXml fill raw fields, and Validate
 * resolves them into a database type, script text, a timeout, typed user parameters and optional
 * trace settings. Execute calls Validate first, then runs the script either as one block or
 * statement by statement, merging user parameters and $WB_ values into each statement. When a
 * trace is configured, logging scripts run on a separate connection before and after the script
 * and each statement, and their numeric results feed back in as parameters. Arguments and
 * SaveToXml write the same settings back out.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using Nordemex.MPP.Common;
using ParameterInfo = Nordemex.MPP.Common.SqlUtils.ParameterInfo;

namespace Nordemex.MPP.Workbench.CommandLine
{
	/// <summary>
	/// Command behind the "exec" and "execblock" actions. It relies on the base class for sql,
	/// stdOut, stdErr, argument helpers and the shared argument and XML handling.
	/// </summary>
	internal class UnattendedExec : UnattendedCmdBase
	{
		#region types and constants

		/// <summary>
		/// Returned by CommandTypeName to name this command.
		/// </summary>
		public const string CommandName = "Execute SQL";

		/// <summary>
		/// ActionArgument picks one of these two values from ExecuteAsBlock. LoadFromXml compares
		/// case-insensitively against ActionExecBlock, so any other action value means
		/// statement-by-statement mode.
		/// </summary>
		public const string ActionExec = "exec";
		public const string ActionExecBlock = "execblock";

		/// <summary>
		/// ParseArguments lower-cases each stripped token before the switch. These names must
		/// therefore stay lower-case, or they will never match.
		/// </summary>
		public const string ArgSql = "sql";
		public const string ArgSqlFile = "sqlfile";
		public const string ArgIgnoreParams = "ignoreparams";
		public const string ArgConnectionString = "connstr";
		public const string ArgExecDBType = "dbtype";
		public const string ArgCommandTimeout = "timeout";
		public const string ArgColumnSeparator = "colsep";
		public const string ArgRecordSeparator = "recsep";
		public const string ArgQuoteChar = "quote";
		public const string ArgSqlParam = "p";

		/// <summary>
		/// Trace (execution log) switches. Each of the four logging scripts can be given inline or
		/// as a file name.
		/// </summary>
		public const string ArgExecLogConnectionString = "logconnstr";
		public const string ArgExecLogDBType = "logdbtype";
		public const string ArgExecLogScriptBefore = "logscriptbefore";
		public const string ArgExecLogScriptAfter = "logscriptafter";
		public const string ArgExecLogStatementBefore = "logstmtbefore";
		public const string ArgExecLogStatementAfter = "logstmtafter";
		public const string ArgExecLogScriptFileBefore = "logscriptfilebefore";
		public const string ArgExecLogScriptFileAfter = "logscriptfileafter";
		public const string ArgExecLogStatementFileBefore = "logstmtfilebefore";
		public const string ArgExecLogStatementFileAfter = "logstmtfileafter";

		/// <summary>
		/// Keys inside one -p definition, for example "name=count;type=Int32;value=5".
		/// ValidateSQLParameters matches them case-insensitively.
		/// </summary>
		public const string SqlParamName = "name";
		public const string SqlParamDataType = "type";
		public const string SqlParamValue = "value";

		/// <summary>
		/// A definition is split on ';' into at most three tokens, so only the last token may hold
		/// a ';'. For example, "name=a;type=String;value=x;y" yields the value "x;y".
		/// </summary>
		public static char[] SqlParamSeparator = ";".ToCharArray();
		public static char[] SqlParamTokenSeparator = "=".ToCharArray();

		/// <summary>
		/// Arguments and SaveToXml emit the separators and the quote only when they differ from
		/// these defaults. LoadFromXml falls back to the defaults when a node is empty.
		/// </summary>
		public const string DefaultColumnSeparator = "|";
		public const string DefaultRecordSeparator = "\n";
		public const string DefaultQuoteChar = "\"";

		#endregion types and constants

		#region properties and fields

		/// <summary>
		/// In block mode the whole script is sent as one statement. Validate rejects trace logging
		/// in this mode, and Execute rejects $WB_ parameters.
		/// </summary>
		internal bool ExecuteAsBlock { get; set; }

		/// <summary>
		/// Required: Validate throws when it is empty. It is also passed to the $WB_SESSION_*
		/// lookups.
		/// </summary>
		internal string connectionString = string.Empty;

		/// <summary>
		/// dbTypeRaw holds the text as supplied. Validate replaces dbType either by inferring it
		/// from connectionString or by matching this text against the enum names.
		/// </summary>
		private string dbTypeRaw = string.Empty;
		internal DatabaseUtils.DataProviderType dbType = DatabaseUtils.GetDefaultDataProviderType();

		/// <summary>
		/// -1 means no timeout was given, so Execute uses Config.Cfg.QueryTimeout. Arguments and
		/// SaveToXml emit the value only when it is above 0.
		/// </summary>
		private string commandTimeoutString = string.Empty;
		internal int commandTimeout = -1;

		internal string sqlFile = string.Empty;
		internal bool ignoreParams = false;

		/// <summary>
		/// Raw -p definitions collected by ParseArguments. ValidateSQLParameters turns them into
		/// sqlParameters.
		/// </summary>
		private List<string> rawSqlParameters = new List<string>();

		internal string columnSeparator = DefaultColumnSeparator;
		internal string recordSeparator = DefaultRecordSeparator;
		internal string quoteChar = DefaultQuoteChar;

		/// <summary>
		/// Raw log database type text. Validate resolves it into trace.DBType.
		/// </summary>
		private string logDBTypeRaw = String.Empty;
		/// <summary>
		/// Resolved user parameters, matched by name case-insensitively. Execute may overwrite
		/// their values from a single-row result whose columns set parameters, so later statements
		/// see the new values.
		/// </summary>
		internal List<Common.SqlUtils.ParameterInfo> sqlParameters = new List<Common.SqlUtils.ParameterInfo>();
		/// <summary>
		/// Null when no trace option was given. ParseArguments and LoadFromXml leave it null in
		/// that case.
		/// </summary>
		internal QueryAnalyzerHelpers.ExecWithTraceParams trace;

		#endregion properties and fields

		#region constructors

		/// <summary>
		/// Leaves the output writers to the base class defaults.
		/// </summary>
		internal UnattendedExec(bool executeAsBlock)
		{
			this.ExecuteAsBlock = executeAsBlock;
		}

		/// <summary>
		/// The writers come from the caller and are marked as not owned by this command.
		/// </summary>
		internal UnattendedExec(bool executeAsBlock, TextWriter stdOut, TextWriter stdErr)
		{
			this.ExecuteAsBlock = executeAsBlock;
			this.stdOut = stdOut;
			this.stdErr = stdErr;
			ownsOutputs = false;
		}

		#endregion constructors

		#region overrides

		#region arguments, validation, and execution

		internal override string CommandTypeName
		{
			get
			{
				return CommandName;
			}
		}

		internal override string ActionArgument
		{
			get
			{
				return !ExecuteAsBlock ? ActionExec : ActionExecBlock;
			}
		}

		/// <summary>
		/// Rebuilds a command line for the current settings: the base arguments first, then the
		/// action, the connection and the SQL options, then the parameters and the trace options.
		/// </summary>
		internal override string Arguments
		{
			get
			{
				StringBuilder arguments = new StringBuilder();

				arguments.Append(base.Arguments);

				// Produces " <prefix>action <value>", for example " <prefix>action execblock".
				arguments.AppendFormat(" {2}{0} {1}", "action", ActionArgument, ArgumentPrefix);

				AddArgument(arguments, ArgConnectionString, connectionString);
				// DataProviderType.None is left out, so the type is inferred again when the line
				// is parsed.
				if (dbType != DatabaseUtils.DataProviderType.None)
					AddArgument(arguments, ArgExecDBType, dbType.ToString(), true);
				// Both sql and sqlFile are appended. After Validate has read sqlFile, sql already
				// holds the file's text.
				AddArgument(arguments, ArgSql, sql, true);
				AddArgument(arguments, ArgSqlFile, sqlFile, true);
				if (commandTimeout > 0)
					AddArgument(arguments, ArgCommandTimeout, commandTimeout.ToString(), true);

				if (columnSeparator != DefaultColumnSeparator)
					AddArgument(arguments, ArgColumnSeparator, columnSeparator, true);
				if (recordSeparator != DefaultRecordSeparator)
					AddArgument(arguments, ArgRecordSeparator, recordSeparator, true);
				if (quoteChar != DefaultQuoteChar)
					AddArgument(arguments, ArgQuoteChar, quoteChar, true);

				// ignoreParams takes precedence, and any parsed parameters are then not emitted.
				if (ignoreParams)
					AddArgument(arguments, ArgIgnoreParams, "true", true);
				else if (sqlParameters != null && sqlParameters.Count > 0)
				{
					// Parameters are sorted by name so the output order is stable. A parameter $a
					// of type Int32 with value 5 becomes the single argument
					// "name=$a;type=Int32;value=5", and its value goes through ReplaceLineBreaks
					// first.
					foreach (Common.SqlUtils.ParameterInfo p in sqlParameters.OrderBy(p => p.Name))
					{
						string sqlParam = string.Format("{0}={1};{2}={3};{4}={5}", SqlParamName, p.Name, SqlParamDataType, p.Type, SqlParamValue, ReplaceLineBreaks(p.StringValue));
						AddArgument(arguments, ArgSqlParam, sqlParam, true);
					}
				}

				// For each of the four logging scripts, the file name is written when it is set,
				// and otherwise the inline script text.
				if (trace != null)
				{
					AddArgument(arguments, ArgExecLogConnectionString, trace.ConnectionString, true);
					if (trace.DBType != DatabaseUtils.DataProviderType.None)
						AddArgument(arguments, ArgExecLogDBType, trace.DBType.ToString(), true);
					if (string.IsNullOrEmpty(trace.PrologFileName))
						AddArgument(arguments, ArgExecLogScriptBefore, trace.PrologScript, true);
					else
						AddArgument(arguments, ArgExecLogScriptFileBefore, trace.PrologFileName, true);
					if (string.IsNullOrEmpty(trace.EpilogFileName))
						AddArgument(arguments, ArgExecLogScriptAfter, trace.EpilogScript, true);
					else
						AddArgument(arguments, ArgExecLogScriptFileAfter, trace.EpilogFileName, true);
					if (string.IsNullOrEmpty(trace.StatementPrologFileName))
						AddArgument(arguments, ArgExecLogStatementBefore, trace.StatementPrologScript, true);
					else
						AddArgument(arguments, ArgExecLogStatementFileBefore, trace.StatementPrologFileName, true);
					if (string.IsNullOrEmpty(trace.StatementEpilogFileName))
						AddArgument(arguments, ArgExecLogStatementAfter, trace.StatementEpilogScript, true);
					else
						AddArgument(arguments, ArgExecLogStatementFileAfter, trace.StatementEpilogFileName, true);
				}

				return arguments.ToString();
			}
		}

		/// <summary>
		/// Each recognised switch reads the next token as its value. The extra i++ in each case
		/// skips that value, and the loop's own i++ moves past the switch. Unrecognised tokens are
		/// skipped one at a time.
		/// </summary>
		internal override void ParseArguments(string[] arguments)
		{
			base.ParseArguments(arguments);

			int i = 0;
			// Starts a fresh trace each time, and drops it again below if no trace switch filled
			// it.
			trace = new QueryAnalyzerHelpers.ExecWithTraceParams();
			while (i < arguments.Length)
			{
				string argValue = StripArg(arguments[i]);

				// Logs each token the loop inspects. Values consumed by a recognised switch are
				// skipped and not logged.
				Common.Utilities.Log.trace(argValue);
				switch (argValue.ToLower())
				{
					case ArgSql:
						sql = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgSqlFile:
						sqlFile = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgConnectionString:
						connectionString = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecDBType:
						dbTypeRaw = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgCommandTimeout:
						commandTimeoutString = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgColumnSeparator:
						columnSeparator = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgRecordSeparator:
						recordSeparator = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgQuoteChar:
						quoteChar = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgSqlParam:
						// -p may repeat, and each occurrence adds one definition.
						rawSqlParameters.Add(GetNextArgValue(arguments, i));
						i++;
						break;
					case ArgExecLogConnectionString:
						trace.ConnectionString = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogDBType:
						logDBTypeRaw = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogScriptBefore:
						trace.PrologScript = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogScriptAfter:
						trace.EpilogScript = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogStatementBefore:
						trace.StatementPrologScript = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogStatementAfter:
						trace.StatementEpilogScript = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogScriptFileBefore:
						trace.PrologFileName = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogScriptFileAfter:
						trace.EpilogFileName = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogStatementFileBefore:
						trace.StatementPrologFileName = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgExecLogStatementFileAfter:
						trace.StatementEpilogFileName = GetNextArgValue(arguments, i);
						i++;
						break;
					case ArgIgnoreParams:
						// Text that StrToBool cannot read counts as false.
						ignoreParams = StringUtils.StrToBool(GetNextArgValue(arguments, i), false);
						i++;
						break;
				}
				i++;
			}
			if (trace.IsEmpty)
				trace = null;
		}

		/// <summary>
		/// Checks and resolves the settings in order: SQL source, connection string, database type,
		/// file contents, timeout, parameters, then trace. It writes sql, dbType, commandTimeout,
		/// sqlParameters and the trace scripts, so it must run before Execute uses them.
		/// </summary>
		internal override void Validate()
		{
			base.Validate();

			if (string.IsNullOrEmpty(sql) && string.IsNullOrEmpty(sqlFile))
				throw new Exception("Either sql or sqlfile parameter should be specified for the Execute SQL task");

			if (string.IsNullOrEmpty(connectionString))
				throw new Exception("Connection string should be specified for the Execute SQL task");

			if (string.IsNullOrEmpty(dbTypeRaw))
			{
				// Without an explicit type, the provider is inferred from the connection string.
				dbType = DatabaseUtils.GetDataProviderType(connectionString);
				if (dbType == DatabaseUtils.DataProviderType.None)
					throw new Exception("Database type is not specified and could not be inferred from the connection string automatically.");
			}
			else
			{
				// Matches the given text against the enum names case-insensitively, so "sqlserver"
				// and "SqlServer" are treated alike. A given value of "none" also matches None and
				// is rejected.
				List<DatabaseUtils.DataProviderType> dbTypes = new List<DatabaseUtils.DataProviderType>(Enum.GetValues(typeof(DatabaseUtils.DataProviderType)).Cast<DatabaseUtils.DataProviderType>());
				dbType = dbTypes.FirstOrDefault(t => string.Compare(t.ToString(), dbTypeRaw, true) == 0);
				if (dbType == DatabaseUtils.DataProviderType.None)
					throw new Exception("Invalid or unknown database type is specified.");
			}

			// A file takes precedence and overwrites any inline sql.
			if (!string.IsNullOrEmpty(sqlFile))
				sql = File.ReadAllText(sqlFile);

			// An empty string leaves commandTimeout at -1. Text such as "30s" fails to parse and
			// throws.
			if (!string.IsNullOrEmpty(commandTimeoutString) && !int.TryParse(commandTimeoutString, out commandTimeout))
				throw new Exception(string.Format("Command timeout should be an integral number, unable to parse `{0}'", commandTimeoutString));

			// Parameter definitions are only parsed when they are not ignored.
			if ((rawSqlParameters != null && rawSqlParameters.Count > 0) && !ignoreParams)
				ValidateSQLParameters();

			// A log connection and at least one log script, inline or as a file, must be given
			// together. Either one alone throws.
			bool isConnectionDefined = trace != null && !string.IsNullOrEmpty(trace.ConnectionString);
			bool isScriptDefined = trace != null && (!string.IsNullOrEmpty(trace.PrologScript) || !string.IsNullOrEmpty(trace.EpilogScript) || !string.IsNullOrEmpty(trace.StatementPrologScript) || !string.IsNullOrEmpty(trace.StatementEpilogScript) || !string.IsNullOrEmpty(trace.PrologFileName) || !string.IsNullOrEmpty(trace.EpilogFileName) || !string.IsNullOrEmpty(trace.StatementPrologFileName) || !string.IsNullOrEmpty(trace.StatementEpilogFileName));
			if (isConnectionDefined || isScriptDefined)
			{
				if (isConnectionDefined && !isScriptDefined)
					throw new Exception("Execution log connection string is defined, but the execution log statement(s) are missing.");
				if (!isConnectionDefined && isScriptDefined)
					throw new Exception("Execution log statement(s) are defined, but the execution log connection string is missing.");

				// Resolves the log database type in the same two ways as the main type.
				if (string.IsNullOrEmpty(logDBTypeRaw))
				{
					trace.DBType = DatabaseUtils.GetDataProviderType(trace.ConnectionString);
					if (trace.DBType == DatabaseUtils.DataProviderType.None)
						throw new Exception("Execution log database type is not specified and could not be inferred from the connection string automatically.");
				}
				else
				{
					List<DatabaseUtils.DataProviderType> dbTypes = new List<DatabaseUtils.DataProviderType>(Enum.GetValues(typeof(DatabaseUtils.DataProviderType)).Cast<DatabaseUtils.DataProviderType>());
					trace.DBType = dbTypes.FirstOrDefault(t => string.Compare(t.ToString(), logDBTypeRaw, true) == 0);
					if (trace.DBType == DatabaseUtils.DataProviderType.None)
						throw new Exception("Invalid or unknown log database type is specified.");
				}

				if (ExecuteAsBlock)
					throw new Exception("Execution logging cannot be used in Execute as Single Block mode.");
			}

			// Each configured script file is loaded and trimmed into its script field, replacing
			// any inline text. A missing file, or one holding only whitespace, throws.
			if (trace != null)
			{
				if (!string.IsNullOrEmpty(trace.PrologFileName))
				{
					if (!FileUtils.FileExists(trace.PrologFileName))
						throw new Exception(string.Format("Prolog script file `{0}` does not exist.", trace.PrologFileName));
					trace.PrologScript = File.ReadAllText(trace.PrologFileName).Trim();
					if (string.IsNullOrEmpty(trace.PrologScript))
						throw new Exception(string.Format("Prolog script file `{0}` is empty.", trace.PrologFileName));
				}
				if (!string.IsNullOrEmpty(trace.EpilogFileName))
				{
					if (!FileUtils.FileExists(trace.EpilogFileName))
						throw new Exception(string.Format("Epilog script file `{0}` does not exist.", trace.EpilogFileName));
					trace.EpilogScript = File.ReadAllText(trace.EpilogFileName).Trim();
					if (string.IsNullOrEmpty(trace.EpilogScript))
						throw new Exception(string.Format("Epilog script file `{0}` is empty.", trace.EpilogFileName));
				}
				if (!string.IsNullOrEmpty(trace.StatementPrologFileName))
				{
					if (!FileUtils.FileExists(trace.StatementPrologFileName))
						throw new Exception(string.Format("Statement prolog script file `{0}` does not exist.", trace.StatementPrologFileName));
					trace.StatementPrologScript = File.ReadAllText(trace.StatementPrologFileName).Trim();
					if (string.IsNullOrEmpty(trace.StatementPrologScript))
						throw new Exception(string.Format("Statement prolog script file `{0}` is empty.", trace.StatementPrologFileName));
				}
				if (!string.IsNullOrEmpty(trace.StatementEpilogFileName))
				{
					if (!FileUtils.FileExists(trace.StatementEpilogFileName))
						throw new Exception(string.Format("Statement epilog script file `{0}` does not exist.", trace.StatementEpilogFileName));
					trace.StatementEpilogScript = File.ReadAllText(trace.StatementEpilogFileName).Trim();
					if (string.IsNullOrEmpty(trace.StatementEpilogScript))
						throw new Exception(string.Format("Statement epilog script file `{0}` is empty.", trace.StatementEpilogFileName));
				}
			}
		}

		/// <summary>
		/// Rebuilds sqlParameters from rawSqlParameters. Each definition must have three key=value
		/// tokens, and unknown keys are ignored. The name gets a '$' prefix, duplicates are
		/// rejected case-insensitively, and the type must be one of SupportedParameterTypes. The
		/// value is checked and then converted.
		/// </summary>
		private void ValidateSQLParameters()
		{
			sqlParameters = new List<ParameterInfo>();

			if (rawSqlParameters != null && rawSqlParameters.Count > 0)
			{
				foreach (string parameterDef in rawSqlParameters)
				{
					if (string.IsNullOrEmpty(parameterDef))
						throw new Exception("SQL parameter definition is missing");

					// Fewer than three tokens, as in "name=a;type=Int32", is rejected.
					string[] tokens = parameterDef.Split(SqlParamSeparator, 3);
					if (tokens == null || tokens.Length < 3)
						ThrowInvalidParamException(parameterDef, "Invalid SQL parameter definition.");

					string paramName = null;
					string paramValue = null;
					string paramDataType = null;

					foreach (string t in tokens)
					{
						// Splitting on the first '=' only lets a value contain '=', so "value=a=b"
						// gives "a=b".
						string[] nv = t.Trim().Split(SqlParamTokenSeparator, 2);
						if (nv == null || nv.Length < 2)
							ThrowInvalidParamException(parameterDef, "Invalid SQL parameter definition.");

						switch (nv[0].ToLower())
						{
							case SqlParamName:
								paramName = nv[1].Trim();
								break;
							case SqlParamValue:
								// The value is not trimmed after the '='. The whole token was
								// trimmed, though, so " value= x " yields " x".
								paramValue = nv[1];
								break;
							case SqlParamDataType:
								paramDataType = nv[1].Trim();
								break;
						}
					}
					// ThrowInvalidParamException always throws, so the lines after these checks
					// can rely on a non-null, non-blank name and type.
					if (paramName == null)
						ThrowInvalidParamException(parameterDef, "Missing SQL parameter name.");
					if (paramName.Length == 0)
						ThrowInvalidParamException(parameterDef, "Blank SQL parameter name.");
					if (paramDataType == null)
						ThrowInvalidParamException(parameterDef, "Missing SQL parameter data type.");
					if (paramDataType.Length == 0)
						ThrowInvalidParamException(parameterDef, "Blank SQL parameter data type.");

					// For example, "count" becomes "$count", so it matches how the name appears in
					// the SQL.
					if (paramName[0] != '$')
						paramName = "$" + paramName;

					// Names are compared case-insensitively, so "$Count" and "$count" count as
					// duplicates.
					if (sqlParameters.FirstOrDefault(p => string.Compare(p.Name, paramName, true) == 0) != null)
						ThrowInvalidParamException(parameterDef, string.Format("Dublicate SQL parameter supplied: `{0}`", paramName));

					DbType paramTypeEnumValue = Common.SqlUtils.SupportedParameterTypes.FirstOrDefault(tt => string.Compare(tt.ToString(), paramDataType, true) == 0);
					if (!Common.SqlUtils.SupportedParameterTypes.Contains(paramTypeEnumValue))
						ThrowInvalidParamException(parameterDef, string.Format("Invalid or not supported SQL parameter data type supplied: `{0}` (parameter `{1}`)", paramDataType, paramName));

					try
					{
						// Any validation error is rethrown together with the definition and the
						// usage help.
						Common.SqlUtils.ValidateParameterValue(paramTypeEnumValue, paramValue);
					}
					catch (Exception exc)
					{
						ThrowInvalidParamException(parameterDef, string.Format("Parameter `{0}` has failed the validation. The error was:\r\n{1}", paramName, exc.Message));
					}

					// Value holds the converted value used in SQL. StringValue keeps the supplied
					// text for Arguments and SaveToXml.
					ParameterInfo p = new ParameterInfo(paramName);
					p.Type = paramTypeEnumValue;
					p.StringValue = paramValue;
					p.Value = Common.SqlUtils.ParameterValueFromString(paramTypeEnumValue, paramValue);

					sqlParameters.Add(p);
				}
			}
		}

		/// <summary>
		/// Runs the script. It opens the log provider, then the target provider, resolves
		/// parameters, runs the script prolog, and then for each statement runs the statement
		/// prolog, the statement, the statement epilog and the result handling. The script epilog
		/// runs in the outermost finally.
		/// </summary>
		internal override void Execute()
		{
			Validate();

			// Logging state. The variables from logRowsAffected to logSql describe the statement
			// currently running. The prolog values and sessionID are filled in as the run goes on
			// and are exposed through $WB_ parameters.
			BaseDataProvider logProvider = null;
			long logRowsAffected = -1;
			int logErrorCode = 0;
			string logMessage = string.Empty;
			string logSql = string.Empty;
			List<ParameterInfo> logParameters = null;
			bool isWBParameterDefined = false;

			long scriptPrologValue = 0;
			long statementPrologValue = 0;
			// Receives the result of the statement epilog and the script epilog.
			long statementEpilogValue = long.MinValue;
			long sessionID = -1;

			try
			{
				// The log provider is created before any target connection, so the outer finally
				// can run the script epilog even when target setup fails.
				if (trace != null)
					logProvider = Common.Utilities.CreateDataProvider(trace.ConnectionString, Common.Utilities.Log, trace.DBType);

				ISchemaHelper schemaHelper = null;
				try
				{
					try
					{
						// A schema helper failure is only logged, and a plain data provider is
						// used instead.
						schemaHelper = Common.Utilities.CreateSchemaHelper(connectionString, dbType);
					}
					catch (Exception ex)
					{
						Common.Utilities.Log.error(ex);
					}

					// A provider taken from the schema helper is disposed with the helper. One
					// created here is disposed in the inner finally.
					BaseDataProvider provider = schemaHelper == null ? Common.Utilities.CreateDataProvider(connectionString, Common.Utilities.Log, dbType) : schemaHelper.DataProvider;
					try
					{
						// 0 is applied as given; only -1 falls back to the configured query
						// timeout.
						if (commandTimeout > -1)
							provider.CommandTimeout = commandTimeout;
						else
							provider.CommandTimeout = Config.Cfg.QueryTimeout;

						string[] statements = null;
						// Collects the parameters the script references into logParameters, unless
						// parameters are ignored.
						sql = ignoreParams ? sql : Common.SqlUtils.PrepareStatement(sql, out logParameters, true, true);
						isWBParameterDefined = logParameters != null && (null != logParameters.FirstOrDefault(p => Common.SqlUtils.IsWBParameter(p.Name)));

						if (!ignoreParams && trace != null)
						{
							if (!string.IsNullOrEmpty(trace.PrologScript) || !string.IsNullOrEmpty(trace.EpilogScript) || !string.IsNullOrEmpty(trace.StatementPrologScript) || !string.IsNullOrEmpty(trace.StatementEpilogScript))
							{
								// The four logging scripts are joined, then scanned for parameter
								// references. User parameters they use are added to logParameters
								// so the check below requires them too. $WB_ names are left out.
								string extras = string.Join(";" + Environment.NewLine, trace.PrologScript, trace.EpilogScript, trace.StatementPrologScript, trace.StatementEpilogScript);
								List<ParameterInfo> extraParameters = null;
								SqlUtils.PrepareStatement(extras, out extraParameters);
								isWBParameterDefined = extraParameters != null && (null != extraParameters.FirstOrDefault(p => Common.SqlUtils.IsWBParameter(p.Name)));
								if (logParameters == null)
									logParameters = new List<ParameterInfo>();
								if (extraParameters != null)
									extraParameters.ForEach(t =>
									{
										if (!Common.SqlUtils.IsWBParameter(t.Name))
											logParameters.Add(new ParameterInfo(t.Name) { Type = t.Type, Value = t.Value, StringValue = t.StringValue });
									});
								// An empty list is set to null so later checks treat it as "no
								// parameters".
								if (logParameters.Count == 0)
									logParameters = null;
							}
						}

						if (ExecuteAsBlock)
						{
							// $WB_ values change per statement and cannot be applied inside one
							// block.
							if (isWBParameterDefined && !ignoreParams)
								throw new ApplicationException("Workbench parameters referenced by the script are not allowed for block execution mode.");
							statements = new string[1] { sql };
						}
						else
							statements = SqlUtils.SplitSQLStatement(sql);

						// Every non-$WB_ parameter referenced by the script or the logging scripts
						// must be defined on the command line. Otherwise this throws before any
						// statement runs.
						if (logParameters != null && !ignoreParams)
							logParameters.ForEach(t => 
							{
								if (!Common.SqlUtils.IsWBParameter(t.Name))
								{
									ParameterInfo pi = sqlParameters.FirstOrDefault(p => string.Compare(p.Name, t.Name, true) == 0);
									if (pi == null)
										ThrowInvalidParamException(string.Empty, string.Format("Parameter `{0}` is not defined. Please define the SQL parameter using command line arguments.", t.Name));
								}
							});

						try
						{
							// Any error while fetching the session ID is logged, and sessionID
							// stays -1.
							sessionID = schemaHelper.GetSessionID(provider);
						}
						catch (Exception ex)
						{
							Common.Utilities.Log.error(ex);
						}

						// The script prolog's numeric result lands in scriptPrologValue. Its
						// errors are not ignored, so a failing prolog stops the run.
						if (trace != null)
							CallLoggingStatement(logProvider, trace.PrologScript, logParameters, false, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue, ref scriptPrologValue);

						foreach (string arg in statements)
						{
							string statementSql = arg;
							// Parameters are applied before the state below is reset, so
							// $WB_ROWS_AFFECTED and the error values describe the previous
							// statement. The first statement sees -1 and 0.
							statementSql = ApplyParameters(statementSql, logParameters, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue);

							logRowsAffected = -1;
							logErrorCode = 0;
							logMessage = string.Empty;
							// logSql holds the statement text after substitution, exposed as
							// $WB_SQL_TEXT.
							logSql = statementSql;
							bool isParameterResult = false;

							try
							{
								if (trace != null)
									CallLoggingStatement(logProvider, trace.StatementPrologScript, logParameters, false, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue, ref statementPrologValue);

								DataSet ds = new DataSet();

								// The returned count becomes logRowsAffected, and the result
								// tables land in ds.
								logRowsAffected = provider.FillDataset(statementSql, CommandType.Text, ds, 0, null);

								if (trace != null)
									CallLoggingStatement(logProvider, trace.StatementEpilogScript, logParameters, false, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue, ref statementEpilogValue);

								if (!ignoreParams && (logParameters != null && logParameters.Count > 0))
								{
									// Only a result of exactly one table and one row, with rows
									// affected equal to 1, can set parameters.
									if (logRowsAffected == 1 && ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 && ds.Tables[0].Columns.Count > 0)
									{
										DataTable dt = ds.Tables[0];
										bool validParameterNames = true;

										Dictionary<ParameterInfo, DataColumn> outputParameters = new Dictionary<ParameterInfo, DataColumn>();

										for (int i = 0; i < dt.Columns.Count; i++)
										{
											string columnName = dt.Columns[i].ColumnName;
											bool isSetParameterColumnName = SqlUtils.IsSetParameterColumnName(columnName);
											// A column counts only if it is a set-parameter column
											// whose name maps to a defined user parameter.
											ParameterInfo th = isSetParameterColumnName ? sqlParameters.FirstOrDefault(pp => string.Compare(SqlUtils.GetSetParameterColumnName(pp.Name), columnName, true) == 0) : null;
											if (th != null)
											{
												if (!outputParameters.ContainsKey(th))
												{
													// $WB_ parameters cannot be set this way; they are
													// skipped with a warning.
													if (SqlUtils.IsWBParameter(th.Name, false))
														Common.Utilities.Log.warn("Parameter `{0}` is an internal Workbench parameter that cannot be modified by the user query", th.Name);
													else
														outputParameters[th] = dt.Columns[i];
												}
												else
													Common.Utilities.Log.warn("Parameter `{0}` is returned more than once", th.Name);
											}
											else
											{
												// Any column that does not name a parameter makes
												// this an ordinary data result.
												validParameterNames = false;
												break;
											}
										}

										// A parameter result is not dumped, even when all of its
										// columns were skipped with warnings.
										isParameterResult = validParameterNames;

										if (validParameterNames && outputParameters.Count > 0)
										{
											foreach (ParameterInfo p in outputParameters.Keys)
											{
												// The old SQL value is kept only to log the change.
												string v0 = p.SQLValue;
												DataColumn col = outputParameters[p];
												object value = dt.Rows[0][col];

												// Text returned for a non-string parameter is
												// validated and converted to that parameter's type.
												// A validation failure throws into the catch below
												// and aborts the run.
												if (col.DataType == typeof(string) && !StringUtils.IsNull(value) && p.Type != DbType.String && p.Type != DbType.Object)
												{
													SqlUtils.ValidateParameterValue(p.Type, value.ToString());
													p.Value = SqlUtils.ParameterValueFromString(p.Type, value.ToString());
												}
												else
													p.Value = value;
												// A null value gives an empty StringValue.
												p.StringValue = StringUtils.Coalesce(p.Value, string.Empty).ToString();

												if (string.Compare(v0, p.SQLValue, false) != 0)
													Common.Utilities.Log.trace("Parameter {0}: {1} => {2}", p.Name, v0, p.SQLValue);
											}
										}
									}
								}

								// Ordinary results are written to stdOut, one block per table.
								if (ds.Tables.Count > 0 && !isParameterResult)
								{
									foreach (DataTable dt in ds.Tables)
										DumpTable(dt);
								}
							}
							catch (Exception exc)
							{
								// The message and, for database errors, the provider's error code
								// are recorded. The statement epilog then runs with errors
								// ignored, so a logging failure cannot hide this exception, which
								// is rethrown and stops the remaining statements.
								logMessage = exc.Message;
								if (exc is System.Data.Common.DbException)
									logErrorCode = (exc as System.Data.Common.DbException).ErrorCode;
								if (trace != null)
									CallLoggingStatement(logProvider, trace.StatementEpilogScript, logParameters, true, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue, ref statementEpilogValue);
								throw;
							}
						}
					}
					finally
					{
						// Disposes the provider only when it was created here rather than taken
						// from the schema helper.
						if (schemaHelper == null)
							Common.Utilities.SafeDispose(provider);
					}
				}
				finally
				{
					Common.Utilities.SafeDispose(schemaHelper);
				}
			}
			finally
			{
				// The script epilog runs after success or failure, using the last statement's
				// state, and its own errors are ignored. logProvider is only set when trace is not
				// null.
				if (logProvider != null)
				{
					CallLoggingStatement(logProvider, trace.EpilogScript, logParameters, true, logRowsAffected, logErrorCode, logMessage, logSql, connectionString, sessionID, scriptPrologValue, statementPrologValue, ref statementEpilogValue);
					Common.Utilities.SafeDispose(logProvider, true);
					logProvider = null;
				}
			}
		}

		/// <summary>
		/// Does nothing without a log provider or a statement. Otherwise it substitutes parameters
		/// and runs the statement as a scalar query. A numeric scalar is parsed into returnValue,
		/// and any other result leaves returnValue as it was. Errors are logged, and rethrown
		/// unless ignoreError is set.
		/// </summary>
		private void CallLoggingStatement(BaseDataProvider logProvider, string logStatement, List<ParameterInfo> parameters, bool ignoreError, long wbRowsAffected, int wbErrorCode, string wbErrorMessage, string wbSql, string connectionString, long sessionID, long scriptPrologValue, long statementPrologValue, ref long returnValue)
		{
			if (logProvider != null && !string.IsNullOrEmpty(logStatement))
			{
				try
				{
					logStatement = ApplyParameters(logStatement, parameters, wbRowsAffected, wbErrorCode, wbErrorMessage, wbSql, connectionString, sessionID, scriptPrologValue, statementPrologValue);
					object o = logProvider.ExecuteScalar(logStatement, CommandType.Text);
					if (o != null && o != DBNull.Value && DataTypesHelper.SysIsNumericValue(o))
						returnValue = StringUtils.StrToLong(o.ToString(), returnValue);
				}
				catch (Exception ex)
				{
					Common.Utilities.Log.error(ex);
					if (!ignoreError)
						throw;
				}
			}
		}

		/// <summary>
		/// When parameters are ignored the text is returned unchanged. Otherwise user parameters
		/// are merged first and $WB_ values second.
		/// </summary>
		private string ApplyParameters(string sql, List<ParameterInfo> parameters, long wbRowsAffected, int wbErrorCode, string wbErrorMessage, string wbSql, string connectionString, long sessionID, long scriptPrologValue, long statementPrologValue)
		{
			if (!ignoreParams)
			{
				if (parameters != null && parameters.Count > 0)
					sql = ApplyUserParameters(sql);
				sql = ApplyWBParameters(wbRowsAffected, wbErrorCode, wbErrorMessage, wbSql, sql, connectionString, sessionID, scriptPrologValue, statementPrologValue);
			}
			return sql;
		}

		/// <summary>
		/// Finds the parameters the text references and fills each recognised $WB_ name, matched
		/// upper-cased, from the arguments or the environment. Names not listed below are left as
		/// found before MergeParameters substitutes. The local list hides the sqlParameters field.
		/// </summary>
		private string ApplyWBParameters(long rowsAffected, int errorCode, string errorMessage, string lastSql, string sql, string connectionString, long sessionID, long scriptPrologValue, long statementPrologValue)
		{
			List<Common.SqlUtils.ParameterInfo> sqlParameters = null;
			string s = Common.SqlUtils.PrepareStatement(sql, out sqlParameters, true, false);
			if (sqlParameters != null)
			{
				foreach (Common.SqlUtils.ParameterInfo p in sqlParameters)
				{
					string tmpstr = string.Empty;
					switch (p.Name.ToUpper())
					{
						case "$WB_ROWS_AFFECTED":
							p.Type = DbType.UInt64;
							p.Value = rowsAffected;
							p.StringValue = rowsAffected.ToString();
							break;
						case "$WB_ERROR_CODE":
							p.Type = DbType.UInt32;
							p.Value = errorCode;
							p.StringValue = errorCode.ToString();
							break;
						case "$WB_ERROR_MESSAGE":
							p.Type = DbType.String;
							p.Value = p.StringValue = errorMessage;
							break;
						case "$WB_SQL_TEXT":
							p.Type = DbType.String;
							p.Value = p.StringValue = lastSql;
							break;
						case "$WB_SCRIPT_PROLOG_RETURN_VALUE":
							p.Type = DbType.Int64;
							p.Value = scriptPrologValue;
							p.StringValue = scriptPrologValue.ToString();
							break;
						case "$WB_STATEMENT_PROLOG_RETURN_VALUE":
							p.Type = DbType.Int64;
							p.Value = statementPrologValue;
							p.StringValue = statementPrologValue.ToString();
							break;
						case "$WB_SESSION_PROVIDER":
							p.Type = DbType.String;
							p.Value = p.StringValue = dbType.ToString();
							break;
						case "$WB_SESSION_ID":
							p.Type = DbType.Int64;
							p.Value = sessionID;
							p.StringValue = sessionID.ToString();
							break;
						case "$WB_SESSION_DBHOSTNAME":
							tmpstr = DatabaseUtils.GetConnectionStringHost(connectionString);
							p.Type = DbType.String;
							p.Value = p.StringValue = tmpstr;
							break;
						case "$WB_SESSION_DBPORT":
							// A connection string without a port gives 0, which is replaced by the
							// default port for dbType.
							ushort port = DatabaseUtils.GetConnectionStringPort(connectionString);
							if (port == 0)
								port = ConnectionInfo.GetDefaultPort(dbType);
							p.Type = DbType.UInt16;
							p.Value = port;
							p.StringValue = port.ToString();
							break;
						case "$WB_SESSION_DBUSERNAME":
							tmpstr = DatabaseUtils.GetConnectionStringUserID(connectionString);
							p.Type = DbType.String;
							p.Value = p.StringValue = tmpstr;
							break;
						case "$WB_SESSION_DBNAME":
							tmpstr = DatabaseUtils.GetConnectionStringDBName(connectionString);
							p.Type = DbType.String;
							p.Value = p.StringValue = tmpstr;
							break;
						case "$WB_SESSION_WINHOSTNAME":
							// If reading the environment fails, the exception message becomes the
							// value instead of failing the statement.
							try
							{
								tmpstr = Environment.MachineName;
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							catch (Exception exc)
							{
								tmpstr = exc.Message;
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							break;
						case "$WB_SESSION_WINUSERNAME":
							try
							{
								tmpstr = Environment.UserName;
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							catch (Exception exc)
							{
								tmpstr = exc.Message;
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							break;
						case "$WB_SESSION_WINUSERDOMAIN":
							try
							{
								// A null domain name becomes an empty string.
								tmpstr = StringUtils.Coalesce(Environment.UserDomainName, string.Empty).ToString();
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							catch (Exception exc)
							{
								tmpstr = exc.Message;
								p.Type = DbType.String;
								p.Value = p.StringValue = tmpstr;
							}
							break;
					}
				}

				s = SqlUtils.MergeParameters(s, sqlParameters, false);
			}
			return s;
		}

		/// <summary>
		/// Fills each parameter the text references with the type and values of the same-named
		/// entry in the sqlParameters field, matched case-insensitively. It relies on Execute's
		/// earlier check that every referenced user parameter is defined.
		/// </summary>
		private string ApplyUserParameters(string sql)
		{
			List<Common.SqlUtils.ParameterInfo> sqlParameters = null;
			string s = Common.SqlUtils.PrepareStatement(sql, out sqlParameters, false, true);
			if (sqlParameters != null && sqlParameters.Count > 0)
			{
				sqlParameters.ForEach(t =>
				{
					Common.SqlUtils.ParameterInfo source = this.sqlParameters.FirstOrDefault(p => string.Compare(p.Name, t.Name, true) == 0);
					t.Type = source.Type;
					t.Value = source.Value;
					t.StringValue = source.StringValue;
				});

				s = SqlUtils.MergeParameters(s, sqlParameters, false);
			}
			return s;
		}

		/// <summary>
		/// Always throws. The message lists each supported type, showing DbType.Object as "As-Is",
		/// after the given error and definition.
		/// </summary>
		private void ThrowInvalidParamException(string definition, string errorMessage)
		{
			StringBuilder supportedParams = new StringBuilder();
			foreach (DbType dt in SqlUtils.SupportedParameterTypes)
			{
				if (supportedParams.Length > 0)
					supportedParams.Append(", ");
				supportedParams.AppendFormat("{0} = ", dt);
				if (dt == DbType.Object)
					supportedParams.Append("As-Is");
				else
					supportedParams.Append(dt);
			}

			throw new Exception(string.Format("{0}\r\n\r\nDefinition: {1}\r\n\r\nParameters should be defined as {4}{3}<parameter name>{2}{5}{3}<data type>{2}{6}{3}<parameter value>\r\n\r\nwhere data type can be any of the following:\r\n{7}", errorMessage, definition, SqlParamSeparator[0], SqlParamTokenSeparator[0], SqlParamName, SqlParamDataType, SqlParamValue, supportedParams.ToString()));
		}

		/// <summary>
		/// Writes a header record of column names, then one record per row. Fields are joined by
		/// columnSeparator, and each record ends with recordSeparator. A field containing the
		/// separator, the record separator or the quote is wrapped in quotes with inner quotes
		/// doubled, so with the defaults a"b becomes "a""b". Null cells are written as empty
		/// fields.
		/// </summary>
		private void DumpTable(DataTable table)
		{
			if (stdOut != null)
			{
				// Used to escape the quote character inside quoted fields.
				string doubleQuoteChar = quoteChar + quoteChar;
				List<string> fields = new List<string>();
				foreach (DataColumn col in table.Columns)
				{
					bool isComplexField = col.ColumnName.Contains(columnSeparator) || col.ColumnName.Contains(recordSeparator) || col.ColumnName.Contains(quoteChar);
					fields.Add(isComplexField ? quoteChar + col.ColumnName.Replace(quoteChar, doubleQuoteChar) + quoteChar : col.ColumnName);
				}
				string rec = string.Join(columnSeparator, fields.ToArray());
				stdOut.Write(rec);
				stdOut.Write(recordSeparator);

				foreach (DataRow row in table.Rows)
				{
					fields.Clear();
					for (int i = 0; i < table.Columns.Count; i++)
					{
						string s = row.IsNull(i) ? string.Empty : Convert.ToString(row[i]);
						bool isComplexField = s.Contains(columnSeparator) || s.Contains(recordSeparator) || s.Contains(quoteChar);
						fields.Add(isComplexField ? quoteChar + s.Replace(quoteChar, doubleQuoteChar) + quoteChar : s);
					}

					rec = string.Join(columnSeparator, fields.ToArray());
					stdOut.Write(rec);
					stdOut.Write(recordSeparator);
				}
			}
			else
			{
				Common.Utilities.Log.warn("CMD: The output option is not specified, the resutl set is igonred.");
			}
		}

		/// <summary>
		/// Saves the same settings as Arguments, but writes only one SQL source: the file name when
		/// one is set, otherwise the inline SQL.
		/// </summary>
		protected internal override void SaveToXml(XmlDocument document, XmlElement root)
		{
			base.SaveToXml(document, root);
			XMLUtils.AddNode(document, root, ArgConnectionString, connectionString, false);
			if (dbType != DatabaseUtils.DataProviderType.None)
				XMLUtils.AddNode(document, root, ArgExecDBType, dbType.ToString(), true);
			if (string.IsNullOrEmpty(sqlFile))
				XMLUtils.AddNode(document, root, ArgSql, sql, true);
			else
				XMLUtils.AddNode(document, root, ArgSqlFile, sqlFile, true);
			if (commandTimeout > 0)
				XMLUtils.AddNode(document, root, ArgCommandTimeout, commandTimeout.ToString(), true);

			if (columnSeparator != DefaultColumnSeparator)
				XMLUtils.AddNode(document, root, ArgColumnSeparator, columnSeparator, true);
			if (recordSeparator != DefaultRecordSeparator)
				XMLUtils.AddNode(document, root, ArgRecordSeparator, recordSeparator, true);
			if (quoteChar != DefaultQuoteChar)
				XMLUtils.AddNode(document, root, ArgQuoteChar, quoteChar, true);

			if (ignoreParams)
				XMLUtils.AddNode(document, root, ArgIgnoreParams, "true", true);
			else if (sqlParameters != null && sqlParameters.Count > 0)
			{
				// Parameters go under a "p" container, with one "p" child per parameter holding
				// name, type and value nodes.
				XmlNode parameters = XMLUtils.AddNode(document, root, ArgSqlParam, string.Empty, false);
				foreach (Common.SqlUtils.ParameterInfo p in sqlParameters)
				{
					XmlNode parameter = XMLUtils.AddNode(document, parameters, ArgSqlParam, string.Empty, false);

					XMLUtils.AddNode(document, parameter, SqlParamName, p.Name, false);
					XMLUtils.AddNode(document, parameter, SqlParamDataType, p.Type.ToString(), false);
					XMLUtils.AddNode(document, parameter, SqlParamValue, p.StringValue, false);
				}
			}

			if (trace != null)
			{
				// Trace settings go under a "trace" child. As with Arguments, a script's file name
				// is preferred over its inline text.
				XmlNode ln = XMLUtils.AddNode(document, root, "trace", string.Empty, false);
				XMLUtils.AddNode(document, ln, ArgExecLogConnectionString, trace.ConnectionString, true);
				if (trace.DBType != DatabaseUtils.DataProviderType.None)
					XMLUtils.AddNode(document, ln, ArgExecLogDBType, trace.DBType.ToString(), true);
				if (string.IsNullOrEmpty(trace.PrologFileName))
					XMLUtils.AddNode(document, ln, ArgExecLogScriptBefore, trace.PrologScript, true);
				else
					XMLUtils.AddNode(document, ln, ArgExecLogScriptFileBefore, trace.PrologFileName, true);
				if (string.IsNullOrEmpty(trace.EpilogFileName))
					XMLUtils.AddNode(document, ln, ArgExecLogScriptAfter, trace.EpilogScript, true);
				else
					XMLUtils.AddNode(document, ln, ArgExecLogScriptFileAfter, trace.EpilogFileName, true);
				if (string.IsNullOrEmpty(trace.StatementPrologFileName))
					XMLUtils.AddNode(document, ln, ArgExecLogStatementBefore, trace.StatementPrologScript, true);
				else
					XMLUtils.AddNode(document, ln, ArgExecLogStatementFileBefore, trace.StatementPrologFileName, true);
				if (string.IsNullOrEmpty(trace.StatementEpilogFileName))
					XMLUtils.AddNode(document, ln, ArgExecLogStatementAfter, trace.StatementEpilogScript, true);
				else
					XMLUtils.AddNode(document, ln, ArgExecLogStatementFileAfter, trace.StatementEpilogFileName, true);
			}
		}

		/// <summary>
		/// Restores the settings written by SaveToXml. The database types stay raw, for Validate to
		/// resolve.
		/// </summary>
		protected override void LoadFromXml(XmlDocument document, XmlNode root)
		{
			base.LoadFromXml(document, root);
			XmlNode action = root.Attributes.GetNamedItem("action");
			// Case-insensitive. Any action other than "execblock" means statement-by-statement
			// mode.
			ExecuteAsBlock = string.Compare(ActionExecBlock, action.InnerText, true) == 0;
			connectionString = XMLUtils.ReadNode(root, ArgConnectionString);
			dbTypeRaw = XMLUtils.ReadNode(root, ArgExecDBType);
			sql = XMLUtils.ReadNode(root, ArgSql);
			sqlFile = XMLUtils.ReadNode(root, ArgSqlFile);
			commandTimeoutString = XMLUtils.ReadNode(root, ArgCommandTimeout);
			// An empty separator or quote node falls back to its default.
			columnSeparator = XMLUtils.ReadNode(root, ArgColumnSeparator);
			if (string.IsNullOrEmpty(columnSeparator))
				columnSeparator = DefaultColumnSeparator;
			recordSeparator = XMLUtils.ReadNode(root, ArgRecordSeparator);
			if (string.IsNullOrEmpty(recordSeparator))
				recordSeparator = DefaultRecordSeparator;
			quoteChar = XMLUtils.ReadNode(root, ArgQuoteChar);
			if (string.IsNullOrEmpty(quoteChar))
				quoteChar = DefaultQuoteChar;

			ignoreParams = StringUtils.StrToBool(XMLUtils.ReadNode(root, ArgIgnoreParams), false);
			// Saved parameters go straight into sqlParameters, and rawSqlParameters is emptied, so
			// Validate does not rebuild sqlParameters from raw definitions.
			rawSqlParameters.Clear();
			if (!ignoreParams && root.SelectSingleNode(ArgSqlParam) != null && root.SelectSingleNode(ArgSqlParam).SelectNodes(ArgSqlParam) != null && root.SelectSingleNode(ArgSqlParam).SelectNodes(ArgSqlParam).Count > 0)
			{
				foreach (XmlNode pn in root.SelectSingleNode(ArgSqlParam).SelectNodes(ArgSqlParam))
				{
					string name = XMLUtils.ReadNode(pn, SqlParamName);
					string type = XMLUtils.ReadNode(pn, SqlParamDataType);
					string value = XMLUtils.ReadNode(pn, SqlParamValue);
					// The saved type name is matched case-insensitively against
					// SupportedParameterTypes.
					DbType t = Common.SqlUtils.SupportedParameterTypes.FirstOrDefault(tt => string.Compare(tt.ToString(), type, true) == 0);
					sqlParameters.Add(new ParameterInfo(name) { Type = t, Value = Common.SqlUtils.ParameterValueFromString(t, value), StringValue = value });
				}
			}

			// trace is rebuilt only when a "trace" node exists, and left null otherwise.
			trace = null;
			var traceNode = root.SelectSingleNode("trace");
			if (traceNode != null)
			{
				trace = new QueryAnalyzerHelpers.ExecWithTraceParams();
				trace.ConnectionString = XMLUtils.ReadNode(traceNode, ArgExecLogConnectionString);
				logDBTypeRaw = XMLUtils.ReadNode(traceNode, ArgExecLogDBType);
				trace.PrologScript = XMLUtils.ReadNode(traceNode, ArgExecLogScriptBefore);
				trace.PrologFileName = XMLUtils.ReadNode(traceNode, ArgExecLogScriptFileBefore);
				trace.EpilogScript = XMLUtils.ReadNode(traceNode, ArgExecLogScriptAfter);
				trace.EpilogFileName = XMLUtils.ReadNode(traceNode, ArgExecLogScriptFileAfter);
				trace.StatementPrologScript = XMLUtils.ReadNode(traceNode, ArgExecLogStatementBefore);
				trace.StatementPrologFileName = XMLUtils.ReadNode(traceNode, ArgExecLogStatementFileBefore);
				trace.StatementEpilogScript = XMLUtils.ReadNode(traceNode, ArgExecLogStatementAfter);
				trace.StatementEpilogFileName = XMLUtils.ReadNode(traceNode, ArgExecLogStatementFileAfter);
			}
		}

		#endregion arguments, validation, and execution

		#endregion overrides
	}
}
