/*
 * Reads function, aggregate and user/group metadata from a ParAccel-style catalog and writes
 * key-constraint DDL for it. Every override first checks IsPostgreSQL and, if it is set, hands the
 * call to the PostgreSQL base class. Otherwise GetFuncDefinitions queries pg_proc and builds
 * UDFInfo objects keyed by OID. GetUDFsDefinitions and GetAggregatesDefinitions both call it, and
 * the aggregate path joins pg_aggregate rows onto those results by OID. The DDL methods append
 * ALTER TABLE statements, plus optional COMMENT ON CONSTRAINT lines, to a caller-supplied
 * StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Nordemex.MPP.Common;
using Nordemex.MPP.PostgreSQL;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.ParAccel
{
	public partial class ParAccelSchemaHelper: PostgreSQLSchemaHelper
	{
		/// <summary>
		/// Shared by the UDF and aggregate readers. includeFunctions selects non-aggregate rows
		/// when true and aggregate rows when false. Returns a dictionary keyed by function OID, or
		/// null only if the reader cannot be opened.
		/// </summary>
		protected override Dictionary<long, UDFInfo> GetFuncDefinitions(long objectID, bool includeBody, VersionInfo version, bool includeFunctions, bool includeAggregats, bool includeWindow)
		{
			if(IsPostgreSQL)
				return base.GetFuncDefinitions(objectID, includeBody, version, includeFunctions, includeAggregats, includeWindow);

			Dictionary<long, UDFInfo> result = null;

			// This is the map from type OID to type name used to render each argument type in the
			// signature.
			var types = GetDataTypeNames();

			var sb = new StringBuilder();
			// The trailing comments give the reader ordinals used below. Placeholder {0} becomes
			// prosrc when includeBody is set and a typed NULL otherwise, so ordinal 14 always
			// exists.
			sb.AppendFormat(@"
select p.oid::bigint as id,           -- 0
       u.nspname as schema,           -- 1
       p.proname as name,             -- 2
       uo.usename as owner,           -- 3
       l.lanname as language,         -- 4
       p.proisstrict as null_on_null, -- 5
       p.proretset as returns_set,    -- 6
       p.provolatile,                 -- 7
       p.pronargs as arg_count,       -- 8
       p.prorettype,                  -- 9
       format_type(t.oid, NULL::integer), -- 10
       p.proargtypes,              -- 11
       NULL, -- +++ p.proargmodes,                 -- 12
       p.proargnames,                 -- 13
       {0},                      -- 14
       d.description,                 -- 15
       p.proargtypes,                 -- 16
       p.probin                       -- 17
  from pg_catalog.pg_proc p
  join pg_catalog.pg_namespace u on u.oid = p.pronamespace
  join pg_catalog.pg_user uo on uo.usesysid  = p.proowner
  join pg_catalog.pg_language l on l.oid = p.prolang
  join pg_catalog.pg_type t on t.oid = p.prorettype
  left join pg_catalog.pg_description d on d.objoid = p.oid and d.objsubid = 0
where "
				, (includeBody ? "p.prosrc" : "NULL::text")).AppendLine();

			if(includeFunctions)
			{
				sb.Append(@"not p.proisagg");
			}
			else
			{
				sb.Append(@"p.proisagg");
			}

			// An objectID of -1 (or any negative value) means no OID filter, so all matching
			// functions are returned.
			if (objectID > -1)
			{
				sb.AppendFormat(" AND p.oid = {0}", objectID);
			}
			
			// Ordering by name and then OID keeps overloads with the same name together in a
			// stable order.
			sb.Append(@" order by p.proname, p.oid");

			using(IDataReader r = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text, null))
			{
				result = new Dictionary<long, UDFInfo>();

				while(r.Read())
				{
					long id = DatabaseUtils.GetLong(r, 0, -1);
					string schema = DatabaseUtils.GetString(r, 1, string.Empty);
					string name = DatabaseUtils.GetString(r, 2, string.Empty);
					string owner = DatabaseUtils.GetString(r, 3, string.Empty);
					string language = DatabaseUtils.GetString(r, 4, string.Empty);
					bool nullOnNull = DatabaseUtils.GetBool(r, 5, true);
					bool returnsSet = DatabaseUtils.GetBool(r, 6, false);
					string volatility = DatabaseUtils.GetString(r, 7, string.Empty);
					int argCount = DatabaseUtils.GetInt(r, 8, 0);
					string formatted_type = DatabaseUtils.GetString(r, 10, string.Empty);
					string argTypes = DatabaseUtils.GetString(r, 11, string.Empty);
					List<long> argTypesList = LongArrayFromString(argTypes);
					List<string> argModesList = null;
					// In the IsRedshift branch the columns are read as native arrays; in the other
					// branch they arrive as text and are split. In both branches argModesList ends
					// up holding the ordinal 13 values (proargnames), which are used below as
					// argument names.
					if(IsRedshift)
					{
						DatabaseUtils.GetStringArray(r, 12, null);
						argModesList = DatabaseUtils.GetStringArray(r, 13, null);
					}
					else
					{
						argModesList = StringArrayFromString(DatabaseUtils.GetString(r, 12, string.Empty));
						argModesList = StringArrayFromString(DatabaseUtils.GetString(r, 13, string.Empty));
					}
					// When includeBody is false the body is an empty string rather than null.
					string body = includeBody ? DatabaseUtils.GetString(r, 14, null): string.Empty;
					string description = DatabaseUtils.GetString(r, 15, string.Empty);
					string argTypesByType = DatabaseUtils.GetString(r, 16, string.Empty);

					string externalName = string.Empty;
					// Only functions in language "c", compared case-insensitively, carry a library
					// path in probin. The bytes are decoded as UTF-8 into externalName. A read or
					// cast failure is logged and leaves externalName empty, so the row is still
					// returned.
					if(language.ToLower() == "c")
					{
						if(!(r.IsDBNull(17)))
						{
							try
							{
								byte[] data = (byte[])r.GetValue(17);
								if(data != null && data.Length > 0)
									externalName = System.Text.Encoding.UTF8.GetString(data);
							}
							catch(Exception e)
							{
								Log.error(e);
							}
						}
					}

					// If the ordinal 11 text could not be parsed into a list, the same array is
					// re-read from ordinal 16 and split on spaces. A single non-numeric token
					// abandons the list (null), so arguments then have no known types.
					if(argTypesList == null && !string.IsNullOrEmpty(argTypesByType))
					{
						string[] typesList = argTypesByType.Split(' ');
						argTypesList = new List<long>();
						foreach(string atypeStr in typesList)
						{
							long atype = 0;
							if(long.TryParse(atypeStr, out atype))
								argTypesList.Add(atype);
							else
							{
								argTypesList = null;
								break;
							}
						}
					}

					// The query text is no longer needed once the reader is open, so the builder
					// is cleared and reused to build the argument list for this row.
					sb.Remove(0, sb.Length);
					sb.Append('(');

					// The type list wins if it is longer than pronargs. For example, pronargs 1
					// with types "23 25" produces two arguments.
					if(argTypesList != null && argTypesList.Count > argCount)
						argCount = argTypesList.Count;

					for(int i = 0; i < argCount; i++)
					{
						if(i > 0)
							sb.Append(", ");

						string argMode = string.Empty;
						// Each argument renders as an optional name plus a space, followed by the
						// type name. With names ["a"] and two types, the result is "(a <type1>,
						// <type2>)", because the second argument has no name. "<unknown type>"
						// remains only when no type OID exists at that position.
						string argName = argModesList == null || argModesList.Count <= i ? string.Empty : argModesList[i];
						string argType = "<unknown type>";
						if(argTypesList != null && argTypesList.Count > i)
							types.TryGetValue(argTypesList[i], out argType);

						sb.AppendFormat("{0}{1}{2}", argMode + (argMode.Length > 0 ? " " : string.Empty), argName + (argName.Length > 0 ? " " : string.Empty), argType);
					}
					sb.Append(')');

					string arguments = sb.ToString();
					// The signature is the function name, qualified with an empty schema and cased
					// per the server's settings, with the parenthesised argument list appended.
					string signature = SqlUtils.GetQualifiedName(String.Empty, name, false,
					                                             IsLowerCaseServer(),
																 IsCaseSensitiveServer()) + arguments;
					var info = new UDFInfo(id, owner, schema, name, description,
					                       formatted_type, argCount, arguments, signature, nullOnNull, false, false, externalName, string.Empty)
					           	{
					           		Language = language,
					           		ReturnsSet = returnsSet,
					           		Volatile = DecodeVolatile(volatility),
					           		IsSystem = IsSystemSchema(schema) || language == "internal" || String.Compare(formatted_type, "\"trigger\"", true) == 0
					           	};

					info.Body = body;

					// Indexer assignment means a repeated OID replaces the earlier entry instead
					// of throwing.
					result[id] = info;
				}
			}

			return result;
		}

		public override Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
		{
			if(IsPostgreSQL)
				return base.GetUDFsDefinitions(objectID, includeBody, version);

			// Passing includeFunctions true restricts the result to non-aggregate functions from
			// pg_proc.
			return GetFuncDefinitions(objectID, includeBody, version, true, false, true);
		}

		public override Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
		{
			if(IsPostgreSQL)
				return base.GetAggregatesDefinitions(objectID, includeBody, version);

			var result = new Dictionary<long, AggregateInfo>();

			// This fetches only aggregate rows (proisagg). Their UDFInfo data supplies the name,
			// owner, signature and so on, while pg_aggregate supplies the state details.
			Dictionary<long, UDFInfo> udfs = GetFuncDefinitions(objectID, includeBody, version, false, true, false);

			if(udfs != null && udfs.Count > 0)
			{
				// The pre-function and sort-operator columns are selected as NULL, so PreFunc and
				// SortOp come back empty. The OID filter applies only when objectID is above zero;
				// otherwise every aggregate row is read and then matched against udfs.
				string query = string.Format(@"
select p.oid::bigint,
       a.aggtransfn as sfunc,
       format_type(t.oid, NULL::integer) as stype,
       null, -- a.aggprelimfn as prefunc,
       a.aggfinalfn as finalfunc,
       a.agginitval as initcond,
       null -- o.oprname as sortop
  from pg_catalog.pg_aggregate a
  join pg_catalog.pg_proc p on p.oid = a.aggfnoid
--  left join pg_catalog.pg_operator o on o.oid = a.aggsortop
  left join pg_catalog.pg_type t on t.oid = a.aggtranstype
 {0}
 order by p.proname, p.oid"
					, (objectID > 0 ? string.Format("where p.oid = {0}", objectID) : string.Empty));

				using(IDataReader r = DataProvider.ExecuteReader(query, CommandType.Text))
				{
					while(r.Read())
					{
						long id = DatabaseUtils.GetLong(r, 0, -1);
						UDFInfo udf = null;
						// pg_aggregate rows with no matching entry in udfs are skipped, so the
						// result never contains an aggregate that the first query did not return.
						if(udfs.TryGetValue(id, out udf))
						{
							string sFunc = DatabaseUtils.GetString(r, 1, string.Empty);
							string sType = DatabaseUtils.GetString(r, 2, string.Empty);
							string preFunc = DatabaseUtils.GetString(r, 3, string.Empty);
							string finalFunc = DatabaseUtils.GetString(r, 4, string.Empty);
							// initCond is kept as null for a NULL column, unlike the other
							// strings, which distinguishes a missing initial value from an empty
							// one.
							string initCond = r.IsDBNull(5) ? null :DatabaseUtils.GetString(r, 5, string.Empty);
							string sortOp = DatabaseUtils.GetString(r, 6, string.Empty);

							// A zero regproc is printed by PostgreSQL as "-", meaning no function;
							// it is normalised to an empty string.
							if(preFunc.Length == 1 && preFunc[0] == '-') preFunc = string.Empty;
							if(finalFunc.Length == 1 && finalFunc[0] == '-') finalFunc = string.Empty;

							var agg = new AggregateInfo(udf.ID, udf.Owner, udf.Schema, udf.Name, udf.Description, udf.Result,
							                            udf.Arguments, udf.Signature, udf.VarArgs, udf.ExternalName,
							                            sType, sType, sType, sType, sType, sType, udf.Dependencies)
							              	{
							              		SFunc = sFunc, SType = sType, PreFunc = preFunc, FinalFunc = finalFunc, InitCond = initCond, SortOp = sortOp, IsSystem = udf.IsSystem
							              	};

							result[id] = agg;
						}
					}
				}
			}

			return result;
		}

		public override Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
		{
			if(IsPostgreSQL)
				return base.GetWindowFunctionsDefinitions(objectID, includeBody, version);

			// Outside PostgreSQL mode no window functions are read, and an empty dictionary is
			// returned rather than null.
			return new Dictionary<long, UDFInfo>();
		}

		/// <summary>
		/// Returns one UserGroupInfo per pg_group row with its member users. A trailing entry built
		/// with a null group holds every user who belongs to no group. allUsers receives every user
		/// from pg_user.
		/// </summary>
		public override List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
		{
			if(IsPostgreSQL)
				return base.GetUsersAndGroups(out allUsers);

			var result = new List<UserGroupInfo>();

			const string queryUsers =
@"
SELECT usename,
       usesysid,
       usecreatedb,
       usesuper,
       usecatupd,
       valuntil
  FROM pg_catalog.pg_user
 ORDER BY usename";
			
			allUsers = new List<UserInfo>();
			using(IDataReader reader = DataProvider.ExecuteReader(queryUsers, CommandType.Text))
			{
				while(reader.Read())
				{
					long userId = DatabaseUtils.GetLong(reader, 1, 0);
					string user = DatabaseUtils.GetString(reader, 0, string.Empty);
					bool create = DatabaseUtils.GetBool(reader, 2, false);
					bool super = DatabaseUtils.GetBool(reader, 3, false);
					bool catUpdate = DatabaseUtils.GetBool(reader, 4, false);
					DateTime validUntil = DatabaseUtils.GetDateTime(reader, 5, DateTime.MinValue);

					// usecatupd is surfaced as CanCreateUsers. The other unused constructor fields
					// are filled with empty, -1, false or MinValue defaults.
					var userInfo = new UserInfo(userId, string.Empty, string.Empty, user, DateTime.MinValue, validUntil, -1, -1, -1, string.Empty, string.Empty, string.Empty, false, false, super, false, false, create, false, -1, false, string.Empty) {CanCreateUsers = catUpdate};
					allUsers.Add(userInfo);
				}
			}

			// With no users, the group query is skipped and the returned list is empty.
			if(allUsers.Count > 0)
			{
				const string queryGroups =
@"
SELECT groname,
       grosysid,
       grolist
  FROM pg_catalog.pg_group
 ORDER BY groname";

				List<long> usersInGroups = new List<long>();
				using(IDataReader reader = DataProvider.ExecuteReader(queryGroups, CommandType.Text))
				{
					while(reader.Read())
					{
						long groupId  = DatabaseUtils.GetLong(reader, 1, 0);
						string group = DatabaseUtils.GetString(reader, 0, string.Empty);
						string userList = DatabaseUtils.GetString(reader, 2, string.Empty);

						// grolist is parsed as a list of user sysids. A null parse leaves the
						// group in the result with no users.
						List<long> members = LongArrayFromString(userList);

						var groupInfo = new GroupInfo(groupId, string.Empty, string.Empty, group, DateTime.MinValue, -1, -1, -1, string.Empty, string.Empty, -1, false, false, false, false, false, -1, false, string.Empty);
						var data = new UserGroupInfo(groupInfo);
						result.Add(data);

						if(members != null)
						{
							// A user listed in several groups is added to each of them, and its ID
							// is recorded more than once in usersInGroups.
							IEnumerable<UserInfo> users = allUsers.Where(user => members.Contains(user.ID));
							if(users != null && users.Count() > 0)
							{
								data.Users.AddRange(users);
								usersInGroups.AddRange(users.Select(i => i.ID));
							}
						}
					}
				}

				// Users never matched to any group are collected here. The extra entry is added
				// only when at least one such user exists.
				var missedUsers = allUsers.Where(user => !usersInGroups.Contains(user.ID));
				if(missedUsers != null && missedUsers.Count() > 0)
				{
					UserGroupInfo missed = new UserGroupInfo(null);
					result.Add(missed);
					missed.Users.AddRange(missedUsers);
				}
			}

			return result;
		}

		public override void GetPrimaryKeyDDL(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> pKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if(IsPostgreSQL)
			{
				base.GetPrimaryKeyDDL(sb, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				return;
			}

			// A null or empty key list writes nothing at all.
			bool pKeysExists = pKeys != null && pKeys.Count > 0;

			if(pKeysExists)
			{
				sb.AppendLine();
				sb.AppendFormat(@"ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				// The constraint name and description come from the first column entry, so all
				// entries are expected to share them. Columns are emitted in list order, for
				// example a and b become PRIMARY KEY (a, b) before any quoting.
				sb.AppendFormat(@"ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				sb.Append(@"PRIMARY KEY (");

				for(int i=0; i< pKeys.Count; i++)
				{
					PKColumnInfo ci = pKeys[i];

					sb.Append(SqlUtils.GetQuotedIdentifier(ci.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
					if(i<pKeys.Count - 1)
						sb.Append(", ");
				}
					
				sb.Append(@")");
				sb.AppendLine(";").AppendLine();

				if(scriptComments && !string.IsNullOrEmpty(pKeys[0].Description))
				{
					// The description passes through DoubleStringQuotes before being placed inside
					// single quotes in the COMMENT statement.
					sb.AppendFormat(@"COMMENT ON CONSTRAINT {0} ON {1} IS '{2}';", SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(pKeys[0].Description)).AppendLine();
				}
			}
		}

		protected override void GetForeignKeyDDL(StringBuilder sb, DBObjectInfo table, FKInfo fk, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if(IsPostgreSQL)
			{
				base.GetForeignKeyDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				return;
			}
			
			string name = table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			// When the table being scripted is the referenced (primary key) side of a foreign key
			// that is not self-referencing, the ALTER TABLE must target the referencing table, so
			// its name is built from fk instead.
			if(table.ID == fk.PkTableID && table.ID != fk.FkTableID)
			{
				name = SqlUtils.GetQualifiedName(scriptOwner ? fk.FkOwner:string.Empty, fk.FkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			sb.AppendFormat(@"ALTER TABLE {0}", name).AppendLine();
			sb.AppendFormat("\tADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

			string reference;
			string list;
			// GetFKColumnListStrings returns the referencing columns in list and the referenced
			// columns in reference, in matching order.
			SqlUtils.GetFKColumnListStrings(fk, out reference, out list, isLowerCaseSystem, isCaseSensitiveSystem);
			sb.AppendFormat(@"		FOREIGN KEY ({0}) REFERENCES {1}({2})", list, SqlUtils.GetQualifiedName(scriptOwner ? fk.PkOwner: string.Empty, fk.PkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), reference);

			sb.AppendLine(";").AppendLine();
			
			if(scriptComments && !string.IsNullOrEmpty(fk.Description))
			{
				// The comment targets the same table name chosen above, so it attaches to the
				// table that actually owns the constraint.
				sb.AppendFormat(@"COMMENT ON CONSTRAINT {0} ON {1} IS '{2}';", SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), name, SqlUtils.DoubleStringQuotes(fk.Description)).AppendLine();
			}
		}

		protected override void GetUniqueKeyDDL(StringBuilder sb, DBObjectInfo table, UKColumnsInfo uKey, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if(IsPostgreSQL)
			{
				base.GetUniqueKeyDDL(sb, table, uKey, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				return;
			}

			sb.AppendFormat(@"ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.AppendFormat(@"ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.Append(@"UNIQUE (");
			// Unlike the primary key path there is no emptiness check here, so a key with no
			// columns produces "UNIQUE ()".
			for(int i=0; i< uKey.Columns.Count; i++)
			{
				PKColumnInfo ci = uKey.Columns[i];

				sb.Append(SqlUtils.GetQuotedIdentifier(ci.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if(i<uKey.Columns.Count - 1)
					sb.Append(", ");
			}

			sb.Append(@")");
			sb.AppendLine(";").AppendLine();

			if(scriptComments && !string.IsNullOrEmpty(uKey.Description))
			{
				sb.AppendFormat(@"COMMENT ON CONSTRAINT {0} ON {1} IS '{2}';", SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(uKey.Description)).AppendLine();
			}
		}
	}
}
