/*
 * Reads catalog metadata and loads streamed data for ParAccel and Redshift servers, extending the
 * PostgreSQL schema helper. Each override first checks IsPostgreSQL and hands the call to the base
 * class; otherwise it queries pg_catalog tables and the stv_/stl_ system views directly and builds
 * info objects from the rows. The streaming import runs drop or truncate, optional create and a
 * COPY inside one explicit transaction. It uses either a Redshift COPY FROM CLIENT driven by a
 * callback or a padotnet PaCopyIn that the callback feeds line by line. Code snippets are built
 * once and cached in a static field shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.PostgreSQL;
using padotnet;

namespace Nordemex.MPP.ParAccel
{
	public partial class ParAccelSchemaHelper : PostgreSQLSchemaHelper
	{
		#region Fields
		private bool? isRedshift = default(bool?);
		/// <summary>
		/// Built on the first non-PostgreSQL read of CodeSnippets and then returned by every later
		/// read, across all instances.
		/// </summary>
		protected static CodeSnippets codeSnippetsPA = null;
		/// <summary>
		/// Names of catalog and internal schemas of the PostgreSQL family.
		/// </summary>
		protected static readonly string[] SystemSchemas = new string[]
		{
			"pg_catalog",
			"information_schema",
			"pg_toast",
			"pg_bitmapindex",
			"pg_internal",
			"pg_aoseg"
		};

		#endregion

		public ParAccelSchemaHelper()
		{
		}

		#region Methods

		#region Data Export / Import

		#region Streaming

		/// <summary>
		/// Opens a transaction and optionally drops or truncates the target, then optionally
		/// creates it. It then builds a COPY column list and loads rows supplied through
		/// onStreamRequired. It commits on success and rolls back on any failure.
		/// </summary>
		private void ImportStreamParAccel(
			string streamName,
			DBObjectInfo table,
			bool createTable,
			bool dropTable,
			bool truncateTable,
			List<ColumnInfo> columns,
			Dictionary<string, string> columnMapping,
			List<PKColumnInfo> pKeys,
			List<FKInfo> fKeys,
			List<UKColumnsInfo> uKeys,
			List<IndexInfo> indexes,
			List<CheckConstraintInfo> checks,
			List<TriggerInfo> triggers,
			char fieldDelimiter,
			string nullValue,
			DataImportStreamRequiredDelegate onStreamRequired)
		{
			Log.trace("PARACCEL: Starting a transaction");
			// The explicit BEGIN puts the DROP/DELETE, the CREATE and the COPY in one unit, so the
			// ROLLBACK in the outer catch undoes all of them together.
			DataProvider.ExecuteNonQuery("BEGIN", CommandType.Text);
			try
			{
				DataImportStreamRequiredEventArgs args = null;
				// Formatted once with the server's case rules and reused by DROP, DELETE and COPY,
				// so all three statements address the same table.
				string tableName = ((OwnedNamedObject)table).FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());

				// Drop wins over truncate: when both flags are set, only DROP runs. Truncation is
				// done with DELETE, which stays inside the open transaction.
				if (dropTable)
				{
					Log.trace("Dropping the target table");
					DataProvider.ExecuteNonQuery(String.Format("DROP TABLE {0};", tableName), CommandType.Text);
				}
				else if (truncateTable)
				{
					Log.trace("Truncating the target table");
					DataProvider.ExecuteNonQuery(String.Format("DELETE FROM {0};", tableName), CommandType.Text);
				}

				if (createTable)
				{
					// A default of DISTSTYLE EVEN is added only when the table has no storage
					// parameters at all. A dictionary that already exists is left as it is, even
					// if it lacks DISTSTYLE.
					if (table.StorageParams == null)
					{
						table.StorageParams = new Dictionary<string, string>();
						table.StorageParams["DISTSTYLE"] = "EVEN";
					}
					string tableDDL = GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks,
						triggers, true, false, false, IsLowerCaseServer(), IsCaseSensitiveServer());
					DataProvider.ExecuteNonQuery(tableDDL, CommandType.Text);
				}

				StringBuilder copyCmd = new StringBuilder();
				copyCmd.AppendFormat("COPY {0} (", tableName);
				IEnumerable<string> targetColumns = null;
				// Both branches order by AttNumber, so the COPY column list follows attribute
				// order. With a mapping, every column name must be a key, or the Dictionary
				// indexer throws KeyNotFoundException and the import rolls back.
				if (columnMapping != null)
				{
					targetColumns = from c in columns
									orderby c.AttNumber
									select columnMapping[c.Name];
				}
				else
				{
					targetColumns = from c in columns
									orderby c.AttNumber
									select c.Name;
				}

				copyCmd.JoinColumnsForSQL(targetColumns.ToArray(), true, IsLowerCaseServer(), IsCaseSensitiveServer());

				// Redshift reads from a named client stream; other servers take rows over STDIN
				// through PaCopyIn.
				if (DataProvider.ProviderType == DataProviderType.Redshift)
				{
					// Single quotes in the stream name are doubled to keep the SQL literal valid;
					// for example a'b becomes 'a''b'.
					copyCmd.AppendFormat(")\r\n  FROM CLIENT '{0}'\r\n  WITH",
										 streamName.Replace("'", "''"));

					// An apostrophe delimiter is written as two quotes; any other character goes
					// in as is, so ',' produces DELIMITER AS ','.
					copyCmd.AppendFormat("\r\n     DELIMITER AS '{0}'\r\n     REMOVEQUOTES",
										 fieldDelimiter == '\'' ? "''" : fieldDelimiter.ToString());

					// A given null marker is emitted as NULL AS with its quotes doubled. When the
					// marker is null or empty, EMPTYASNULL makes empty fields load as NULL
					// instead.
					if (!String.IsNullOrEmpty(nullValue))
						copyCmd.AppendFormat("\r\n     NULL AS '{0}'",
											 nullValue.DoubleStringQuotes());
					else
						copyCmd.Append("\r\n     EMPTYASNULL");
					copyCmd.AppendLine();

					// Tells the callback which delimiter, null marker, "\n" line end and '\\'
					// escape the COPY expects.
					args = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\n", '\\', true, false, false,
						null, new Dictionary<string, string>());

					Log.trace("Invoking a callback to initiate data streaming");
					// The callback runs to completion before the COPY is sent, so whatever it
					// prepares under streamName has to exist by then.
					onStreamRequired(this, args);

					string cmdText = copyCmd.ToString();
					Log.trace("Loading the data from stream");
					try
					{
						DataProvider.ExecuteNonQuery(cmdText, CommandType.Text);
					}
					catch (Exception err)
					{
						// Error details are extracted only when the message mentions
						// stl_load_errors past its first character, using the log files the
						// callback listed in AdditionalLogFiles. The error is then rethrown to the
						// outer rollback.
						if (args != null
							&& err.Message.IndexOf("stl_load_errors", StringComparison.InvariantCultureIgnoreCase) > 0)
						{
							ExtractImportErrorDetails(String.Empty, args.AdditionalLogFiles, provider);
						}
						throw err;
					}

				}
				else
				{

					// The non-Redshift COPY reads from STDIN with the same REMOVEQUOTES and
					// NULL/EMPTYASNULL handling as the Redshift branch.
					copyCmd.AppendFormat(")\r\nFROM STDIN\r\nWITH\r\n\tDELIMITER '{0}'\r\n  REMOVEQUOTES", fieldDelimiter);
					if (!String.IsNullOrEmpty(nullValue))
						copyCmd.AppendFormat("\r\n  NULL AS '{0}'", nullValue.DoubleStringQuotes());
					else
						copyCmd.Append("\r\n  EMPTYASNULL");
					copyCmd.AppendLine();

					string cmdText = copyCmd.ToString();
					// The command is given the helper's timeout. PaCopyIn needs the padotnet
					// command and connection types, so the casts fail if DataProvider is a
					// different driver.
					using (var cmd = DataProvider.CreateCommand(cmdText, CommandType.Text))
					{
						cmd.CommandTimeout = CommandTimeout;
						var copyIn = new PaCopyIn((PaCommand)cmd, (PaConnection)DataProvider.Connection);

						// The copy must be started before the callback runs, because the
						// callback's line handler writes straight into CopyStream.
						copyIn.Start();
						// Encoded once and appended after every row, so each e.Line becomes one
						// UTF-8 line of the COPY stream.
						byte[] eol = Encoding.UTF8.GetBytes("\n");
						try
						{
							Log.trace("Invoking a callback to initiate data streaming");
							args = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\n", '\\', false, true, false,
							(sender, e) =>
							{
								var row = Encoding.UTF8.GetBytes(e.Line);
								copyIn.CopyStream.Write(row, 0, row.Length);
								copyIn.CopyStream.Write(eol, 0, eol.Length);
							}, new Dictionary<string, string>());

							onStreamRequired(this, args);
							// End completes the COPY only after the callback has returned and all
							// lines are written.
							copyIn.End();
						}
						catch (Exception err)
						{
							// End is still attempted on failure to close the copy. Its own error
							// is only logged, so the original exception is the one propagated.
							try
							{
								copyIn.End();
							}
							catch (Exception inner)
							{
								Log.error("Failed to revive from copy: {0} upon failure: {1}", inner.Message, err.Message);
							}

							if (args != null
								&& err.Message.IndexOf("stl_load_errors", StringComparison.InvariantCultureIgnoreCase) > 0)
							{
								ExtractImportErrorDetails(String.Empty, args.AdditionalLogFiles, provider);
							}

							throw err;
						}
					}
				}

				// Reached only when every preceding step succeeded; any exception jumps to the
				// catch below instead.
				Log.trace("Committing the transaction");
				DataProvider.ExecuteNonQuery("COMMIT", CommandType.Text);

			}
			catch (Exception err)
			{
				// A ThreadAbortException is cancelled with ResetAbort so the rollback can run. It
				// is then not rethrown, and the method returns normally.
				if (err is ThreadAbortException)
					Thread.ResetAbort();

				Log.error(err);
				Log.trace("Rolling the transaction back");
				try
				{
					// A failed ROLLBACK is only logged, so it cannot replace the original error
					// rethrown below.
					DataProvider.ExecuteNonQuery("ROLLBACK", CommandType.Text);
				}
				catch (Exception e)
				{
					Log.error(e);
				}

				if (!(err is ThreadAbortException))
				{
					throw;
				}
			}
		}

		#endregion

		#endregion

		#region Server Maintenance

		/// <summary>
		/// Gets a list of open sessions in the connected to database system.
		/// </summary>
		/// <param name="db">The name of the database in which to look (null for all databases).</param>
		/// <param name="user">The name of the user on whose behalf the session was open (null for any user).</param>
		/// <param name="clientAddress">The client IP address that the session came from (null for any IP).</param>
		/// <param name="status">Session status (string.Empty for all statuses).</param>
		/// <param name="sessionIDColumnName">The name of the column containing the database session ID.</param>
		/// <param name="dbColumnName">The name of the column containing the database name.</param>
		/// <param name="userColumnName">The name of the column containing the login or user name of the database session.</param>
		/// <param name="clientAddressColumnName">The name of the column containing the client IP address that the session came from.</param>
		/// <param name="statusColumnName">The name of the column containing the session status string.</param>
		/// <param name="sqlColumnName">The name of the column containing the currently executing SQL.</param>
		/// <param name="planIDColumnName">The name of the column containing the ID of the query plan for the currently executing SQL.</param>
		public override DataSet GetSessions(
			string db,
			string user,
			string clientAddress,
			string status,
			out string sessionIDColumnName,
			out string dbColumnName,
			out string userColumnName,
			out string clientAddressColumnName,
			out string statusColumnName,
			out string sqlColumnName,
			out string planIDColumnName)
		{
			// The PostgreSQL path uses the base query and column names; everything below targets
			// the ParAccel/Redshift session views.
			if(IsPostgreSQL)
			{
				return base.GetSessions(db,
										user,
										clientAddress,
										status,
										out sessionIDColumnName,
										out dbColumnName,
										out userColumnName,
										out clientAddressColumnName,
										out statusColumnName,
										out sqlColumnName,
										out planIDColumnName);
			}

			DataSet sessions = new DataSet();
			StringBuilder whereCondition = new StringBuilder();

			// These names match the aliases in the query below. The query returns no client
			// address column, so that name is empty.
			sessionIDColumnName = "Session ID";
			dbColumnName = "Database";
			userColumnName = "Login";
			clientAddressColumnName = String.Empty;
			statusColumnName = "Aborted";
			sqlColumnName = "Command";
			planIDColumnName = "Query ID";

			// The filter is built incrementally: the first condition opens with where, later ones
			// with and. For db "sales" and user "bob" it becomes " where s.db_name = 'sales'"
			// followed by " and s.user_name = 'bob'".
			if (!String.IsNullOrEmpty(db))
			{
				whereCondition.AppendFormat(" where s.db_name = '{0}'",
											db.DoubleStringQuotes()).AppendLine();
			}

			if (!String.IsNullOrEmpty(user))
			{
				whereCondition.Append(whereCondition.Length == 0 ? " where" : " and");
				whereCondition.AppendFormat(" s.user_name = '{0}'", user.DoubleStringQuotes()).AppendLine();
			}

			if (!String.IsNullOrEmpty(status))
			{
				whereCondition.Append(whereCondition.Length == 0 ? " where" : " and");
				// Exactly "True" selects aborted queries; any other non-empty status selects " not
				// q.aborted". Sessions with no query row have a null aborted value, so either
				// filter drops them.
				whereCondition.AppendFormat(" {0} q.aborted", status == Boolean.TrueString ? String.Empty : "not").AppendLine();
			}

			// The inner subquery picks the highest query id per process, so each session joins
			// only its latest stl_query row. The left joins keep sessions that have no query.
			string cmdText = String.Format(
@"
select s.process as ""Session ID"",
       s.user_name as ""Login"",
       s.db_name as ""Database"",
       s.starttime as ""Start Time"",
       q.query as ""Query #"",
       q.xid as ""Trans. #"",
       q.label as ""Label"",
       q.starttime as ""Query Start"",
       q.endtime as ""Query End"",
       q.aborted as ""Aborted"",   
       q.querytxt as ""Command"",
       /*i.pid::bigint << 32 |*/ i.query as ""Query ID""
  from pg_catalog.stv_sessions s
  left join
  (select qi.pid,
          max(qi.query) as query
     from pg_catalog.stv_sessions si
     join pg_catalog.stl_query qi on qi.pid = si.process
	group by qi.pid
  ) i on i.pid = s.process
  left join pg_catalog.stl_query q on q.pid = i.pid and q.query = i.query
 {0}",
				whereCondition.ToString());
			DataProvider.FillDataset(cmdText, CommandType.Text, sessions);

			// ToTitleCase column names if this query was done on the redshift catalog
			if (sessions.Tables.Count > 0 && char.IsLower(sessions.Tables[0].Columns[0].ColumnName[0]))
			{
				foreach (DataColumn col in sessions.Tables[0].Columns)
				{
					// Turns lower-case catalog column names into title case, so callers see names
					// in the same form as the aliased ones.
					col.ColumnName = StringUtils.ToTitleCase(col.ColumnName);
				}
			}

			return sessions;
		}

		/// <summary>
		/// Outside PostgreSQL mode, the plan is shown in a new plan window opened as an MDI child
		/// of the main form, using this helper's connection string.
		/// </summary>
		public override void DownloadAndShowPlan(long planID)
		{
			if (IsPostgreSQL)
			{
				base.DownloadAndShowPlan(planID);
				return;
			}

			frmShowPlan form = new frmShowPlan(ConnectionString, planID);
			form.MdiParent = BaseConfig.Cfg.MainForm;
			form.Show();
		}

		#endregion

		#region Server Schema

		/// <summary>
		/// Outside PostgreSQL mode, snippets are parsed from the DefaultCodeSnippets resource on
		/// first access and cached in codeSnippetsPA.
		/// </summary>
		public override CodeSnippets CodeSnippets
		{
			get
			{
				if (IsPostgreSQL)
					return base.CodeSnippets;

				if (codeSnippetsPA == null)
					codeSnippetsPA = new CodeSnippets(ParAccel.Properties.Resources.DefaultCodeSnippets);
				return codeSnippetsPA;
			}
		}

		/// <summary>
		/// Temporary pg_temp_ schemas are filtered in SQL, case-insensitively through lower().
		/// pg_toast, pg_bitmapindex and pg_aoseg are filtered in the loop, and the remaining
		/// schemas are flagged with IsSystemSchema.
		/// </summary>
		public override List<SchemaInfo> GetSchemas(long databaseID)
		{
			if (IsPostgreSQL)
				return base.GetSchemas(databaseID);

			List<SchemaInfo> schemas = null;

			string cmdText = @"
select n.oid,
       n.nspname,
       u.usename,
       c.description
  from pg_catalog.pg_namespace n
  join pg_catalog.pg_user u on u.usesysid = n.nspowner
  left join pg_catalog.pg_description c on c.objoid = n.oid
 where lower(n.nspname) not like 'pg_temp_%'
 order by n.nspname";
			using (IDataReader reader = DataProvider.ExecuteReader(cmdText, CommandType.Text))
			{
				schemas = new List<SchemaInfo>();

				while (reader.Read())
				{
					// A null oid becomes -1 and a null name or owner becomes an empty string.
					long id = DatabaseUtils.GetLong(reader, 0, -1);
					string name = DatabaseUtils.GetString(reader, 1, String.Empty);
					string owner = DatabaseUtils.GetString(reader, 2, String.Empty);
					// The left join yields null when a schema has no description; Coalesce turns
					// that into an empty string.
					string description = StringUtils.Coalesce(reader.GetValue(3), String.Empty).ToString();

					SchemaInfo schema = new SchemaInfo(id, owner, name, description);
					schema.IsSystem = IsSystemSchema(name);
					if (String.Compare(name, "pg_toast", true) != 0 &&
						String.Compare(name, "pg_bitmapindex", true) != 0 &&
						String.Compare(name, "pg_aoseg", true) != 0)
						schemas.Add(schema);
				}
			}

			return schemas;
		}

		/// <summary>
		/// typrelid = 0 keeps only types not tied to a relation, which excludes table row types.
		/// </summary>
		public override List<DataTypeInfo> GetDataTypes()
		{
			if (IsPostgreSQL)
				return base.GetDataTypes();

			List<DataTypeInfo> dataTypes = new List<DataTypeInfo>();

			string cmdText = @"
select t.oid::bigint,          -- 0
       n.nspname,              -- 1
       u.usename,              -- 2
       t.typname,              -- 3
       t.typlen::int as type_len, -- 4
       t.typtype, -- 5 b for a base type, c for a composite type, d for a domain, or p for a pseudo-type.
       t.typelem as array_element_type, -- 6
       t.typnotnull, -- 7
       t.typbasetype, -- 8
       format_type(t.oid, NULL::integer) -- 9
  from pg_catalog.pg_type t
  join pg_catalog.pg_namespace n on n.oid = t.typnamespace
  join pg_catalog.pg_user u on u.usesysid = t.typowner
 where coalesce(t.typrelid, 0) = 0
 order by t.typname";
			using (IDataReader reader = DataProvider.ExecuteReader(cmdText, CommandType.Text, null))
			{
				while (reader.Read())
				{
					long id = DatabaseUtils.GetLong(reader, 0, -1);
					string schemaName = DatabaseUtils.GetString(reader, 1, String.Empty);
					string schemaOwner = DatabaseUtils.GetString(reader, 2, String.Empty);
					string name = DatabaseUtils.GetString(reader, 3, String.Empty);
					int length = DatabaseUtils.GetInt(reader, 4, -1);
					string type = DatabaseUtils.GetString(reader, 5, String.Empty);
					long elemType = DatabaseUtils.GetLong(reader, 6, 0);
					bool notNull = DatabaseUtils.GetBool(reader, 7, false);
					long baseType = DatabaseUtils.GetLong(reader, 8, 0);
					// Falls back to typname when format_type returns nothing.
					string formattedName = DatabaseUtils.GetString(reader, 9, name);

					DataTypeInfo dataType = new DataTypeInfo(id, schemaOwner, schemaName, name);
					dataType.TypeLength = length;
					// typlen -1 marks a variable-length type such as text, so HasLength is true.
					// typlen -2 marks a null-terminated type. Fixed sizes like int4's 4 leave both
					// flags false.
					dataType.HasLength = length == -1;
					dataType.IsNullTerminated = length == -2;
					dataType.IsBaseType = (type == "b");
					dataType.IsCompositeType = (type == "c");
					dataType.IsDomain = (type == "d");
					dataType.IsPseudoType = (type == "p");
					// A non-zero typelem marks an array type whose element type has that oid.
					dataType.IsArray = (elemType != 0);
					dataType.IsNotNull = notNull;
					dataType.FormattedName = formattedName;

					// Placeholders carry only the referenced oid; the second pass below swaps them
					// for the full entries in the list.
					if (baseType != 0)
						dataType.BaseType = new DataTypeInfo(baseType, "", "", "");
					if (dataType.IsArray)
						dataType.ArrayElementType = new DataTypeInfo(elemType, "", "", "");

					dataTypes.Add(dataType);
				}

				// resolve references
				foreach (DataTypeInfo type in dataTypes)
				{
					// A referenced oid not present in the list, for example a type removed by the
					// typrelid filter, resolves to null.
					if (type.BaseType != null)
						type.BaseType = dataTypes.FirstOrDefault(t => t.ID == type.BaseType.ID);
					if (type.ArrayElementType != null)
						type.ArrayElementType = dataTypes.FirstOrDefault(t => t.ID == type.ArrayElementType.ID);
				}
			}

			return dataTypes;
		}

		/// <summary>
		/// Left and right operand types are left-joined, so a prefix or postfix operator with no
		/// operand on one side still appears, with an empty type name there.
		/// </summary>
		public override List<OperatorInfo> GetOperators()
		{
			if (IsPostgreSQL)
				return base.GetOperators();

			List<OperatorInfo> operators = null;

	 string cmdText = @"
select o.oprname,      -- 0
       n.nspname,      -- 1
       u.usename,      -- 2
       format_type(tl.oid, NULL::integer) as OpLeft,     -- 3
       format_type(tr.oid, NULL::integer) as OpRight,    -- 4
       format_type(tres.oid, NULL::integer) as OpResult, -- 5
       o.oprcode,      -- 6
       o.oprkind,      -- 7
       c.description,  -- 8
       case o.oprkind when 'b' then 2 else 1 end::integer as NumArgs, -- 9
       o.oid::bigint   -- 10
  from pg_catalog.pg_operator o
  join pg_catalog.pg_namespace n on n.oid = o.oprnamespace
  join pg_catalog.pg_user u on u.usesysid = o.oprowner
  left join pg_catalog.pg_description c on c.objoid = o.oid
  left join pg_catalog.pg_type tl on tl.oid = o.oprleft
  left join pg_catalog.pg_type tr on tr.oid = o.oprright
  join pg_catalog.pg_type tres on tres.oid = o.oprresult
 order by o.oprname, format_type(tl.oid, NULL::integer), format_type(tr.oid, NULL::integer)";
		using (IDataReader reader = DataProvider.ExecuteReader(cmdText, CommandType.Text, null))
		{
			operators = new List<OperatorInfo>();

			while (reader.Read())
			{
				string operatorName = DatabaseUtils.GetString(reader, 0, String.Empty);
				string schemaName = DatabaseUtils.GetString(reader, 1, String.Empty);
				string schemaOwner = DatabaseUtils.GetString(reader, 2, String.Empty);
				string typeNameLeft = DatabaseUtils.GetString(reader, 3, String.Empty);
				string typeNameRight = DatabaseUtils.GetString(reader, 4, String.Empty);
				string typeNameResult = DatabaseUtils.GetString(reader, 5, String.Empty);
				string functionName = DatabaseUtils.GetString(reader, 6, String.Empty);
				string operatorKind = DatabaseUtils.GetString(reader, 7, String.Empty);
				string description = DatabaseUtils.GetString(reader, 8, String.Empty);
				// 2 for binary operators (oprkind 'b'), otherwise 1, as computed in the query.
				int numArgs = DatabaseUtils.GetInt(reader, 9, 0);
				long id = DatabaseUtils.GetLong(reader, 10, 0);

				OperatorInfo oper = new OperatorInfo(id, schemaOwner, schemaName,
					operatorName, typeNameLeft, typeNameRight, typeNameResult,
					functionName, operatorKind, description, numArgs);

				operators.Add(oper);
			}
		}

		return operators;
	}

	/// <summary>
	/// Reads view definitions keyed by oid. An objectID of -1 returns every view; any other value
	/// adds a filter such as "and c.oid = 123". greater64k is only cleared here; this path adds
	/// nothing to it.
	/// </summary>
	public override Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
	{
		if (IsPostgreSQL)
			return base.GetViewDefinitions(objectID, databaseID, ref greater64k);

		Dictionary<long, ViewInfo> views = null;

		if (greater64k != null)
			greater64k.Clear();

		// The oid is a long, so it is formatted directly into the SQL without quoting.
		string condition = (objectID != -1) ? String.Format("and c.oid = {0}", objectID) : String.Empty;

		string cmdText = String.Format(@"
select c.oid::bigint as ViewID, -- 0
       c.relname as Name,       -- 1
       u.nspname as ViewSchema, -- 2
       pg_get_viewdef(c.oid, true), -- 3
       uo.usename as ObjectOwner -- 4
  from pg_catalog.pg_class c 
  join pg_catalog.pg_namespace u on u.oid = c.relnamespace
  join pg_catalog.pg_user uo on uo.usesysid = c.relowner
 where c.relkind = 'v'
   {0}", condition);

		using (IDataReader reader = DataProvider.ExecuteReader(cmdText, CommandType.Text, null))
		{
			views = new Dictionary<long, ViewInfo>();
			while (reader.Read())
			{
				long id = DatabaseUtils.GetLong(reader, 0, -1);
				// Columns 1 to 4 are read with reader.GetString, not the defaulting DatabaseUtils
				// helpers used for the oid.
				string viewName = reader.GetString(1);
				string owner = reader.GetString(4);
				string schemaName = reader.GetString(2);
				string text = reader.GetString(3);

				var info = new ViewInfo(id, owner, schemaName, viewName, text);
				info.IsSystem = IsSystemSchema(schemaName);
				// Assigning by key means a repeated oid replaces the earlier entry instead of
				// throwing.
				views[id] = info;
			}
		}

		return views;
	}
#endregion

#endregion
}
}
