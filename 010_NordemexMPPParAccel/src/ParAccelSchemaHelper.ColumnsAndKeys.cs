/*
 * Reads column, key and foreign-key metadata from the pg_catalog system tables for ParAccel and
 * Redshift connections and groups the results in dictionaries keyed by table object id. Each
 * override first checks IsPostgreSQL and, if it is set, hands the call to the
 * PostgreSQLSchemaHelper base; otherwise it runs its own SQL. GetKeyColumns and DoGetForeignKeys
 * first call GetConstraintColumns to map each table's column positions to names. They then look up
 * each constraint's conkey and confkey position arrays in that map. Those arrays come back typed
 * on Redshift and as brace-delimited text elsewhere, which ShortArrayFromString parses. Indexes,
 * triggers, check constraints and sequences give empty results outside PostgreSQL.
 */
namespace Nordemex.MPP.ParAccel
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Linq;
	using Nordemex.MPP.Common;
	using static Nordemex.MPP.Common.SchemaEntities;
	using static Nordemex.MPP.Common.Utilities;
	using Nordemex.MPP.PostgreSQL;

	public partial class ParAccelSchemaHelper : PostgreSQLSchemaHelper
	{
		/// <summary>
		/// Runs one query over pg_attribute and groups a ColumnInfo per row by attrelid, in the
		/// order rows arrive. A negative objectID loads the columns of every table. When no rows
		/// match, the result is an empty dictionary.
		/// </summary>
		public override Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
		{
			if (IsPostgreSQL)
				return base.GetColumns(objectID, version);

			Dictionary<long, List<ColumnInfo>> dicReturn = null;
			
			StringBuilder sb = new StringBuilder();
			// data_type is computed much like information_schema.columns: a domain reports its
			// base type, array types report 'ARRAY' and types outside pg_catalog report
			// 'USER-DEFINED'. The reader below reads by the ordinal shown in each trailing
			// comment, so inserting or reordering select items shifts every later index. attnum >
			// 0 skips system columns.
			sb.Append(@"
select a.attrelid::bigint, -- 0
       a.attname,  -- 1
       (CASE 
          WHEN (t.typtype = 'd') THEN 
            CASE 
		          WHEN ((bt.typelem <> (0)::oid) AND (bt.typlen = (-1))) THEN 'ARRAY'::text 
              WHEN (nbt.nspname = 'pg_catalog'::name) THEN format_type(t.typbasetype, NULL::integer) 
              ELSE 'USER-DEFINED'::text 
            END 
          ELSE 
            CASE 
              WHEN ((t.typelem <> (0)::oid) AND (t.typlen = (-1))) THEN 'ARRAY'::text 
              WHEN (nt.nspname = 'pg_catalog'::name) THEN format_type(a.atttypid, NULL::integer) 
              ELSE 'USER-DEFINED'::text 
            END 
          END
       ) AS data_type, -- 2
       (information_schema._pg_char_max_length(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*))) 
            AS character_maximum_length, -- 3
       (information_schema._pg_numeric_precision(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*))) 
            AS numeric_precision,        -- 4
       (information_schema._pg_numeric_scale(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*)))
            AS numeric_scale,            -- 5
       (information_schema._pg_datetime_precision(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*)))
            AS datetime_precision,       -- 6
	   a.attnotnull,                       -- 7
	   (pg_get_expr(ad.adbin, ad.adrelid)) 
            AS column_default,           -- 8
       dsc.description,                  -- 9
       a.attnum,                         -- 10
       format_type(t.typelem, NULL::integer) as ArrayElemType, -- 11
       a.attencrypttype,								 -- 12
       a.attencodingtype,								 -- 13
       a.attisdistkey,									 -- 14
       a.attsortkeyord,									 -- 15
       format_encoding(a.attencodingtype::integer) -- 16
  from pg_catalog.pg_attribute a
  LEFT JOIN pg_catalog.pg_attrdef ad ON a.attrelid = ad.adrelid AND a.attnum = ad.adnum
  join pg_catalog.pg_class c on c.oid = a.attrelid
  left join pg_catalog.pg_namespace nc ON nc.oid = c.relnamespace
  join (
              pg_catalog.pg_type t 
		 JOIN pg_catalog.pg_namespace nt ON t.typnamespace = nt.oid
    LEFT JOIN (pg_type bt JOIN pg_catalog.pg_namespace nbt ON bt.typnamespace = nbt.oid) ON t.typtype = 'd' AND t.typbasetype = bt.oid) 
	ON a.atttypid = t.oid
   left join pg_catalog.pg_description dsc on dsc.objoid = a.attrelid and dsc.objsubid = a.attnum
  where a.attnum > 0
    and not a.attisdropped
