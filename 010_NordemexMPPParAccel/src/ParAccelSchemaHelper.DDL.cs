/*
 * Builds DDL scripts and reads catalog data for a non-PostgreSQL target by overriding the
 * PostgreSQL schema helper. Nearly every override first checks IsPostgreSQL and hands the whole
 * call to the base class; otherwise it writes its own SQL into a StringBuilder. Table and function
 * scripts are bracketed by OnScriptCreated calls at the Begin and End stages, which receive the
 * same builder. Aggregate methods throw on this target, and window functions, external tables and
 * sequences yield an empty script. The remaining methods query pg_catalog.stv_blocklist and stv_ip
 * to list slices and nodes and to build per-slice row counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.PostgreSQL;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.ParAccel
{
	public partial class ParAccelSchemaHelper: PostgreSQLSchemaHelper
	{
		#region Redshift Specific to PostgreSQL implementations
		/// <summary>
		/// Output order on this target: CREATE TABLE with the column list, an optional DISTSTYLE
		/// line, an optional SORTKEY block, the terminating semicolon, then separate primary key,
		/// foreign key and unique key statements, and finally comment statements when
		/// scriptComments is set.
		/// </summary>
		public override string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks, triggers, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			StringBuilder sb = new StringBuilder();

			// The Begin call here and the End call before the return both get the builder that
			// holds the table script.
			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.Begin, sb);

			sb.AppendFormat("CREATE TABLE {0}", ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.AppendLine("(");
			GetColumnsListDDL(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, sb);
			sb.AppendLine(")");

			string distType = string.Empty;
			// A column with DistribOnIndex > 0 already gets an inline " DISTKEY" from
			// GetColumnsListDDL, so the DISTSTYLE storage parameter is read only when no column
			// has one. For example, if column id has DistribOnIndex 1 and StorageParams holds
			// DISTSTYLE EVEN, only "id ... DISTKEY" is written.
			bool hasDistKey = columns.FirstOrDefault(c => c.DistribOnIndex > 0) != null;
			if (!hasDistKey && table.StorageParams != null) {
				// TryGetValue sets distType to null when the key is absent, and the IsNullOrEmpty
				// check below covers that case.
				table.StorageParams.TryGetValue("DISTSTYLE", out distType);
				if (!string.IsNullOrEmpty(distType)) {
					sb.AppendFormat("DISTSTYLE {0}", distType).AppendLine();
				}
			}

			// Only columns with OrganizeOnIndex above zero take part, in ascending index order.
			// For example, a=2 and b=1 give "SORTKEY (b, a)".
			IOrderedEnumerable<ColumnInfo> sortCols = columns.Where(col => col.OrganizeOnIndex > 0).OrderBy(col => col.OrganizeOnIndex);
			if (sortCols != null && sortCols.Count() > 0) {
				sb.AppendLine("SORTKEY\r\n(");
				List<string> sortList = new List<string>(sortCols.Select(col => col.Name));
				for (int i = 0; i < sortList.Count; i++) {
					sb.AppendFormat("\t{0}", SqlUtils.GetQuotedIdentifier(sortList[i], useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
					// Each sort column after the first ends the previous line with a comma, so the
					// block is a valid comma-separated list.
					sb.AppendLine(i < sortList.Count - 1 ? "," : string.Empty);
				}
				sb.AppendLine(")");
			}

			// Ends the CREATE TABLE statement. The key and comment scripts below follow as
			// separate statements.
			StringUtils.TrimEnd(sb).Append(';').AppendLine();

			// PK DDL Generation
			GetPrimaryKeyDDL(sb, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);

			// FK DDL Generation
			GetForeignKeysDDL(sb, table, fKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);

			// UK DDL Generation
			GetUniqueKeysDDL(sb, table, uKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);

			// Table/Columns Comments DDL Generation
			if (scriptComments) {
				// A blank line separates the comment statements from the statements before them.
				sb.AppendLine();
				this.GetTableCommentsDDL(sb, table, columns, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.End, sb);
			// The extra trailing line break keeps this table's script apart from the next script
			// when several are joined.
			return sb.AppendLine().ToString();
		}
		
		/// <summary>
		/// Writes one tab-indented line per column in this order: name, type, DEFAULT,
		/// auto-increment text, NOT NULL, ENCODE, ENCRYPT, DISTKEY. For example, a NOT NULL int
		/// column id with Options ENCODE=delta and DistribOnIndex 1 gives "id int NOT NULL ENCODE
		/// delta DISTKEY", with the name as GetQuotedIdentifier formats it. inheritedRowCount is
		/// used only on the base path.
		/// </summary>
		protected override void GetColumnsListDDL(System.Collections.Generic.List<ColumnInfo> columns, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem, System.Text.StringBuilder sb, int inheritedRowCount = 0)
		{
			if (IsPostgreSQL) {
				base.GetColumnsListDDL(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, sb, inheritedRowCount);
				return;
			}

			for (int i = 0; i < columns.Count; i++) {
				ColumnInfo column = columns[i];
				// The comparison ignores case. It changes the type member of the passed ColumnInfo
				// itself, so the caller's column object keeps the added " PRECISION".
				if (string.Compare(column.type, "DOUBLE", true) == 0) column.type += " PRECISION";

				string encode = string.Empty;
				string encrypt = string.Empty;
				// If Options is null, encode and encrypt stay empty. A missing key leaves null,
				// which string.Format prints as nothing.
				if (column.Options != null) {
					column.Options.TryGetValue("ENCODE", out encode);
					column.Options.TryGetValue("ENCRYPT", out encrypt);
					if (!string.IsNullOrEmpty(encode)) encode = string.Format(" ENCODE {0}", encode);
					if (!string.IsNullOrEmpty(encrypt)) encrypt = string.Format(" ENCRYPT {0}", encrypt);
				}

				sb.AppendFormat("\t{0} {1}{2}{3}{4}{5}{6}{7}",
					SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					column.Type,
					string.IsNullOrEmpty(column.DefaultValue) ? string.Empty : " DEFAULT " + column.DefaultValue,
					this.GetAutoincrementSpecification(column),
					column.IsNotNull ? " NOT NULL" : string.Empty,
					encode,
					encrypt,
					column.DistribOnIndex > 0? " DISTKEY": string.Empty);

				// Every column except the last gets a trailing comma, matching the single "(" and
				// ")" lines written by GetTableDDL.
				sb.AppendLine(i < columns.Count - 1 ? "," : string.Empty);
			}
		}

		/// <summary>
		/// Writes up to two statements: a rename when the names differ, then an owner change when
		/// the owners differ. Both use oldSchema as the qualifier, and only when scriptOwner is
		/// set. arguments is appended directly after the name, and newOwner is inserted as given
		/// without identifier quoting.
		/// </summary>
		protected override string GetRenameEntityDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, string arguments, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem, string objectType)
		{
			if (this.IsPostgreSQL) {
				return base.GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, objectType);
			}

			StringBuilder sb = new StringBuilder();

			// Names are compared ignoring case unless the system is case-sensitive. For example,
			// "Sales" to "sales" on a case-insensitive system emits no rename.
			if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0) {
				sb.AppendFormat("ALTER {0} {1}{3} RENAME TO {2};",
					objectType,
					SqlUtils.GetQualifiedName(scriptOwner ? oldSchema : string.Empty, oldName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					SqlUtils.GetQuotedIdentifier(newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					arguments).AppendLine().AppendLine();
			}

			// The owner statement addresses the object by newName because it runs after any rename
			// above. When the names were equal, newName still matches the existing object.
			if (string.Compare(oldOwner, newOwner, !isCaseSensitiveSystem) != 0) {
				sb.AppendFormat("ALTER {0} {1}{3} OWNER TO {2};",
					objectType,
					SqlUtils.GetQualifiedName(scriptOwner ? oldSchema : string.Empty, newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					newOwner,
					arguments).AppendLine().AppendLine();
			}

			// Returns an empty string when neither the name nor the owner changed.
			return sb.ToString();
		}

		#region UDFs & UDAs
		/// <summary>
		/// Builds a single CREATE OR REPLACE FUNCTION statement and, if requested, a COMMENT ON
		/// FUNCTION statement. Both use udf.Arguments as the signature text after the name.
		/// </summary>
		public override string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetUDFDDL(udf, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			StringBuilder sb = new StringBuilder();

			OnScriptCreated(NodeKind.UDF, udf.ID, ScriptGenerationStage.Begin, sb);

			string body = udf.Body;
			// Removes at most one leading and one trailing "\n" so the body does not add blank
			// lines inside the wrapping below.
			if (body.StartsWith("\n")) body = body.Substring(1, body.Length - 1);
			if (body.EndsWith("\n")) body = body.Substring(0, body.Length - 1);

			// The language decides how the body is quoted. sql and plpgsql bodies go between
			// $BODY$ markers unchanged. c produces 'ExternalName', 'body' with the external name
			// first. Any other language becomes one single-quoted literal. Inside quotes, embedded
			// quotes are doubled.
			switch (udf.Language.ToLower()) {
				case "sql":
				case "plpgsql":
					body = string.Format("$BODY$\r\n{0}\r\n$BODY$", body);
					break;
				case "c":
					body = string.Format("'{1}', '{0}'", SqlUtils.DoubleStringQuotes(body), SqlUtils.DoubleStringQuotes(udf.ExternalName));
					break;
				default:
					body = string.Format("'{0}'", SqlUtils.DoubleStringQuotes(body));
					break;
			}

			string result = udf.Result;
			// Example: name f, Arguments "(int)", Result "int", language sql, Volatile "IMMUTABLE"
			// and strict produce "CREATE OR REPLACE FUNCTION f(int)", then "RETURNS int AS", the
			// $BODY$ block, and "LANGUAGE sql IMMUTABLE STRICT;". ReturnsSet puts "TABLE " before
			// the result.
			sb.AppendFormat("CREATE OR REPLACE FUNCTION {0}{1}\r\nRETURNS {2}{3} AS\r\n{4}\r\nLANGUAGE {5}{6}{7};",
				((OwnedNamedObject)udf).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
				udf.Arguments,
				udf.ReturnsSet ? "TABLE " : string.Empty,
				result,
				body,
				udf.Language,
				string.IsNullOrEmpty(udf.Volatile) ? string.Empty : " " + udf.Volatile,
				udf.ReturnsNullOnNullInput ? " STRICT" : string.Empty).AppendLine();

			// Comments on function
			if (scriptComments && !string.IsNullOrEmpty(udf.Description)) {
				// The comment statement names the function with GetName instead of FormatName, so
				// scriptOwner is not passed here. The description has its quotes doubled before it
				// is placed inside '...'.
				sb.AppendLine().AppendFormat("COMMENT ON FUNCTION {0}{2} IS '{1}';",
					((OwnedNamedObject)udf).GetName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					SqlUtils.DoubleStringQuotes(udf.Description),
					udf.Arguments).AppendLine();
			}

			OnScriptCreated(NodeKind.UDF, udf.ID, ScriptGenerationStage.End, sb);
			return sb.AppendLine().ToString();
		}

		/// <summary>
		/// The drop statement appends the argument list to the name, so it addresses one specific
		/// signature.
		/// </summary>
		public override string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetDropUDFDDL(udf, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Format("DROP FUNCTION {0}{1};",
								 ((OwnedNamedObject)udf).GetName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
								 udf.Arguments);
		}

		/// <summary>
		/// Aggregate create, rename and drop all throw ApplicationException off PostgreSQL, so
		/// callers on this target must catch it or avoid these calls.
		/// </summary>
		public override string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetUDADDL(uda, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			else {
				throw new ApplicationException("This feature is not supported by the target database system.");
			}
		}

		public override string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetRenameUDADDL(oldOwner, oldSchema, oldName, arguments, newOwner, newSchema, newName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			else {
				throw new ApplicationException("This feature is not supported by the target database system.");
			}
		}

		public override string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetDropUDADDL(uda, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			else {
				throw new ApplicationException("This feature is not supported by the target database system.");
			}
		}

		#endregion

		#region Window functions

		/// <summary>
		/// Off PostgreSQL this returns an empty string, so no window function script is produced.
		/// </summary>
		public override string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetWindowFunctionDDL(windowFunction, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Empty;
		}
		
		/// <summary>
		/// Returns an empty string on both paths; it never delegates to the base class.
		/// </summary>
		public override string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}
		
		public override string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetDropWindowFunctionDDL(windowFunction, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Empty;
		}

		#endregion

		#region External tables

		/// <summary>
		/// External table creation and renaming yield an empty script off PostgreSQL.
		/// </summary>
		public override string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetExtTableDDL(table, options, columns, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Empty;
		}

		public override string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetRenameExtTableDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Sequence creation and renaming likewise yield an empty script off PostgreSQL.
		/// </summary>
		public override string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetSequenceDDL(sequence, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			return string.Empty;
		}

		public override string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetRenameSequenceDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			return string.Empty;
		}

		/// <summary>
		/// The database name is formatted with scriptOwner false, so it is never schema-qualified.
		/// A WITH OWNER clause is added only when scriptOwner is set and Owner is non-empty.
		/// </summary>
		public override string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (IsPostgreSQL) {
				return base.GetDBDDL(db, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			StringBuilder sb = new StringBuilder();

			OnScriptCreated(NodeKind.DB, db.ID, ScriptGenerationStage.Begin, sb);

			sb.AppendFormat("CREATE DATABASE {0}", ((OwnedNamedObject)db).FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
			if (scriptOwner && !string.IsNullOrEmpty(((OwnedNamedObject)db).Owner)) {
				sb.Append(" WITH").AppendLine();
				if (scriptOwner && !string.IsNullOrEmpty(((OwnedNamedObject)db).Owner)) {
					sb.AppendFormat("\tOWNER = {0}", SqlUtils.GetQuotedIdentifier(((OwnedNamedObject)db).Owner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				}
			}
			// The builder passes through StringUtils.TrimEnd before the semicolon is appended,
			// both with and without the OWNER line.
			StringUtils.TrimEnd(sb).AppendLine(";");

			// The comment uses the same unqualified name as the CREATE statement, with quotes in
			// the description doubled.
			if (scriptComments && !string.IsNullOrEmpty(db.Description)) {
				sb.AppendLine().AppendFormat("COMMENT ON DATABASE {0} IS '{1}';",
					((OwnedNamedObject)db).FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					SqlUtils.DoubleStringQuotes(db.Description)).AppendLine();
			}

			OnScriptCreated(NodeKind.DB, db.ID, ScriptGenerationStage.End, sb);
			return sb.AppendLine().ToString();
		}
		#endregion

		/// <summary>
		/// Returns the distinct slice numbers below 1000 found in stv_blocklist, in ascending
		/// order. Each value is read with DatabaseUtils.GetInt and a default of 0.
		/// </summary>
		public List<int> GetDataSlices()
		{
			List<int> list = new List<int>();

			string sql = @"select distinct slice from pg_catalog.stv_blocklist where slice < 1000 order by slice";
			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text)) {
				while (reader.Read()) {
					list.Add(DatabaseUtils.GetInt(reader, 0, 0));
				}
			}

			return list;
		}

		/// <summary>
		/// Returns every node number from stv_ip, in ascending order, read the same way as the
		/// slices.
		/// </summary>
		public List<int> GetNodes()
		{
			List<int> list = new List<int>();

			string sql = @"select node from pg_catalog.stv_ip order by node";
			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text)) {
				while (reader.Read()) {
					list.Add(DatabaseUtils.GetInt(reader, 0, 0));
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the rows counts per data slice of the specified table.
		/// The slices must be contiguous beginning from zero.
		/// </summary>
		/// <param name="tableID">The ID of the table.</param>
		/// <param name="tableName">The table name.</param>
		/// <param name="commandTimeout">The command timeout in seconds.</param>
		/// <param name="version">The version.</param>
		public override Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
		{
			if (IsPostgreSQL) {
				return base.GetTableDistribution(tableID, tableName, commandTimeout, version, out supportsDeletedCount);
			}

			// Only one row count per slice is available here, so deleted counts are reported as
			// unsupported.
			supportsDeletedCount = false;

			Dictionary<long, DataSliceCountEntity> dict = new Dictionary<long, DataSliceCountEntity>();
			// For each slice that holds blocks of the table, takes the minimum rows value from the
			// joined stv_tbl_perm and stv_blocklist rows. tableID is a long, so only a number is
			// formatted into the text.
			string sql = string.Format(@"SELECT a.slice, min(rows)
  FROM pg_catalog.stv_tbl_perm a
  JOIN pg_catalog.stv_blocklist b on a.id = b.tbl AND a.slice = b.slice
 WHERE a.id = {0}
 GROUP BY a.id, a.slice
 ORDER BY a.slice", tableID);

			string maxSliceSql = @"select max(slice) from pg_catalog.stv_blocklist";
			// Pre-fills every slice from 0 to the maximum slice in stv_blocklist with zero counts,
			// so slices without rows for this table still appear. For example, with maxSlice 3 and
			// rows only on slices 0 and 2, the result holds keys 0 to 3, with 1 and 3 at zero.
			long maxSlice = Convert.ToInt64(DataProvider.ExecuteScalar(maxSliceSql, CommandType.Text));
			for (long i = 0; i <= maxSlice; i++) {
				dict[i] = new DataSliceCountEntity(0, 0);
			}

			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null)) {
				while (reader.Read()) {
					long slice = DatabaseUtils.GetInt(reader, 0, 0);
					long rows = DatabaseUtils.GetLong(reader, 1, 0);
					// Overwrites the pre-filled zero entry, passing the same row count as both
					// constructor arguments.
					dict[slice] = new DataSliceCountEntity(rows, rows);
				}
			}

			return dict;
		}

		#region Redistribute

		/// <summary>
		/// Returns the script that redistributes the table.
		/// </summary>
		/// <returns>Redistribute table script</returns>
		public override string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers,
			List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
		{
			// Off PostgreSQL, redistribution is scripted by GetRepopulateTableScript with the same
			// arguments, including the orderBy columns.
			if (IsPostgreSQL) {
				return base.GetRedistributeTableScript(tableInfo, columns, pk, fk, uk, indexes, checks, triggers, orderBy, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
			}
			else {
				return GetRepopulateTableScript(tableInfo, columns, pk, fk, uk, indexes, checks, triggers, orderBy, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
			}	
		}
		#endregion
	}
}
