/*
 * Reads the server's roles and nests users under the groups and roles they belong to, and builds a
 * CREATE TABLE script for a table. Role rows are read once into UserInfo objects, then a
 * membership list from GetAuthMembers is joined against them three times: to find users with no
 * membership, to fill each group, and to give every role its direct members. GetTableDDL writes
 * the CREATE TABLE statement first, with inherited columns as comments and only the table's own
 * columns as definitions. It then appends keys, indexes, checks, triggers and comments, each as a
 * separate statement in that order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

#endregion

namespace Nordemex.MPP.PostgreSQL
{
	/// <summary>
	/// Implements ISchemaHelper to provide a set of methods
	/// for working with schema objects.
	/// </summary>
	public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
	{
		/// <summary>
		/// Get a list of users and groups in database
		/// </summary>
		/// <returns>List containing UserGroup objects.
		/// See UserGroup class for more info.</returns>
		public virtual List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
		{
			var result = new List<UserGroupInfo>();
			string sql = UsersAndGroupsSQL;

			allUsers = new List<UserInfo>();
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text, (IDataParameter[])null))
			{
				while (reader.Read())
				{
					// Columns are read by position, so the column order of UsersAndGroupsSQL must
					// match these indexes; NULL values fall back to the given defaults.
					long userID = DatabaseUtils.GetLong(reader, 0, 0);
					string name = DatabaseUtils.GetString(reader, 1, string.Empty);
					bool isSuperUser = DatabaseUtils.GetBool(reader, 2, false);
					bool isCatAlter = DatabaseUtils.GetBool(reader, 3, false);
					bool isCreateDb = DatabaseUtils.GetBool(reader, 4, false);
					bool isCreateRole = DatabaseUtils.GetBool(reader, 5, false);
					bool isInherit = DatabaseUtils.GetBool(reader, 6, false);
					bool noPassword = DatabaseUtils.GetBool(reader, 7, false);
					int connectionLimit = DatabaseUtils.GetInt(reader, 8, 0);
					bool isSysCon = DatabaseUtils.GetBool(reader, 9, false);
					DateTime validUntil = DatabaseUtils.GetDateTime(reader, 10, DateTime.MinValue);
					string ldapHost = DatabaseUtils.GetString(reader, 11, string.Empty);

					// The UserInfo constructor decides IsGroup from the values passed; only rows
					// for which it is true also produce a GroupInfo below.
					var user = new UserInfo(userID, string.Empty, string.Empty, name, DateTime.MinValue, validUntil, -1,
						-1, -1, string.Empty, string.Empty, string.Empty,
						false, !noPassword, isSuperUser, isCatAlter, isCreateDb, isCreateRole, isInherit, connectionLimit,
						isSysCon, ldapHost);

					allUsers.Add(user);
					if (!user.IsGroup)
						continue;
					var group = new GroupInfo(userID, string.Empty, string.Empty, name, DateTime.MinValue, -1,
						-1, -1,
						string.Empty, string.Empty, -1, isSuperUser, isCatAlter, isCreateDb, isCreateRole, isInherit,
						connectionLimit,
						isSysCon, ldapHost);

					result.Add(new UserGroupInfo(group));
				}
			}

			// With no roles read, the result has no entry with a null group and no membership
			// query is run.
			if (allUsers.Count > 0)
			{
				// The entry with a null group collects users that are members of nothing; it is
				// added after every real group.
				var noGroup = new UserGroupInfo(null);
				result.Add(noGroup);
				var memberShip = GetAuthMembers();
				//ok, we need to find the users and their groups
				//[user]--<member of>-- [member of group]
				//users will have their groups, set. We need to update the groups with their users now...

				//assign users to no groups
				var noGroups = from user in allUsers
							   join auth in memberShip on user.ID equals auth.memberID into userGroup
							   from item in userGroup.DefaultIfEmpty()
							   where item == null
							   select user;

				noGroup.Users.AddRange(noGroups);

				foreach (var userGroup in result)
				{
					// The no-group entry has a null Group, so it must be skipped before Group.ID
					// is read.
					if (ReferenceEquals(userGroup, noGroup))
						continue;
					// The join yields one row per matching membership row, so a duplicated row
					// adds the same user to the group twice.
					var users = from user in allUsers
								join auth in memberShip on user.ID equals auth.memberID
								where auth.roleID == userGroup.Group.ID
								select user;
					userGroup.Users.AddRange(users);
				}

				//fill out the parent structure
				foreach (var parentUser in allUsers)
				{
					// Nests each role's direct members under it, for groups and plain users alike;
					// deeper levels come from the members' own Users lists.
					var subusers = from user in allUsers
								   join auth in memberShip on user.ID equals auth.memberID
								   where auth.roleID == parentUser.ID
								   select user;
					// Users is replaced only when members exist; a role with no members keeps
					// whatever Users held after construction.
					if (subusers.Count() > 0)
					{
						parentUser.Users = new List<UserInfo>();
						parentUser.Users.AddRange(subusers);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Get distribution spec
		/// </summary>
		/// <param name="columns">List of table columns.</param>
		/// <param name="useQuotedIdentifiers">Use quoted identifiers.</param>
		/// <returns>Returns DistributeOnRandom if no distribution
		/// spec present in passed columns. Otherwise, returns the BY
		/// clause.</returns>
		protected string GetTableDistributionSpec(List<ColumnInfo> columns, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Keys are distribution positions; a later column with the same position overwrites an
			// earlier one.
			var dic = new Dictionary<long, string>();

			foreach (ColumnInfo column in columns)
				if (column.DistribOnIndex > -1)
					dic[column.DistribOnIndex] = column.Name;

			if (dic.Count == 0)
				return DistributeOnRandom;

			var sb = new StringBuilder();
			sb.Append("BY (");
			// Reads keys 1 to Count, so positions must run from 1 with no gaps, or dic[i] throws
			// KeyNotFoundException. Example: a at position 2, b at -1 and c at 1 give {2:a, 1:c}
			// and "BY (c, a)".
			for (int i = 1; i <= dic.Count; i++)
			{
				sb.Append(SqlUtils.GetQuotedIdentifier(dic[i], useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if (i < dic.Count) sb.Append(", ");
			}

			sb.Append(")");

			return sb.ToString();
		}

		/// <summary>
		/// Gets the data definition language (DDL) for a table.
		/// </summary>
		/// <param name="table">Table info.</param>
		/// <param name="columns">List of columns.</param>
		/// <param name="scriptOwner">Script owner for the table.</param>
		/// <param name="useQuotedIdentifiers">Use quoted identifiers for script DDL.</param>
		/// <param name="scriptComments">Script comments for the table.</param>
		public virtual string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes,
		                                  List<CheckConstraintInfo> checks, List<TriggerInfo> triggers,
		                                  bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments,
		                                  bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			var sb = new StringBuilder();

			// The hook receives the builder both before anything is written and after the last
			// statement.
			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.BeforeScriptGeneration, sb);

			sb.AppendFormat("CREATE TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem,
				isCaseSensitiveSystem)).AppendLine();
			sb.AppendLine("(");
			int prevColumnCount = 0;
			// Inherited columns are expected first in the columns list, grouped in InheritsFrom
			// order. Example: parents with 2 and 3 columns turn columns 0 to 4 into comments and
			// leave prevColumnCount at 5.
			if (table.IsInherited)
			{
				foreach (var inherited in table.InheritsFrom)
				{
					for (int i = prevColumnCount; i < prevColumnCount + inherited.ColumnCount; i++)
					{
						ColumnInfo column = columns[i];
						// The parent name in these comments always includes the owner; the
						// INHERITS clause below uses scriptOwner instead.
						sb.AppendFormat("\t/* {0} inherited from {1}*/",
							SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem,
								isCaseSensitiveSystem), inherited.FormatName(true, useQuotedIdentifiers,
									isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
					}
					prevColumnCount += inherited.ColumnCount;
				}
			}
			// Starts after the inherited columns, so only the table's own columns are defined in
			// the body.
			GetColumnsListDDL(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, sb, prevColumnCount);
			sb.AppendLine(")");
			if (table.IsInherited)
			{
				sb.Append("INHERITS (");
				int i = 0;
				foreach (var inherited in table.InheritsFrom)
				{
					if (i > 0)
					{
						sb.Append(", ");
					}
					i++;
					sb.Append(inherited.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				}
				sb.Append(")").AppendLine();
			}

			GetWithOptionsDDL(sb, table.StorageParams, table.TableSpace, false, isLowerCaseSystem, isCaseSensitiveSystem);

			// The distribution clause is written only when no inherited columns were counted and
			// the server supports explicit distribution. TrimEnd drops trailing whitespace left by
			// the WITH options.
			if (prevColumnCount == 0
				&& Features.Supports(ServerFeatures.ExplicitTableDistribution))
			{
				sb.TrimEnd().AppendLine()
					.AppendFormat("DISTRIBUTED {0}",
								  GetTableDistributionSpec(columns, useQuotedIdentifiers, isLowerCaseSystem,
															isCaseSensitiveSystem))
					.AppendLine();
			}

			// A table without partition info passes null to the partition writer.
			TablePartition partition = table.Partitions == null ? null : table.Partitions.Partition;
			GetTablePartitionsDDL(sb, partition, isLowerCaseSystem, isCaseSensitiveSystem);

			// The semicolon closes the CREATE TABLE statement. The key, index, check and trigger
			// statements that follow are separate statements that refer to the table by name.
			sb.TrimEnd().Append(';').AppendLine();
			GetPrimaryKeyDDL(sb, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem);
			GetForeignKeysDDL(sb, table, fKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem);
			GetUniqueKeysDDL(sb, table, uKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem);
			GetIndexesDDL(sb, table, indexes, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem, false);
			GetCheckConstraintsDDL(sb, table, checks, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem);
			GetTriggersDDL(sb, table, triggers, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem,
				isCaseSensitiveSystem, false);
			if (scriptComments)
			{
				sb.AppendLine();
				GetTableCommentsDDL(sb, table,  columns, scriptOwner, useQuotedIdentifiers,
					isLowerCaseSystem, isCaseSensitiveSystem);
			}

			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.RightAfterScriptGeneration, sb);
			
			// The trailing blank line separates this script from whatever is appended after it.
			return sb.AppendLine().ToString();
		}

		protected virtual void GetColumnsListDDL(List<ColumnInfo> columns, bool useQuotedIdentifiers,
		                                         bool isLowerCaseSystem, bool isCaseSensitiveSystem, StringBuilder sb,
		                                         int inheritedRowCount)
		{
			// The comma test uses the full list length, so every column except the last one in the
			// list gets a comma.
			for (int i = inheritedRowCount; i < columns.Count; ++i)
			{
				ColumnInfo column = columns[i];
				// The match ignores case and is on the whole name. The ColumnInfo itself is
				// changed, so a second pass sees "DOUBLE PRECISION", which no longer matches and
				// is not extended again.
				if (String.Compare(column.type, "DOUBLE", true) == 0)
				{
					column.type = column.type + " PRECISION";
				}
				// The default value is inserted as stored, without quoting.
				sb.AppendFormat("\t{0} {1}{2}{3}", SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem,
					isCaseSensitiveSystem),
							  column.Type,
							  column.IsNotNull ? " NOT NULL" : string.Empty,
							  string.IsNullOrEmpty(column.DefaultValue) ? string.Empty : " DEFAULT " + column.DefaultValue);
				sb.AppendLine(i < (columns.Count - 1) ? "," : string.Empty);
			}
		}

		// (rules)
		protected void GetTriggerDDL(StringBuilder sb, OwnedNamedObject table, TriggerInfo trigger,
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments,
			bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
		{
			// The trigger body is written exactly as stored, the server's CREATE TRIGGER without its
			// semicolon. Owner and view flags are not used when building it.
			sb.Append(trigger.Body).AppendLine(";");
			// Trigger's description
			if (scriptComments && !string.IsNullOrEmpty(trigger.Description))
			{
				// The placeholders are out of order: {0} is the trigger, {2} the table and {1} the
				// description. Single quotes in the description are doubled so they fit inside the
				// SQL string literal.
				sb.AppendFormat("COMMENT ON TRIGGER {0} ON {2} IS '{1}';", SqlUtils.GetQuotedIdentifier(trigger.Name,
					useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(trigger.Description),
					table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			}
		}

		protected void GetTriggersDDL(StringBuilder sb, DBObjectInfo table, List<TriggerInfo> triggers,
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem,
			bool isCaseSensitiveSystem, bool isView)
		{
			// A null or empty list writes nothing.
			bool hasTriggers = triggers != null && triggers.Count > 0;
			if (hasTriggers)
			{
				foreach (TriggerInfo trigger in triggers)
				{
					GetTriggerDDL(sb, table, trigger, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, isView);
				}
			}
		}

		// (check)
		protected void GetCheckConstraintDDL(StringBuilder sb, DBObjectInfo table, CheckConstraintInfo check,
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem,
			bool isCaseSensitiveSystem)
		{
			// Each check becomes its own ALTER TABLE statement, with the definition inserted as
			// stored, followed by a blank line.
			sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem,
				isCaseSensitiveSystem)).AppendLine();
			sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(check.Name, useQuotedIdentifiers, isLowerCaseSystem,
				isCaseSensitiveSystem)).AppendLine();
			sb.AppendFormat("CHECK ({0})", check.Definition);
			sb.AppendLine(";").AppendLine();
			if (scriptComments && !string.IsNullOrEmpty(check.Description))
			{
				sb.AppendFormat("COMMENT ON CONSTRAINT {0} ON {2} IS '{1}';",
						SqlUtils.GetQuotedIdentifier(check.Name, useQuotedIdentifiers, isLowerCaseSystem,
							isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(check.Description),
						table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			}
		}

		protected void GetCheckConstraintsDDL(StringBuilder sb, DBObjectInfo table, List<CheckConstraintInfo> checks, bool scriptOwner,
			bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// A null or empty list writes nothing.
			bool hasChecks = checks != null && checks.Count > 0;
			if (hasChecks)
			{
				foreach (CheckConstraintInfo check in checks)
				{
					GetCheckConstraintDDL(sb, table, check, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				}
			}
		}

		protected void GetIndexDDL(StringBuilder sb, OwnedNamedObject table, IndexInfo index, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
		{
			// IsUnique adds UNIQUE, and the USING line is written only when an access method is
			// given.
			sb.AppendFormat("CREATE{0} INDEX {1}", index.IsUnique ? " UNIQUE" : string.Empty,
					SqlUtils.GetQuotedIdentifier(index.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.AppendFormat("ON {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			if (!string.IsNullOrEmpty(index.Algorithm))
				sb.AppendFormat("USING {0}", index.Algorithm).AppendLine();
			
			sb.AppendLine("(");
			// Columns are separated by a comma and a line break; the last one gets neither, so the
			// line break before ")" ends it.
			for (int i = 0; i < index.Columns.Count; i++)
			{
				PKColumnInfo column = index.Columns[i];
				sb.AppendFormat("\t{0}",
						SqlUtils.GetQuotedIdentifier(column.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if (i < index.Columns.Count - 1)
					sb.AppendLine(",");
			}
			sb.AppendLine().Append(")");
			// The storage options come before WHERE, so a partial index reads "(...) WITH ...
			// TABLESPACE ... WHERE predicate".
			GetWithOptionsDDL(sb, index.StorageOptions, index.TableSpace, false, isLowerCaseSystem, isCaseSensitiveSystem);
			if(!string.IsNullOrEmpty(index.Predicate))
				sb.AppendLine().AppendFormat("WHERE {0}", index.Predicate);
			// TrimEnd removes whitespace left by the optional clauses, so the semicolon follows
			// the last clause directly.
			sb.TrimEnd().AppendLine(";").AppendLine();

			// Index's description
			if (scriptComments && !String.IsNullOrEmpty(index.Description))
			{
				// An index lives in its table's schema, so the comment target is the index name in
				// that schema.
				string indexFullName = new OwnedNamedObject(table.Owner, table.Schema, index.Name).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
				// Single quotes in the description are doubled before it is placed between quotes.
				sb.AppendFormat("COMMENT ON INDEX {0} IS '{1}';", indexFullName, SqlUtils.DoubleStringQuotes(index.Description)).AppendLine();
			}
		}

		protected void GetIndexesDDL(StringBuilder sb, DBObjectInfo table, List<IndexInfo> indexes,
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem,
			bool isCaseSensitiveSystem, bool isView)
		{
			// A null or empty list writes nothing. Each index is scripted against the table with
			// the same naming options.
			bool hasIndexes = indexes != null && indexes.Count > 0;
			if (hasIndexes)
			{
				foreach (IndexInfo index in indexes)
				{
					GetIndexDDL(sb, table, index, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, isView);
				}
			}
		}
	}
}