");
			if (objectID > -1)
			{
				// objectID is a long, so formatting it into the SQL text yields a plain number.
				sb.AppendFormat(" and a.attrelid = {0}", objectID).AppendLine();
			}
			// Ordering by table and then attnum keeps each table's list in column definition
			// order.
			sb.Append(" order by a.tableoid, a.attnum");

			using (IDataReader r = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text))
			{
				dicReturn = new Dictionary<long, List<ColumnInfo>>();
				while (r.Read())
				{
					long lTableID = DatabaseUtils.GetLong(r, 0, -1);
					string colName = DatabaseUtils.GetString(r, 1, string.Empty);
					string dataType = DatabaseUtils.GetString(r, 2, string.Empty);
					// format_type is called with a NULL typmod, so names carry no size here; these
					// rewrites shorten them, e.g. "character varying" becomes "varchar" and
					// "timestamp without time zone" becomes "timestamp".
					dataType = Regex.Replace(dataType, @"character varying", @"varchar", RegexOptions.IgnoreCase);
					dataType = Regex.Replace(dataType, @" without time zone", string.Empty, RegexOptions.IgnoreCase);
					int length = DatabaseUtils.GetInt(r, 3, -1);
					int numericPrecision = DatabaseUtils.GetInt(r, 4, -1);
					int scale = DatabaseUtils.GetInt(r, 5, -1);
					int precision = DatabaseUtils.GetInt(r, 6, -1);
					
					string typName;
					
					// process types
					if (!string.IsNullOrEmpty(dataType))
					{
// check for arrays
						if (dataType == @"ARRAY")
						{
							// Ordinal 11 holds the element type name; when it is longer than one
							// character it is unquoted and suffixed, e.g. "integer" gives
							// "integer[]". Otherwise dataType stays "ARRAY".
							typName = DatabaseUtils.GetString(r, 11, string.Empty);
							if (typName.Length > 1)
							{
								typName = SqlUtils.UnQuoteIdentifier(typName);
								dataType = typName + @"[]";
							}
						}

						DataTypesHelper.DataTypeInfo dtInfo = DataTypesHelper.GetDataType(dataType,DatabaseUtils.DataProviderType.ParAccelNative);
						// A failed lookup is retried with the unquoted name, but only when
						// unquoting actually changes the string.
						if (dtInfo == null && SqlUtils.UnQuoteIdentifier(dataType) != dataType)
						{
							dtInfo = DataTypesHelper.GetDataType(SqlUtils.UnQuoteIdentifier(dataType), DatabaseUtils.DataProviderType.ParAccelNative);
						}
						if (dtInfo != null)
						{
							// The size argument is the first positive value of character length,
							// datetime precision and numeric precision. Scale is passed only when
							// neither length nor datetime precision is positive. For example,
							// varchar(30) gives (30, -1), numeric(10,2) gives (10, 2) and
							// timestamp(6) gives (6, -1).
							dataType = DataTypesHelper.FormatDataType(dtInfo.Index, length > 0 ? length : precision > 0 ? precision : numericPrecision,
								(length > 0 || precision > 0) ? -1 : scale, false, DatabaseUtils.DataProviderType.ParAccelNative);
						}
						else
						{
							// An unknown type keeps its catalog text unchanged and only produces a
							// warning.
							Log.warn("Unrecognized data type `{0}`", dataType);
						}
					}

					// A NULL in attnotnull reads as false.
					bool isNullable = !r.IsDBNull(7) && r.GetBoolean(7);
					string colDefault = r.IsDBNull(8) ? string.Empty : r.GetString(8);

					string description = r.IsDBNull(9) ? string.Empty : r.GetString(9);
					short position = DatabaseUtils.GetShort(r, 10, (short)-1);
					// sortPosition is 1 when attisdistkey is true and -1 otherwise. An
					// attsortkeyord of 0 is mapped to -1, so both fields use -1 for "not set".
					int sortPosition = DatabaseUtils.GetBool(r,14, false) ? 1 : -1;
					int sortOrdinal = DatabaseUtils.GetInt(r, 15, -1);
					if (sortOrdinal == 0) sortOrdinal = -1;
// identity col
// identity(454772656, 0, '0,1'::text)
					bool isIdentity = colDefault.StartsWith(string.Format(@"""identity""({0}", lTableID), StringComparison.InvariantCultureIgnoreCase);
					long lSeed = -1;
					long lIncs = -1;

					if (isIdentity)
					{
						isIdentity = ParseIdentity(colDefault, out lSeed, out lIncs);
						if (isIdentity)
						{
							colDefault = string.Empty;
						}
					}
// options
// attencodingtype, attencrypttype
					int encodingId = DatabaseUtils.GetInt(r, 13, 0);
					// The encoding name (ordinal 16) is used only when attencodingtype is
					// positive; likewise the encryption name is looked up only for a positive
					// attencrypttype.
					string encoding = (encodingId > 0) ? DatabaseUtils.GetString(r, 16, string.Empty) : string.Empty;

					int cryptoId = DatabaseUtils.GetInt(r, 12, 0);
					string crypto = (cryptoId > 0) ? GetEncryptionType(cryptoId) : string.Empty;
					
					ColumnInfo colInfo = new ColumnInfo(colName, dataType, isNullable, colDefault, description, sortPosition, position, sortOrdinal, isIdentity, lSeed, lIncs);
					// An identity column whose encoding is named "identity" (case-insensitive)
					// gets no ENCODE option.
					if (isIdentity && !string.IsNullOrEmpty(encoding)) {
						if (string.Compare(encoding, "identity", true) == 0) {
							encoding = string.Empty;
						}
					}
					// Options stays unset when there is neither an encoding nor an encryption to
					// record.
					if (!string.IsNullOrEmpty(encoding) || !string.IsNullOrEmpty(crypto)) {
						colInfo.Options = new Dictionary<string, string>();
						if (!string.IsNullOrEmpty(encoding)) {
							colInfo.Options["ENCODE"] = encoding;
						}
						if (!string.IsNullOrEmpty(crypto)) {
							colInfo.Options["ENCRYPT"] = crypto;
						}
					}
					// The first row seen for a table creates its list; later rows append to it.
					List<ColumnInfo> lstCols = dicReturn.ContainsKey(lTableID) ? dicReturn[lTableID] : null;
					if(lstCols == null)
					{
						lstCols = new List<ColumnInfo>();
						dicReturn[lTableID] = lstCols;
					}
					lstCols.Add(colInfo);
				}
			}

			return dicReturn;
		}

		/// <summary>
		/// Parses array text such as "{1,3}" into [1, 3]. It trims braces and spaces, splits on
		/// commas and skips items that fail short.TryParse, so "{1,x,3}" gives [1, 3]. Null or
		/// empty input returns null. "{}" returns an empty list because its single empty item fails
		/// to parse.
		/// </summary>
		private List<short> ShortArrayFromString(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				s = s.Trim('{', '}', ' ');
				string[] strArray = s.Split(',');
				if (strArray != null && strArray.Length > 0)
				{
					List<short> shortArray = new List<short>();
					foreach (string sItem in strArray)
					{
						short retVal = 0;
						if (short.TryParse(sItem.Trim(), out retVal))	shortArray.Add(retVal);
					}

					return shortArray;
				}
			}
			return null;
		}

		/// <summary>
		/// Same as ShortArrayFromString, but it splits on spaces as well as commas, so "{1 2,3}"
		/// gives [1, 2, 3]. Empty items between adjacent separators fail TryParse and are dropped.
		/// </summary>
		private List<long> LongArrayFromString(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				s = s.Trim('{', '}', ' ');
				string[] strArray = s.Split(',', ' ');
				if (strArray != null && strArray.Length > 0)
				{
					List<long> shortArray = new List<long>();
					foreach (string sItem in strArray)
					{
						long retVal = 0;
						if (long.TryParse(sItem.Trim(), out retVal)) shortArray.Add(retVal);
					}

					return shortArray;
				}
			}
			return null;
		}

		/// <summary>
		/// Items are returned untrimmed and unparsed, so "{a, b}" gives ["a", " b"] and "{}" gives
		/// a list holding one empty string. Null or empty input returns null.
		/// </summary>
		private List<string> StringArrayFromString(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				s = s.Trim('{', '}', ' ');
				string[] strArray = s.Split(',');
				if (strArray != null && strArray.Length > 0)
				{
					List<string> stringArray = new List<string>(strArray);
					return stringArray;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns, for each table that takes part in a constraint of the given type, a map from
		/// attnum to column name. The objectID filter matches either the constrained or the
		/// referenced table, so the parent tables of foreign keys are included. constraintType is
		/// compared with lower(contype).
		/// </summary>
		protected override Dictionary<long, Dictionary<short, string>> GetConstraintColumns(long objectID, string constraintType)
		{
			if (IsPostgreSQL)
				return base.GetConstraintColumns(objectID, constraintType);

			// returns table_oid, constraint_columns keyed by column position
			Dictionary<long, Dictionary<short, string>> dicRetVal = new Dictionary<long, Dictionary<short, string>>();
			string objectFilter = string.Empty;
			if (objectID > -1)
			{
				objectFilter = string.Format(@"   and (con.conrelid = {0} or con.confrelid = {0})", objectID);
			}

			StringBuilder sb = new StringBuilder();
			// The join pairs every live attribute of both the constrained and the referenced table
			// with each matching constraint. distinct removes repeats only when the key array is
			// also equal. attnum >= 0 here, unlike the > 0 filter in GetColumns.
			sb.AppendFormat(@"
select distinct
       a.attrelid, -- 0
       a.attname,  -- 1
       a.attnum,   -- 2
       con.conkey as cols -- 3
  from pg_catalog.pg_constraint con
  join pg_catalog.pg_attribute a on a.attrelid = con.conrelid or a.attrelid = con.confrelid
 where lower(contype) = '{0}'
   and a.attnum >= 0
   and not a.attisdropped
   {1}
", constraintType, objectFilter);

			// Ordering by attrelid keeps each table's rows contiguous, which the table-switch test
			// below relies on. A table whose rows were split would have its dictionary replaced
			// when it reappeared.
			sb.Append(" order by attrelid, attnum");
			string sSql = sb.ToString();
			using (IDataReader r = DataProvider.ExecuteReader(sSql, CommandType.Text))
			{
				long tableID = -1;
				Dictionary<short, string> dicCols = null;
				List<short> lstShohIdx = null;

				while (r.Read())
				{
					long lTableID = DatabaseUtils.GetLong(r, 0, -1);
					string colName = r.GetString(1);
					short lPosition = DatabaseUtils.GetShort(r, 2, (short)-1);
					
					// A new table id starts a fresh position map and clears the collected key
					// positions.
					if (tableID != lTableID)
					{
						dicCols = new Dictionary<short, string>();
						dicRetVal[lTableID] = dicCols;
						tableID = lTableID;
						lstShohIdx = null;
					}
					List<short> lIdxs = null;

					if (IsRedshift)
					{
						// Redshift returns conkey as a typed array; other servers return text that
						// ShortArrayFromString parses.
						lIdxs = DatabaseUtils.GetShortArray(r, 3, (List<short>)null);
					}
					else
					{
						string s = DatabaseUtils.GetString(r, 3, string.Empty);
						lIdxs = ShortArrayFromString(s);
					}

					if (lstShohIdx == null)
					{
						lstShohIdx = new List<short>();
					}
					if (lIdxs != null)
					{
						lstShohIdx.AddRange(lIdxs);
					}

					// Foreign keys keep every column of both tables. Other constraint types keep
					// only the positions listed in a constraint's key array. That array is
					// returned on every row and collected before the row's column is tested.
					// When a table has several constraints of this type, the kept positions are
					// the union of all of them.
					if (constraintType == @"f" || lstShohIdx.Contains(lPosition))
					{
						dicCols[lPosition] = colName;
					}
				}
			}

			return dicRetVal;
		}

		/// <summary>
		/// Turns each constraint of the given type into one PKColumnInfo per key column, using
		/// GetConstraintColumns to name conkey positions. Results are grouped by conrelid. The
		/// query joins pg_depend and pg_index, so only constraints with a dependent index row are
		/// returned.
		/// </summary>
		protected override Dictionary<long, List<PKColumnInfo>> GetKeyColumns(long objectID, long databaseID, string constraintType)
		{
			if (IsPostgreSQL)
				return base.GetKeyColumns(objectID, databaseID, constraintType);

			Dictionary<long, List<PKColumnInfo>> dicReturn = null;

			Dictionary<long, Dictionary<short, string>> dicCols = GetConstraintColumns(objectID, constraintType);
			if (dicCols != null)
			{

				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(@"
select con.oid::bigint  as ConstraintID, -- 0
       con.conname as ConstraintName, -- 1
       con.condeferrable,             -- 2
       con.condeferred,               -- 3
       con.conrelid as TableID,       -- 4
       con.conkey as Columns,         -- 5
       u.nspname as ConstraintOwner,  -- 6
       d.description,                 -- 7
       ts.spcname as TableSpace,      -- 8
       ''                   -- 9
  from pg_catalog.pg_constraint con
  join pg_catalog.pg_depend dep on dep.refobjid = con.oid
  left join pg_catalog.pg_namespace u on u.oid = con.connamespace
  left join pg_catalog.pg_description d on d.objoid = con.oid and d.objsubid = 0
  join pg_catalog.pg_index i on i.indrelid = con.conrelid and i.indexrelid = dep.objid -- and i.indisprimary
  join pg_catalog.pg_class c on c.oid = i.indexrelid
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
 where lower(contype) = '{0}'
", constraintType);
				if(objectID > -1)
				{
					sb.AppendFormat(@"   and con.conrelid = {0}", objectID);
				}
				using (IDataReader r = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text))
				{
					dicReturn = new Dictionary<long, List<PKColumnInfo>>();
					while (r.Read())
					{
						long lConstID = DatabaseUtils.GetLong(r, 0, -1);
						string sConstName = DatabaseUtils.GetString(r, 1, string.Empty);
						bool condeferrable = DatabaseUtils.GetBool(r, 2, false);
						bool condeferred = DatabaseUtils.GetBool(r, 3, false);
						long tableID = DatabaseUtils.GetLong(r, 4, -1);
						
						List<short> lCols = null;

						if (IsRedshift)
						{
							lCols = DatabaseUtils.GetShortArray(r, 5, (List<short>)null);
						}
						else
						{
							string s = DatabaseUtils.GetString(r, 5, string.Empty);
							lCols = ShortArrayFromString(s);
						}
						string sDesc = DatabaseUtils.GetString(r, 7, string.Empty);
						string sTableSpace = DatabaseUtils.GetString(r, 8, string.Empty);

						// The indexers here and below throw KeyNotFoundException unless
						// GetConstraintColumns returned this table and every conkey position in
						// it.
						Dictionary<short, string> pkCols = dicCols[tableID];
						
						List<PKColumnInfo> lInfos = dicReturn.ContainsKey(tableID) ? dicReturn[tableID] : null;
						if(lInfos == null)
						{
							lInfos = new List<PKColumnInfo>();
							dicReturn[tableID] = lInfos;
						}
						// Ordinals start at 1 for each constraint and follow conkey order; for
						// example, conkey {3,1} gives column 3 ordinal 1 and column 1 ordinal 2.
						int i = 1;
						foreach (short lIdx in lCols)
						{
							string colName = pkCols[lIdx];
							PKColumnInfo pkColInfo = new PKColumnInfo(tableID, i++, sConstName, colName, GetDeferrable(condeferrable),
								GetDeferred(condeferred), lConstID, false, false);
							pkColInfo.Description = sDesc;
							pkColInfo.TableSpace = sTableSpace;

							lInfos.Add(pkColInfo);
						}
					}
				}


			}
			return dicReturn;
		}

		/// <summary>
		/// Outside PostgreSQL no index metadata is read, and the result is an empty dictionary.
		/// </summary>
		public override Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
		{
			if (IsPostgreSQL)
				return base.GetIndexes(objectID, databaseID, version);

			return new Dictionary<long, List<IndexInfo>>();
		}

		/// <summary>
		/// Builds one FKInfo per foreign key, filtered by child table (objectID) and/or parent
		/// table (parentObjectID) when those are not negative, and groups them by child table id.
		/// Column names come from GetConstraintColumns("f"), which keeps every column of both
		/// tables of each foreign key.
		/// </summary>
		protected override Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID)
		{
			if (IsPostgreSQL)
				return base.DoGetForeignKeys(objectID, parentObjectID);

			Dictionary<long, List<FKInfo>> dicReturn = null;

			Dictionary<long, Dictionary<short, string>> dicCols = GetConstraintColumns(objectID, @"f");

			if (dicCols != null)
			{
				StringBuilder sb = new StringBuilder();

				sb.AppendFormat(@"
select con.oid::bigint as ConstraintID,       -- 0
       con.conname as ConstraintName, -- 1
       con.conkey as ChildColumns,    -- 2
       con.conrelid as ChildTableID,  -- 3
       con.confrelid as ParentTableID,-- 4
       up.nspname as ParentOwner,     -- 5
       cp.relname as ParentTable,     -- 6
       con.confkey as ParentColumns,  -- 7
       con.confupdtype as OnUpdate,   -- 8
       con.confdeltype as OnDelete,   -- 9
       con.confmatchtype as MatchType,-- 10
       u.nspname as ConstraintOwner,  -- 11
       con.condeferrable,             -- 12
       con.condeferred,               -- 13
       d.description,                 -- 14
       uc.nspname as ChildOwner,      -- 15
       cc.relname as ChildTable       -- 16
  from pg_catalog.pg_constraint con
  left join pg_catalog.pg_namespace u on u.oid = con.connamespace
  left join pg_catalog.pg_description d on d.objoid = con.oid and d.objsubid = 0
  join pg_catalog.pg_class cp on cp.oid = con.confrelid
  left join pg_catalog.pg_namespace up on up.oid = cp.relnamespace
  join pg_catalog.pg_class cc on cc.oid = con.conrelid
  left join pg_catalog.pg_namespace uc on uc.oid = cc.relnamespace
 where lower(contype) = '{0}'
", @"f");
				if (objectID > -1)
				{
					sb.AppendFormat(@" and con.conrelid = {0}", objectID);
				}
				if (parentObjectID > -1)
				{
					sb.AppendFormat(@" and con.confrelid = {0}", parentObjectID);
				}
				using (IDataReader r = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text, null))
				{
					dicReturn = new Dictionary<long, List<FKInfo>>();

					// Only a change of constraint id creates an FKInfo, so consecutive rows for
					// the same constraint add nothing.
					long lastConstID = -1;

					while (r.Read())
					{
						long lConstID = DatabaseUtils.GetLong(r, 0, -1);
						string fkName = r.GetString(1);
						List<short> lChildCols = null;

						if (IsRedshift)
						{
							lChildCols = DatabaseUtils.GetShortArray(r, 2, (List<short>)null);
						}
						else
						{
							string s = DatabaseUtils.GetString(r, 2, string.Empty);
							lChildCols = ShortArrayFromString(s);
						}

						long childTableID = DatabaseUtils.GetLong(r, 3, -1);
						long parentTableID = DatabaseUtils.GetLong(r, 4, -1);
						string parentOwner = DatabaseUtils.GetString(r, 5, string.Empty);
						string parentTable = r.GetString(6);
						List<short> lParentCols = null;

						if (IsRedshift)
						{
							lParentCols = DatabaseUtils.GetShortArray(r, 7, (List<short>)null);
						}
						else
						{
							string s = DatabaseUtils.GetString(r, 7, string.Empty);
							lParentCols = ShortArrayFromString(s);
						}
						string fkOnUpdate = GetFKAction(DatabaseUtils.GetString(r, 8, string.Empty));
						string fkOnDelete = GetFKAction(DatabaseUtils.GetString(r, 9, string.Empty));
						string fkMatch = GetMatchType(DatabaseUtils.GetString(r, 10, string.Empty));
						DatabaseUtils.GetString(r, 11, string.Empty);
						bool condeferrable = DatabaseUtils.GetBool(r, 12, false);
						bool condeferred = DatabaseUtils.GetBool(r, 13, false);
						string description = DatabaseUtils.GetString(r, 14, string.Empty);
						string childOwner = DatabaseUtils.GetString(r, 15, string.Empty);
						string childTable = DatabaseUtils.GetString(r, 16, string.Empty);

						string tableSpace = string.Empty;

						if (lastConstID != lConstID)
						{
							lastConstID = lConstID;

							List<string> lstChildCols = new List<string>();
							List<string> lstParentCols = new List<string>();

							// Positions from confkey are looked up in the parent table's map and
							// collected in lstChildCols; conkey positions are looked up in the
							// child table's map and collected in lstParentCols. Each lookup throws
							// KeyNotFoundException if the table or position is absent.
							Dictionary<short, string> dcCols = dicCols[parentTableID];
							foreach (short s in lParentCols)
							{
								lstChildCols.Add(dcCols[s]);
							}
							dcCols = dicCols[childTableID];
							foreach (short s in lChildCols)
							{
								lstParentCols.Add(dcCols[s]);
							}


							FKInfo fkInfo = new FKInfo(fkName, lstParentCols, tableSpace, parentOwner, parentTableID,
								parentTable, lstChildCols, fkOnUpdate, fkOnDelete, fkMatch, GetDeferrable(condeferrable),
								GetDeferred(condeferred), description, string.Empty, childOwner, childTableID, childTable);
							// The first foreign key seen for a child table creates its list.
							List<FKInfo> lstInfos = dicReturn.ContainsKey(childTableID) ? dicReturn[childTableID] : null;
							if (lstInfos == null)
							{
								lstInfos = new List<FKInfo>();
								dicReturn[childTableID] = lstInfos;
							}
							lstInfos.Add(fkInfo);
						}
					}
				}
			}
			return dicReturn;
		}

		/// <summary>
		/// Outside PostgreSQL no trigger metadata is read, and the result is an empty dictionary.
		/// </summary>
		public override Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
		{
			if (IsPostgreSQL)
				return base.GetTriggers(objectID, databaseID, includeBody, version);

			return new Dictionary<long, List<TriggerInfo>>();
		}

		/// <summary>
		/// Outside PostgreSQL no check constraint metadata is read, and the result is an empty
		/// dictionary.
		/// </summary>
		public override Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
		{
			if (IsPostgreSQL)
				return base.GetCheckConstraints(objectID, databaseID, version);

			return new Dictionary<long, List<CheckConstraintInfo>>();
		}

		/// <summary>
		/// Outside PostgreSQL no sequence metadata is read, and the result is an empty list.
		/// </summary>
		public override List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
		{
			if (IsPostgreSQL)
				return base.GetSequences(dbID,version);

			return new List<SequenceInfo>();
		}

		/// <summary>
		/// Outside PostgreSQL the &amp;&amp; short-circuits, so the base method is never called and
		/// the result is false.
		/// </summary>
		public override bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
		{
			return IsPostgreSQL && base.GetSequenceDetails(infos, version);
		}

	}
}
