/*
 * Adapts the shared information-schema helper to MySQL. It reports fixed capability flags, reads
 * and caches the server version, recognises the two system databases, and writes MySQL DDL for
 * tables and stored procedures. ImportStream uses GetTableDDL when asked to create the target
 * table, then loads rows from a caller-supplied reader as batched multi-row INSERTs inside one
 * transaction. GetRoutines lists the current database's routines by joining
 * information_schema.ROUTINES with mysql.proc. The version cached by ServerVersion is also read by
 * HasRefConstraintsTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.MySql
{
	public partial class MySqlSchemaHelper : INFOSCHEMASchemaHelper
	{
		#region Overrides (ISchemaHelper)

		/// <summary>
		/// A fixed union of capability flags for MySQL; it does not vary with the connected
		/// server's version.
		/// </summary>
		public override ServerFeatures Features
		{
			get
			{
				return ServerFeatures.StringConstantQuotes | ServerFeatures.SchemaDot | ServerFeatures.DatabaseDot
					| ServerFeatures.Databases | ServerFeatures.Views | ServerFeatures.CaseSensitiveName
					| ServerFeatures.Tables
					| ServerFeatures.PrimaryKeys | ServerFeatures.ForeignKeys | ServerFeatures.UniqueKeys
					| ServerFeatures.Indexes | ServerFeatures.TableChecks | ServerFeatures.Triggers
					| ServerFeatures.SystemViews
					| ServerFeatures.ProcedureText | ServerFeatures.ScalarFunctions
					| ServerFeatures.MultipleVersions | ServerFeatures.MultipleSchemas
					;
			}
		}
		/// <summary>
		/// Adds Import to whatever the base class offers; that tool is carried out by ImportStream
		/// below.
		/// </summary>
		public override Tools SupportedTools
		{
			get
			{
				return base.SupportedTools
					| Tools.Import
					;
			}
		}
		public override string SystemDBName
		{
			get
			{
				return "mysql";
			}
		}
		/// <summary>
		/// The first read runs select version() and caches the result in version, so later reads
		/// never query again. If no row comes back, an empty VersionInfo is cached instead, so the
		/// query is still not repeated. If the query throws, nothing is cached and the next read
		/// retries.
		/// </summary>
		public override VersionInfo ServerVersion
		{
			get
			{
				if (version == null)
				{
					IDataReader reader = null;
					try
					{
						reader = DataProvider.ExecuteReader("select version()", CommandType.Text);
						if (reader.Read())
						{
							string s = DatabaseUtils.GetString(reader, 0, string.Empty);
							version = new VersionInfo(s, s, ConnectionString);
							// A version string ending in -nt also sets os to Windows as a side
							// effect of reading the version.
							if (s.EndsWith("-nt"))
								os = ServerOS.Windows;

						}
					}
					finally
					{
						// Disposed in finally so the reader is released even if Read or the
						// VersionInfo constructor throws.
						if (reader != null) reader.Dispose();
					}
					if (version == null)
						version = new VersionInfo(string.Empty, string.Empty, string.Empty);
				}
				return version;
			}
		}
		/// <summary>
		/// The comparison ignores case, so INFORMATION_SCHEMA or MySQL also count as system
		/// databases.
		/// </summary>
		protected override bool IsSystemDB(string db)
		{
			return string.Compare(db, "information_schema", true) == 0
				|| string.Compare(db, "mysql", true) == 0
				;
		}
		/// <summary>
		/// System views are fetched with the same GetDBObjects call as tables (NodeKind.Tables),
		/// filtered only by the owner and name masks.
		/// </summary>
		public override List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
		{
			return GetDBObjects(databaseID, NodeKind.Tables, ownerMask, nameMask, getColumnCounts, version);
		}
		/// <summary>
		/// The leading space lets the result be appended straight after a column's type and NOT
		/// NULL, as the MODIFY statements in GetTableDDL do.
		/// </summary>
		public override string GetAutoincrementSpecification(ColumnInfo column)
		{
			if (column.IsAutoIncrement)
				return " AUTO_INCREMENT";
			else
				return string.Empty;
		}
		/// <summary>
		/// Only the databases IsSystemDB accepts report SystemViews; every other database reports
		/// no flags at all.
		/// </summary>
		public override ServerFeatures GetDBSystemObjectTypes(string dbName)
		{
			if (IsSystemDB(dbName))
				return ServerFeatures.SystemViews;
			else
				return (ServerFeatures)0;
		}
		/// <summary>
		/// Fixed answers that do not ask the server; ImportStream passes them to FormatName and
		/// GetName when it builds table names.
		/// </summary>
		public override bool IsLowerCaseServer()
		{
			return true;
		}
		public override bool IsCaseSensitiveServer()
		{
			return false;
		}
		/// <summary>
		/// Static, so one parsed copy of the snippet resource is shared by every instance and is
		/// built on first access.
		/// </summary>
		private static CodeSnippets codeSnippets;
		public override CodeSnippets CodeSnippets
		{
			get
			{
				if (codeSnippets == null)
					codeSnippets = new CodeSnippets(Properties.Resources.DefaultCodeSnippets);
				return codeSnippets;
			}
		}
		/// <summary>
		/// Runs CONNECTION_ID() on the provider passed in rather than on DataProvider, so the id
		/// belongs to that provider's connection.
		/// </summary>
		public override long GetSessionID(BaseDataProvider provider)
		{
			return Convert.ToInt64(provider.ExecuteScalar("select CONNECTION_ID()", CommandType.Text));
		}
		/// <summary>
		/// True from 5.1.16 on: 5.1.15 and any 5.0.x give false, while 5.1.16, 5.2.0 and 6.x give
		/// true. Reading ServerVersion may trigger the version query.
		/// </summary>
		protected override bool HasRefConstraintsTable
		{
			get
			{
				return ServerVersion.Major > 5
					|| (ServerVersion.Major == 5 && (ServerVersion.Minor > 1 || ((ServerVersion.Minor == 1) && (ServerVersion.Release >= 16))));
			}
		}
		protected override string CurrentDBFunctionName
		{
			get
			{
				return "DATABASE()";
			}
		}
		#endregion

		#region Import

		/// <summary>
		/// Emits nothing when pKeys is null or empty. Otherwise it writes one ALTER TABLE ... ADD
		/// [CONSTRAINT name] PRIMARY KEY (...) statement. The constraint name comes from the first
		/// entry, and the columns follow list order.
		/// </summary>
		private void GetPrimaryKeyDDL(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> pKeys
			, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem
			, bool isCaseSensitiveSystem)
		{
			bool hasPKeyInfo = pKeys != null && pKeys.Count > 0;

			if (hasPKeyInfo)
			{
				//PK
				sb.AppendLine();
				sb.AppendFormat("ALTER TABLE {0}"
					, table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
					).AppendLine();
				// MySQL names every primary key PRIMARY, a reserved word that cannot stand as the
				// constraint name, so that name is left out.
				sb.AppendFormat(string.Compare(pKeys[0].PkName, "PRIMARY", true) == 0 ? "ADD" : "ADD CONSTRAINT {0}"
					, SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
					).AppendLine();
				sb.Append("PRIMARY KEY (");
				// A comma goes after every column but the last; for columns a and b this yields
				// "PRIMARY KEY (a, b)".
				for (int i = 0; i < pKeys.Count; i++)
				{
					PKColumnInfo pKey = pKeys[i];
					sb.Append(SqlUtils.GetQuotedIdentifier(pKey.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
					if (i < pKeys.Count - 1)
						sb.Append(", ");
				}
				sb.Append(")");
				sb.AppendLine(";").AppendLine();
			}

		}

		/// <summary>
		/// Writes one statement per unique key: ALTER TABLE t ADD CONSTRAINT name UNIQUE (a, b).
		/// Each name is quoted according to the flags.
		/// </summary>
		private void GetUniqueKeyDDL(StringBuilder sb, DBObjectInfo table, UKColumnsInfo uKey
			, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem
			, bool isCaseSensitiveSystem)
		{
			sb.AppendFormat("ALTER TABLE {0}"
				, table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
				).AppendLine();
			sb.AppendFormat("ADD CONSTRAINT {0}"
				, SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
				).AppendLine();
			sb.Append("UNIQUE (");
			for (int i = 0; i < uKey.Columns.Count; i++)
			{
				PKColumnInfo column = uKey.Columns[i];
				sb.Append(SqlUtils.GetQuotedIdentifier(column.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if (i < uKey.Columns.Count - 1)
					sb.Append(", ");
			}
			sb.Append(")");
			sb.AppendLine(";").AppendLine();
		}

		/// <summary>
		/// A null or empty list emits nothing; otherwise each key gets its own statement, in list
		/// order.
		/// </summary>
		private void GetUniqueKeysDDL(StringBuilder sb, DBObjectInfo table, List<UKColumnsInfo> uKeys
			, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem
			, bool isCaseSensitiveSystem)
		{
			bool hasUKeyInfo = uKeys != null && uKeys.Count > 0;
			if (hasUKeyInfo)
			{
				foreach (UKColumnsInfo uKey in uKeys)
					GetUniqueKeyDDL(sb, table, uKey, scriptOwner, useQuotedIdentifiers, scriptComments
						, isLowerCaseSystem, isCaseSensitiveSystem);
			}
		}

		/// <summary>
		/// Builds a multi-statement script: CREATE TABLE with each column's name, type, optional
		/// NOT NULL and DEFAULT, then primary key, unique keys, AUTO_INCREMENT changes, indexes and
		/// foreign keys. DefaultValue is inserted verbatim, so it must already be a valid SQL
		/// literal or expression. Indexes whose name equals a unique key's name are skipped because
		/// adding the UNIQUE constraint already created an index of that name.
		/// </summary>
		public override string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys
			, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers
			, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("CREATE TABLE {0}"
				, table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
				).AppendLine();
			sb.AppendLine("(");
			for (int i = 0; i < columns.Count; i++)
			{
				ColumnInfo column = columns[i];
				// AUTO_INCREMENT needs a key on its column (ERROR 1075): it is added once the keys stand, below.
				sb.AppendFormat(
					"\t{0} {1}{2}{3}"
					, SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
					, column.Type
					, column.IsNotNull ? " NOT NULL" : string.Empty
					, string.IsNullOrEmpty(column.DefaultValue) ? string.Empty : " DEFAULT " + column.DefaultValue
					);
				// No comma after the last column, so the list closes cleanly at ");".
				sb.AppendLine(i < columns.Count - 1 ? "," : string.Empty);
			}
			sb.AppendLine(");").AppendLine();

			// The keys come before the MODIFY statements so that every auto-increment column
			// already has a key when AUTO_INCREMENT is applied.
			GetPrimaryKeyDDL(sb, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			GetUniqueKeysDDL(sb, table, uKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			// Each auto-increment column is re-declared with its type, NOT NULL and
			// AUTO_INCREMENT; an int column id becomes "ALTER TABLE t MODIFY id int NOT NULL
			// AUTO_INCREMENT;".
			foreach (ColumnInfo column in columns.Where(c => c.IsAutoIncrement))
				sb.AppendFormat("ALTER TABLE {0} MODIFY {1} {2} NOT NULL{3};", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), column.Type, GetAutoincrementSpecification(column)).AppendLine().AppendLine();
			// Indexes other than the unique keys' own, and the foreign keys
			foreach (IndexInfo index in indexes ?? new List<IndexInfo>())
				if (uKeys == null || !uKeys.Any(u => u.Name == index.Name))
					GetIndexDDL(sb, table, index, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			(fKeys ?? new List<FKInfo>()).ForEach(fk => GetForeignKeyDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));

			// The result holds several ;-terminated statements, and ImportStream sends the whole
			// script in a single ExecuteNonQuery call.
			return sb.AppendLine().ToString();

		}

		/// <summary>
		/// Wraps the procedure in DELIMITER lines so the body's own semicolons do not end the
		/// statement, and drops any existing procedure of that name before creating it. The closing
		/// "DELIMITER ;" restores the usual terminator.
		/// </summary>
		public override string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments
			, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			string delim = "$$";
			// Grows the delimiter until it no longer occurs in the body: a body containing "$$"
			// but not "$$$" gets "$$$". The loop ends because every step lengthens the delimiter.
			while (sp.Body.IndexOf(delim) > -1)
			{
				delim += "$";
			}
			string signature = sp.Signature;
			// One pair of enclosing parentheses is removed because the format adds its own: "(a
			// INT)" becomes "a INT". GetRoutines builds signatures in that enclosed form.
			if (signature.StartsWith("(") && signature.EndsWith(")"))
				signature = signature.Substring(1, signature.Length - 2);

			return string.Format(
"DELIMITER {3}\r\n\r\nDROP PROCEDURE IF EXISTS {0}{3}\r\n\r\nCREATE PROCEDURE {0}({1})\r\n{2}{3}\r\n\r\nDELIMITER ;"
				, SqlUtils.GetQualifiedName(sp.Schema, sp.Name, false, true, false)
				, signature
				, sp.Body
				, delim
				);
		}

		/// <summary>
		/// Runs the whole load in one transaction. It drops or truncates the target (drop wins if
		/// both are set), optionally creates it from GetTableDDL, then gets a reader through
		/// onStreamRequired. Rows from that reader are turned into literal INSERT statements.
		/// </summary>
		public override void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable, List<ColumnInfo> columns, Dictionary<string, string> columnMapping
			, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers
			, char fieldDelimiter, string nullValue
			, DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress)
		{
			Utilities.Log.enter("MySqlSchemaHelper.ImportStream(stream: `{0}`, table: {1}, create: {2}"
				+ ", drop: {3}, truncate: {4}, delim: `{5}`, null: `{6}`)"
				, streamName, table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()), createTable, dropTable, truncateTable
				, fieldDelimiter, nullValue);
			IDbTransaction trn = null;
			try
			{
				Utilities.Log.trace("Starting a transaction");
				trn = DataProvider.BeginTransaction();
				try
				{
					// Owner-qualified and unquoted; used only by the DROP and TRUNCATE statements.
					string tableName = table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());
					if (dropTable)
					{
						Utilities.Log.trace("Dropping the target table");
						DataProvider.ExecuteNonQuery(string.Format("DROP TABLE {0};", tableName), CommandType.Text);
					}
					else if (truncateTable)
					{
						Utilities.Log.trace("Truncating the target table");
						DataProvider.ExecuteNonQuery(string.Format("TRUNCATE TABLE {0};", tableName), CommandType.Text);
					}

					if (createTable)
					{
						string createStatement = GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks, triggers
							, true, false, false, IsLowerCaseServer(), IsCaseSensitiveServer());
						DataProvider.ExecuteNonQuery(createStatement, CommandType.Text);
					}

					var args = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\r\n", '\0', false, false, true, null, null);
					// The callback must set args.SourceReader; it is called once, and that reader
					// supplies every row.
					onStreamRequired(this, args);
					try
					{
						// One buffer, sized to the reader's field count, is reused for every row
						// read by GetValues.
						object[] values = new object[args.SourceReader.FieldCount];
						List<int> dateFields = new List<int>();
						List<int> integerFields = new List<int>();
						List<int> decimalFields = new List<int>();
						List<int> dateTimeFields  = new List<int>();
						// Each column is classed once by its .NET type. Temporal columns split
						// into DATE and everything else by the reader's type name; numeric columns
						// split into integral and non-integral. All remaining columns are written
						// as quoted strings.
						for (int i = 0; i < values.Length; i++)
						{
							Type t = args.SourceReader.GetFieldType(i);
							if (DataTypesHelper.SysIsTemporalType(t))
							{
								string dataTypeName = args.SourceReader.GetDataTypeName(i);
								if (string.Compare(dataTypeName, "DATE", true) == 0)
									dateFields.Add(i);
								else
									dateTimeFields.Add(i);
							}
							else if (DataTypesHelper.SysIsNumericType(t))
							{
								if (DataTypesHelper.SysIsIntegralType(t))
									integerFields.Add(i);
								else
									decimalFields.Add(i);
							}
						}
						var sb = new StringBuilder();
						// Built once; it is repeated at the start of each batch.
						string tableFormattedName = string.Format("insert into {0} values ", table.GetName(false, IsLowerCaseServer(), IsCaseSensitiveServer()));
						while (args.SourceReader.Read())
						{
							// An empty buffer means a new batch, so the INSERT header goes first.
							if (sb.Length == 0)
								sb.Append(tableFormattedName).AppendLine();
							sb.Append('(');
							args.SourceReader.GetValues(values);
							for (int i = 0; i < values.Length; i++)
							{
								if (i > 0)
									sb.Append(',');
								object value = values[i];
								// Null and DBNull both become the NULL keyword, whatever the
								// column's class.
								if (value == null || value == DBNull.Value)
									sb.Append("NULL");
								else
								{
									// DATE values are written quoted as yyyy-MM-dd. Integers are
									// appended as they are. Non-integral numbers swap commas for
									// dots, so a culture-formatted "3,5" becomes 3.5. Strings have
									// backslashes doubled before quotes are doubled, because MySQL
									// reads a backslash inside a literal as an escape.
									if (dateFields.Contains(i))
									{
										var str = Convert.ToDateTime(value).ToString("yyyy-MM-dd");
										sb.AppendFormat("'{0}'", str);
									}
									else if(integerFields.Contains(i))
										sb.Append(value);
									else if(decimalFields.Contains(i))
										sb.Append(value.ToString().Replace(',','.'));
									else if(dateTimeFields.Contains(i))
									{
										// Other temporal values keep six fractional-second digits.
										var str = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss.ffffff");
										sb.AppendFormat("'{0}'", str);
									}
									else
										sb.Append("'" + SqlUtils.DoubleStringQuotes(value.ToString().Replace("\\", "\\\\")) + "'");
								}
							}
							sb.Append(')');
							// The size is checked after each row, so a batch can run one row past
							// 65535 characters. It is sent at once and the buffer cleared;
							// otherwise ",\r\n" separates this row from the next.
							if (sb.Length > 65535)
							{
								DataProvider.ExecuteNonQuery(sb.ToString(),CommandType.Text);
								sb.Remove(0,sb.Length);
							}
							else
								sb.AppendLine(",");
						}
						// The last batch ends in ",\r\n": TrimEnd strips the line break, then
						// TrimEnd(',') strips the comma. If the reader gave no rows, no INSERT is
						// sent.
						if (sb.Length > 0)
						{
							var statement = sb.ToString().TrimEnd().TrimEnd(',');
							DataProvider.ExecuteNonQuery(statement,CommandType.Text);
						}
					}
					finally
					{
						// The reader is disposed in every case, before the commit or before the
						// rollback in the catch.
						args.SourceReader.Dispose();
					}
					Utilities.Log.trace("Committing the transaction");
					DataProvider.CommitTransaction(trn);
					// Cleared right after commit so the catch below cannot try to roll back a
					// committed transaction.
					trn = null;
				}
				catch (Exception ex)
				{
					// ResetAbort cancels the thread abort. That exception is then logged and
					// rolled back but not rethrown, while every other exception is rethrown after
					// the rollback.
					if (ex is ThreadAbortException)
						Thread.ResetAbort();
					Utilities.Log.error(ex);
					Utilities.Log.trace("Rolling the transaction back");
					// Rollback errors are only logged, so the exception that caused the rollback
					// is the one that propagates.
					try
					{
						if (trn != null)
							DataProvider.RollbackTransaction(trn);
					}
					catch (Exception rollbackEx)
					{
						Utilities.Log.error(rollbackEx);
					}

					if (!(ex is ThreadAbortException))
						throw;
				}

			}
			finally
			{
				// Runs on every path, so each Log.enter above is paired with a leave.
				Utilities.Log.leave("MySqlSchemaHelper.ImportStream()");
			}
		}
		#endregion

		/// <summary>
		/// Lists routines of the current DATABASE() whose ROUTINE_TYPE is in objectTypes, which is
		/// inserted verbatim, so the caller must supply the quoted SQL list. mysql.proc supplies
		/// param_list and returns. When includeBody is false the body column is an empty literal,
		/// and the database and name filters are appended to the WHERE clause.
		/// </summary>
		protected override Dictionary<long, ProcedureInfo> GetRoutines(long objectID, bool includeBody,
			Dictionary<long, ProcedureInfo> spsGreater64k, string objectTypes, NodeKind objectType)
		{
			Dictionary<long, ProcedureInfo> routines = null;

			if (spsGreater64k != null)
				spsGreater64k.Clear();

			string getRoutinesQuery = "\r\nselect r.ROUTINE_SCHEMA,\t\t-- 0\r\n       r.ROUTINE_NAME,\t\t\t-- 1\r\n       r.EXTERNAL_LANGUAGE,\t-- 2\r\n       {1} as _BODY,\t\t\t\t-- 3\r\n       r.EXTERNAL_NAME,\t\t\t-- 4\r\n       r.IS_DETERMINISTIC,\t-- 5\r\n       r.SECURITY_TYPE,\t\t\t-- 6\r\n       r.SQL_MODE,\t\t\t\t\t-- 7\r\n       r.ROUTINE_COMMENT,\t\t-- 8\r\n       r.DEFINER,\t\t\t\t\t\t-- 9\r\n       p.param_list,\t\t\t\t-- 10\r\n       p.returns\t\t\t\t\t\t-- 11\r\n  from information_schema.ROUTINES r\r\n  join mysql.proc p on p.specific_name = r.SPECIFIC_NAME and p.db = r.ROUTINE_SCHEMA\r\n where r.ROUTINE_TYPE in ({0}){2}{3}\r\n   AND r.ROUTINE_SCHEMA = DATABASE()\r\n order by r.ROUTINE_SCHEMA, r.ROUTINE_NAME";


			string query = string.Format(getRoutinesQuery
				, objectTypes
				, includeBody ? "r.ROUTINE_DEFINITION" : "''"
				, GetDbFilterFromObjectID(objectID, "ROUTINE_SCHEMA", "r", true)
				, GetObjectFilter(objectID, "ROUTINE_NAME", "r", true)
				);

			// The database id is looked up once, from the first row's schema; the DATABASE()
			// filter gives every row the same schema. It stays -1 if LookupDB finds nothing.
			long currentDBID = -1;
			long sequence = 1;
			using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, null))
			{
				routines = new Dictionary<long, ProcedureInfo>();
				while (reader.Read())
				{
					string schema = DatabaseUtils.GetString(reader, 0, string.Empty);
					if (currentDBID < 0)
					{
						DatabaseInfo currentDatabase = LookupDB(schema);
						if (currentDatabase != null)
							currentDBID = currentDatabase.ID;
					}
					string name = DatabaseUtils.GetString(reader, 1, string.Empty);
					string lang = DatabaseUtils.GetString(reader, 2, string.Empty);
					string body = DatabaseUtils.GetString(reader, 3, string.Empty);
					string externName = DatabaseUtils.GetString(reader, 4, string.Empty);
					bool deterministic = DatabaseUtils.GetBool(reader, 5, true);
					string securityType = DatabaseUtils.GetString(reader, 6, string.Empty);
					string sqlMode = DatabaseUtils.GetString(reader, 7, string.Empty);
					string comment = DatabaseUtils.GetString(reader, 8, string.Empty);
					// Both columns are read as bytes and decoded as UTF-8, since mysql.proc stores
					// them as binary data.
					string param_list = DatabaseUtils.GetStringFromBytes(reader, 10, string.Empty, Encoding.UTF8);
					string returns = DatabaseUtils.GetStringFromBytes(reader, 11, string.Empty, Encoding.UTF8).Trim();

					List<string> args = SqlUtils.SplitSPArguments(param_list);
					int numparams = args == null ? 0 : args.Count;
					// Wraps the parameter list in parentheses unless it is already enclosed, so "a
					// INT" becomes "(a INT)"; GetSPDDL strips them again.
					string signature = param_list.TrimStart().StartsWith("(") && param_list.TrimEnd().EndsWith(")") ? param_list : string.Format("({0})", param_list);

					// A positive objectID is reused as the key. Otherwise the id comes from the
					// database id, the kind and a sequence starting at 1 in schema-then-name
					// order. With a positive objectID every row shares one key, and the last row
					// read wins.
					long spID = objectID > 0 ? objectID : CalculateObjectID(currentDBID, objectType, sequence);
					sequence++;

					// Passes true for any security type other than DEFINER.
					ProcedureInfo sp = new ProcedureInfo(spID, string.Empty, string.Empty, name, comment, returns, numparams
						, param_list, signature, body, securityType != "DEFINER", true);
					sp.IsExternal = !string.IsNullOrEmpty(externName);
					routines[spID] = sp;
				}
			}
			return routines;
		}
		/// <summary>
		/// Produces SELECT [DISTINCT ]cols FROM db.name LIMIT n and ignores owner. With top 10 and
		/// no columns it yields "SELECT * FROM x LIMIT 10;".
		/// </summary>
		public override string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema,
			bool useQuotes,
			string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
		{
			string format = @"SELECT {3}{2} FROM {0} LIMIT {1};";
			return string.Format(format
				, SqlUtils.GetDBAndEntityName(String.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer)
				, top
				, String.IsNullOrEmpty(columns) ? "*" : columns
				, distinct ? "DISTINCT " : string.Empty
				);
		}
		public override string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema,
			bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// The most frequent values of the columns first, qualified as in GetTopNSelect.
			string format = @"SELECT {2}, COUNT(1) FROM {0} GROUP BY {2} ORDER BY COUNT(1) DESC LIMIT {1};";
			// The joined column list serves as both the select list and the GROUP BY; columns a, b
			// with top 5 give "SELECT a, b, COUNT(1) FROM x GROUP BY a, b ORDER BY COUNT(1) DESC
			// LIMIT 5;".
			return string.Format(format
				, SqlUtils.GetDBAndEntityName(String.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer)
				, top
				, string.Join(", ", columns.ToArray()));
		}
		public override string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes,
			Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
		{
			return String.Empty;
		}

	}
}
