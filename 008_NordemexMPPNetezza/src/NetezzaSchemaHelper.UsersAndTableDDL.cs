/*
 * Reads Netezza users and groups into a group tree, and builds DDL text for tables, their key
 * constraints and comments, and for views. GetUsersAndGroups runs one union query over the system
 * views and folds its rows into UserGroupInfo objects under a nameless root group. When no real
 * group comes back, it runs a narrower query over _v_groupusers instead. GetTableDDL writes the
 * CREATE TABLE statement, then hands the same StringBuilder to the primary key, foreign key,
 * unique key and comment writers in that order. Table and view scripts are framed by
 * OnScriptCreated calls for the header and footer stages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Netezza
{
	public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
	{
		#region Users, Groups, Permissions

		/// <summary>
		/// Returns every group found, with its members, and fills allUsers with each user row read.
		/// Element 0 is the root group, which holds users in no group. If the first query throws,
		/// the exception leaves the method and no list is returned.
		/// </summary>
		public List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
		{
			List<UserGroupInfo> groups = null;
			allUsers = null;
			// The root group wraps no GroupInfo. It is added first and receives every row whose
			// group columns are NULL.
			UserGroupInfo dummyGroupInfo = new UserGroupInfo(null);

            // The first half of the union lists each group joined to its members; a group with no
            // members still yields one row, with NULL user columns. The second half adds users
            // absent from _v_groupusers, with all group columns NULL. The rows are sorted by group
            // name, then user name.
            string commText =
@"
select g.objid as GroupID, g.groupname as GroupName, g.owner as GroupOwner, g.createdate as GroupCreateDate,
       g.rowlimit as GroupRowLimit, g.sessiontimeout as GroupSessionTimeout, g.querytimeout as GroupQueryTimetout,
       g.def_priority as GroupDefPriority, g.max_priority as GroupMaxPriority, g.grorsgpercent as GroupPercent,
       u.objid as UserID, u.username as UserName, u.owner as UserOwner, u.validuntil as UserValidUntil,
       u.createdate as UserCreateDate, u.rowlimit as UserRowLimit, case istrue(u.acct_locked) when true then 1 else 0 end as UserLocked,
       u.sessiontimeout as UserSessionTimeout, u.querytimeout as UserQueryTimeout,
       u.def_priority as UserDefPriority, u.max_priority as UserMaxPriority, u.useresourcegrpname as UserResGroupName,
       us.security_label
  from _v_group g
  left join _v_groupusers gu on gu.groupoid = g.objid
  left join _v_user u on u.objid = gu.objid
  left join _V_USER_SECURITY us on us.useroid = u.objid
union
select NULL, NULL as GroupName, NULL, NULL,
       NULL, NULL, NULL,
       NULL, NULL, NULL,
       u.objid as UserID, u.username as UserName, u.owner as UserOwner, u.validuntil as UserValidUntil,
       u.createdate as UserCreateDate, u.rowlimit as UserRowLimit, case istrue(u.acct_locked) when true then 1 else 0 end as UserLocked,
       u.sessiontimeout as UserSessionTimeout, u.querytimeout as UserQueryTimeout,
       u.def_priority as UserDefPriority, u.max_priority as UserMaxPriority, u.useresourcegrpname as UserResGroupName,
       us.security_label
  from _v_user u
  left join _v_groupusers gu on gu.objid = u.objid
  left join _V_USER_SECURITY us on us.useroid = u.objid
 where gu.objid is null
 order by groupname, username;";

            using (IDataReader reader = DataProvider.ExecuteReader(commText, CommandType.Text))
			{
				groups = new List<UserGroupInfo>();
				allUsers = new List<UserInfo>();

				// add root group first
				groups.Add(dummyGroupInfo);
				while (reader.Read())
				{
					// A NULL group id reads as int.MinValue, which marks a row belonging to no
					// group; the other group columns fall back to empty strings or -1.
					long groupID = DatabaseUtils.GetInt(reader, 0, int.MinValue);
					string groupName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string groupOwner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    DateTime groupCreateDate = DatabaseUtils.GetDateTime(reader, 3, DateTime.MinValue);
                    int groupRowLimit = DatabaseUtils.GetInt(reader, 4, -1);
                    int groupSessionTimeout = DatabaseUtils.GetInt(reader, 5, -1);
                    int groupQueryTimetout = DatabaseUtils.GetInt(reader, 6, -1);
                    string groupDefPriority = DatabaseUtils.GetValueFromReader(reader, 7, string.Empty).ToString();
                    string groupMaxPriority = DatabaseUtils.GetValueFromReader(reader, 8, string.Empty).ToString();
                    int groupPercent = DatabaseUtils.GetInt(reader, 9, -1);

                    // A NULL user id reads as -1, which marks the single row produced for a group
                    // without members.
                    long userID = DatabaseUtils.GetInt(reader, 10, -1);
                    string userName = DatabaseUtils.GetValueFromReader(reader, 11, string.Empty).ToString();
                    string userOwner = DatabaseUtils.GetValueFromReader(reader, 12, string.Empty).ToString();
                    // Column 13 is validuntil and column 14 is createdate, following the order of
                    // the select list.
                    DateTime userCreateDate = DatabaseUtils.GetDateTime(reader, 14, DateTime.MinValue);
                    DateTime userValidUntil = DatabaseUtils.GetDateTime(reader, 13, DateTime.MinValue);
                    int userRowLimit = DatabaseUtils.GetInt(reader, 15, -1);
                    // The query already turns acct_locked into 1 or 0, so only the value 1 counts
                    // as locked.
                    bool userLocked = DatabaseUtils.GetInt(reader, 16, 0) == 1;
                    int userSessionTimeout = DatabaseUtils.GetInt(reader, 17, -1);
                    int userQueryTimeout = DatabaseUtils.GetInt(reader, 18, -1);
                    string userDefPriority = DatabaseUtils.GetValueFromReader(reader, 19, string.Empty).ToString();
                    string userMaxPriority = DatabaseUtils.GetValueFromReader(reader, 20, string.Empty).ToString();
                    string userResGroupName = DatabaseUtils.GetValueFromReader(reader, 21, string.Empty).ToString();
					string securityLabel = DatabaseUtils.GetString(reader, 22, string.Empty);

					// The lookup result is used only when the row names a real group; a null
					// result means this id has not been seen, so a new group is built from this
					// row's group columns and appended.
					UserGroupInfo group = LookupUserGroup(groups, groupID);
					if (groupID != int.MinValue)
					{
						if (group == null)
						{
							GroupInfo groupInfo = new GroupInfo(
                                groupID,            // id
                                groupOwner,
                                groupOwner,
                                groupName,
                                groupCreateDate,    // createDate
                                groupRowLimit,      // rowLimit
                                groupSessionTimeout,// sessionTimeout
                                groupQueryTimetout, // queryTimeout
                                groupDefPriority,   // default priority
                                groupMaxPriority,   // max priority
                                groupPercent,       // group percent
                                false,
                                false,
                                false,
                                false,
                                false,
                                -1,
                                false,
                                string.Empty);

							group = new UserGroupInfo(groupInfo);
							groups.Add(group);
						}
					}
					else
					{
						group = dummyGroupInfo;
					}

					// Only rows with a positive user id make a user, so a group without members is
					// kept with an empty Users list. For example, a row with group 5 and user -1
					// creates group 5 and adds no user.
					if (userID > 0)
					{
						// Each row builds its own UserInfo, so a user in two groups becomes two
						// separate objects in allUsers, one per group. The security label is
						// trimmed before it is stored.
						UserInfo user = new UserInfo(
                            userID,                 // id
                            userOwner,
                            userOwner,
                            userName,
                            userValidUntil,         // validUntil
                            userCreateDate,         // createDate
                            userRowLimit,           // rowLimit
                            userSessionTimeout,     // sessionTimeout
                            userQueryTimeout,       // queryTimeout
                            userDefPriority,        // defPriority
                            userMaxPriority,        // maxPriority
                            userResGroupName,       // resourceGroupName
                            userLocked,             // isLocked
                            false,
                            false,
                            false,
                            false,
                            false,
                            false,
                            -1,
                            false,
                            string.Empty) 
                                { SecurityLabel = securityLabel.Trim() };

						allUsers.Add(user);
						group.Users.Add(user);
					}
				}
			}

			// This holds whenever no real group was read, even if the root group already gained
			// ungrouped users. The workaround then appends further users, taken from
			// _v_groupusers, to the same lists.
			if (groups.Count == 1 && groups[0] == dummyGroupInfo)
			{
				// we haven't found any users or groups
                // there might be insufficient permissions for accessing _v_group
				Log.warn("Insufficient permissions for accessing _v_group? Do a workaround for at least current user.");
				try
				{
                    // The fallback query reads only ids, names and owners from _v_groupusers, so
                    // every other group and user field gets a placeholder value.
                    string commTextW =
@"
select OBJID as UserID,
       USERNAME,
       OWNER, 
       GROUPOID, 
       GROUPNAME 
  from _v_groupusers
 order by GROUPNAME, USERNAME;";

                    using (IDataReader reader = DataProvider.ExecuteReader(commTextW, CommandType.Text))
					{
						while (reader.Read())
						{
                            long userId = DatabaseUtils.GetInt(reader, 0, -1);
                            string userName = DatabaseUtils.GetValueFromReader(reader, 1, string.Empty).ToString();
                            string userOwner = DatabaseUtils.GetValueFromReader(reader, 2, string.Empty).ToString();
                            // As in the first pass, a NULL group id reads as int.MinValue and
                            // routes the user to the root group.
                            long gId = DatabaseUtils.GetInt(reader, 3, int.MinValue);
							string gName = DatabaseUtils.GetString(reader, 4, string.Empty);

							UserGroupInfo group = LookupUserGroup(groups, gId);
							if (gId != int.MinValue)
							{
								if (group == null)
								{
                                    // A group built here carries only its id and name. Owner and
                                    // priorities are empty strings, the date is DateTime.MinValue,
                                    // and the numeric limits are -1.
                                    GroupInfo groupInfo = new GroupInfo(gId, 
                                        string.Empty,
                                        string.Empty,
                                        gName,
                                        DateTime.MinValue, // createDate
                                        -1, // rowLimit
                                        -1, // sessionTimeout
                                        -1, // queryTimeout
                                        string.Empty, // defPriority
                                        string.Empty, // maxPriority
                                        -1, // percent
                                        false,
                                        false,
                                        false,
                                        false,
                                        false,
                                        -1,
                                        false, 
                                        string.Empty);

                                    group = new UserGroupInfo(groupInfo);
									groups.Add(group);
								}
							}
							else
							{
								group = dummyGroupInfo;
							}

							if (userId > 0)
							{
                                // The user gets its id, owner and name; its dates are
                                // DateTime.MinValue, its limits are -1 and it is not marked as
                                // locked.
                                UserInfo user = new UserInfo(
                                    userId,     // id
                                    userOwner,
                                    userOwner,
                                    userName,
                                    DateTime.MinValue, // validUntil
                                    DateTime.MinValue, // createDate
                                    -1, // rowLimit
                                    -1, // sessionTimeout
                                    -1, // queryTimeout
                                    string.Empty, // default priority
                                    string.Empty, // max priority
                                    string.Empty, // resource group name
                                    false,
                                    false,
                                    false,
                                    false,
                                    false,
                                    false,
                                    false,
                                    -1,
                                    false, 
                                    string.Empty);

								allUsers.Add(user);
								group.Users.Add(user);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A failure in the fallback is only logged; the lists gathered so far are
					// still returned.
					Log.error(ex);
				}
			}

			return groups;
		}

		#endregion

		#region Table Generation DDL

		/// <summary>
		/// Builds the column list for DISTRIBUTE ON from each column's DistribOnIndex; a value of
		/// -1 or less means the column is not a distribution key. Without any key column, the
		/// DistributeOnRandom spec is returned instead.
		/// </summary>
		private string GetTableDistributionSpec(List<ColumnInfo> columns, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			Dictionary<long, string> distribOnList = new Dictionary<long, string>();
			foreach (ColumnInfo column in columns)
			{
				if (column.DistribOnIndex > -1)
				{
					distribOnList[column.DistribOnIndex] = column.Name;
				}
			}

			if (distribOnList.Count == 0)
			{
				return DistributeOnRandom;
			}

			StringBuilder columnAndTypeNames = new StringBuilder();
			columnAndTypeNames.Append("(");
			// Keys are read as 1, 2 and so on, up to the number of distinct indexes, so the
			// indexes must start at 1 and leave no gaps. Example: A with index 2, B with 1 and C
			// with -1 give "(B, A)", each name passed through GetQuotedIdentifier.
			for (int i = 1; i <= distribOnList.Count; i++)
			{
                columnAndTypeNames.Append(SqlUtils.GetQuotedIdentifier(distribOnList[i], useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if (i < distribOnList.Count)
				{
					columnAndTypeNames.Append(", ");
				}
			}
			columnAndTypeNames.Append(")");

			return columnAndTypeNames.ToString();
		}

		/// <summary>
		/// Works like the distribution spec, but uses organizeOnIndex and returns the whole
		/// "ORGANIZE ON (...)" clause, or an empty string when no column has an index above -1.
		/// </summary>
		private static string GetTableOrganizeOn(List<ColumnInfo> columns, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			Dictionary<long, string> organizeOnList = new Dictionary<long, string>();
			foreach (ColumnInfo column in columns)
			{
				if (column.organizeOnIndex > -1)
				{
					organizeOnList[column.organizeOnIndex] = column.Name;
				}
			}

			if (organizeOnList.Count == 0)
			{
				return string.Empty;
			}

			StringBuilder columnAndTypeNames = new StringBuilder();
			columnAndTypeNames.Append("ORGANIZE ON (");
			for (int i = 1; i <= organizeOnList.Count; i++)
			{
                columnAndTypeNames.Append(SqlUtils.GetQuotedIdentifier(organizeOnList[i], useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
				if (i < organizeOnList.Count)
				{
					columnAndTypeNames.Append(", ");
				}
			}
			columnAndTypeNames.Append(")");

			return columnAndTypeNames.ToString();
		}

		/// <summary>
		/// Assembles the script in this order: header hook, CREATE TABLE with the column list,
		/// DISTRIBUTE ON, then ORGANIZE ON and ROW SECURITY when present, and a closing semicolon.
		/// Primary, foreign and unique key statements follow, then comments when scriptComments is
		/// set, then the footer hook and a trailing blank line.
		/// </summary>
		public string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			StringBuilder tableCode = new StringBuilder();
			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.Header, tableCode);

            tableCode.AppendFormat("CREATE TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			tableCode.AppendLine("(");
			GetColumnsListDDL(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, tableCode);
			tableCode.AppendLine(")");

            // DISTRIBUTE ON is always written, because the distribution spec never returns an
            // empty string.
            tableCode.AppendFormat("DISTRIBUTE ON {0}", GetTableDistributionSpec(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));

			string organizeOnStmt = GetTableOrganizeOn(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			if (!string.IsNullOrEmpty(organizeOnStmt))
			{
				// The optional clauses each start on a new line, and all of them precede the
				// single semicolon appended below.
				tableCode.AppendLine().AppendFormat(organizeOnStmt);
			}

			if (table.IsSecure)
			{
				tableCode.AppendLine().AppendFormat("ROW SECURITY");
			}

			tableCode.Append(';').AppendLine();

			// The key writers append to tableCode directly, and each writes nothing when its list
			// is null or empty.
			GetPrimaryKeyDDL(tableCode, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			GetForeignKeysDDL(tableCode, table, fKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
			GetUniqueKeysDDL(tableCode, table, uKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);

			if (scriptComments)
			{
				tableCode.AppendLine();
				GetTableCommentsDDL(tableCode, table, columns, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			OnScriptCreated(NodeKind.Table, table.ID, ScriptGenerationStage.Footer, tableCode);

			return tableCode.AppendLine().ToString();
		}

		/// <summary>
		/// Writes one line per column as a tab, the name, the type, then " NOT NULL" and " DEFAULT
		/// value" when they apply, with a comma after every column except the last. Example: ID
		/// INTEGER not null and NAME VARCHAR(10) defaulting to 'x' give "ID INTEGER NOT NULL," then
		/// "NAME VARCHAR(10) DEFAULT 'x'".
		/// </summary>
		public void GetColumnsListDDL(List<ColumnInfo> columns, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem, StringBuilder sb)
		{
			for (int i = 0; i < columns.Count; i++)
			{
				ColumnInfo col = columns[i];

                sb.AppendFormat("\t{0} {1}{2}{3}", 
                    SqlUtils.GetQuotedIdentifier(col.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), 
                    col.Type, 
                    col.IsNotNull ? " NOT NULL" : string.Empty, 
                    string.IsNullOrEmpty(col.DefaultValue) ? string.Empty : " DEFAULT " + col.DefaultValue);


				// The last column gets an empty AppendLine, so the caller's ")" lands on the next
				// line.
				sb.AppendLine(i < columns.Count - 1 ? "," : string.Empty);
			}
		}

		/// <summary>
		/// Writes COMMENT ON statements for the table and for each column that has a description.
		/// Descriptions pass through SqlUtils.DoubleStringQuotes before being placed between single
		/// quotes.
		/// </summary>
		private void GetTableCommentsDDL(StringBuilder sb, DBObjectInfo table, List<ColumnInfo> columns, 
			bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			if (!string.IsNullOrEmpty(table.Description))
			{
                // The table is named through GetName with false, and column comments quote
                // table.Name with quoting off, so these statements never carry an owner prefix.
                sb.AppendFormat("COMMENT ON TABLE {0} IS '{1}';", table.GetName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(table.Description)).AppendLine();
			}

			if (columns != null)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					ColumnInfo col = columns[i];
					if (!string.IsNullOrEmpty(col.Description))
					{
						sb.AppendFormat("COMMENT ON COLUMN {0}.{1} IS '{2}';",
                            SqlUtils.GetQuotedIdentifier(table.Name, false, isLowerCaseSystem, isCaseSensitiveSystem),
                            SqlUtils.GetQuotedIdentifier(col.Name, false, isLowerCaseSystem, isCaseSensitiveSystem),
                            SqlUtils.DoubleStringQuotes(col.Description)).AppendLine();
					}
				}
			}
		}

		/// <summary>
		/// Writes one ALTER TABLE ... ADD CONSTRAINT ... PRIMARY KEY statement, listing the columns
		/// in list order. The constraint name and the deferral settings are taken from the first
		/// entry only.
		/// </summary>
		public void GetPrimaryKeyDDL(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> pKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
            bool hasPk = pKeys != null && pKeys.Count > 0;
            if (hasPk && hasPk)
			{
				sb.AppendLine();
				sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				sb.Append("PRIMARY KEY (");
                for (int i = 0; i < pKeys.Count; i++)
				{
					PKColumnInfo pk = pKeys[i];
                    sb.Append(SqlUtils.GetQuotedIdentifier(pk.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                    if (i < pKeys.Count - 1)
					{
						sb.Append(", ");
					}
				}
				sb.Append(")");
				// Deferral clauses are skipped when empty or equal to the defaults, compared
				// ignoring case. Example: Deferrable "DEFERRABLE" with Deferred "INITIALLY
				// DEFERRED" ends the statement with ") DEFERRABLE INITIALLY DEFERRED;", while "NOT
				// DEFERRABLE" with "INITIALLY IMMEDIATE" ends it with ");".
				if (!string.IsNullOrEmpty(pKeys[0].Deferrable) && string.Compare(pKeys[0].Deferrable, "NOT DEFERRABLE", true) != 0)
				{
					sb.AppendFormat(" {0}", pKeys[0].Deferrable);
				}
				if (!string.IsNullOrEmpty(pKeys[0].Deferred) && string.Compare(pKeys[0].Deferred, "INITIALLY IMMEDIATE", true) != 0)
				{
					sb.AppendFormat(" {0}", pKeys[0].Deferred);
				}

				sb.AppendLine(";").AppendLine();
			}
		}

		/// <summary>
		/// Writes one ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY statement. MATCH, ON DELETE,
		/// ON UPDATE and the deferral clauses follow only when they carry a value other than the
		/// defaults.
		/// </summary>
		private void GetForeignKeyDDL(StringBuilder sb, DBObjectInfo table, FKInfo fk, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			string tableName = table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			// When the scripted table is the referenced side of a key that belongs to another
			// table, the statement must alter the referencing table. A self-referencing key, where
			// both ids match, keeps the scripted table's name.
			if (table.ID == fk.PkTableID && table.ID != fk.FkTableID)
			{
				// this is the FK table
				tableName = SqlUtils.GetQualifiedName(scriptOwner ? fk.FkOwner : string.Empty, fk.FkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}

			sb.AppendFormat("ALTER TABLE {0}", tableName).AppendLine();
			sb.AppendFormat("\tADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

			string pkColumns = string.Empty;
			string fkColumns = string.Empty;
			// Both column lists come back as ready strings, in the order that pairs each foreign
			// key column with its referenced column.
			SqlUtils.GetFKColumnListStrings(fk, out pkColumns, out fkColumns, isLowerCaseSystem, isCaseSensitiveSystem);

            sb.AppendFormat("\t\tFOREIGN KEY ({0}) REFERENCES {1}({2})", fkColumns, SqlUtils.GetQualifiedName(scriptOwner ? fk.PkOwner : string.Empty, fk.PkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), pkColumns);
			// A MatchType of "UNSPECIFIED", in any case, is left out, since it adds nothing to the
			// statement.
			if (!string.IsNullOrEmpty(fk.MatchType) && string.Compare(fk.MatchType, "UNSPECIFIED", true) != 0)
			{
				sb.AppendFormat(" MATCH {0}", fk.MatchType);
			}
			if (!string.IsNullOrEmpty(fk.OnDelete))
			{
				sb.AppendFormat(" ON DELETE {0}", fk.OnDelete);
			}
			if (!string.IsNullOrEmpty(fk.OnUpdate))
			{
				sb.AppendFormat(" ON UPDATE {0}", fk.OnUpdate);
			}
			if (!string.IsNullOrEmpty(fk.Deferrable) && string.Compare(fk.Deferrable, "NOT DEFERRABLE", true) != 0)
			{
				sb.AppendFormat(" {0}", fk.Deferrable);
			}
			if (!string.IsNullOrEmpty(fk.Deferred) && string.Compare(fk.Deferred, "INITIALLY IMMEDIATE", true) != 0)
			{
				sb.AppendFormat(" {0}", fk.Deferred);
			}
			sb.AppendLine(";").AppendLine();
		}

		/// <summary>
		/// Writes one statement per foreign key, in list order, into the shared builder.
		/// </summary>
		public void GetForeignKeysDDL(StringBuilder sb, DBObjectInfo table, List<FKInfo> fKeys, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			bool hasFKeys = fKeys != null && fKeys.Count > 0;
            if (hasFKeys && hasFKeys)
			{
				for (int i = 0; i < fKeys.Count; i++)
				{
					FKInfo fk = fKeys[i];
					GetForeignKeyDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				}
			}
		}

		/// <summary>
		/// Writes one ALTER TABLE ... ADD CONSTRAINT ... UNIQUE statement. The constraint needs at
		/// least one column, because the deferral settings are read from Columns[0].
		/// </summary>
		private void GetUniqueKeyDDL(StringBuilder sb, DBObjectInfo table, UKColumnsInfo uKey, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			sb.Append("UNIQUE (");

			// get the columns
            for (int i = 0; i < uKey.Columns.Count; i++)
			{
				PKColumnInfo pk = uKey.Columns[i];
                sb.Append(SqlUtils.GetQuotedIdentifier(pk.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                if (i < uKey.Columns.Count - 1)
				{
					sb.Append(", ");
				}
			}
			sb.Append(")");

			// The same default-skipping rule as for primary keys applies: "NOT DEFERRABLE" and
			// "INITIALLY IMMEDIATE" are omitted.
			if (!string.IsNullOrEmpty(uKey.Columns[0].Deferrable) && string.Compare(uKey.Columns[0].Deferrable, "NOT DEFERRABLE", true) != 0)
			{
				sb.AppendFormat(" {0}", uKey.Columns[0].Deferrable);
			}
			if (!string.IsNullOrEmpty(uKey.Columns[0].Deferred) && string.Compare(uKey.Columns[0].Deferred, "INITIALLY IMMEDIATE", true) != 0)
			{
				sb.AppendFormat(" {0}", uKey.Columns[0].Deferred);
			}

			sb.AppendLine(";").AppendLine();
		}

		/// <summary>
		/// Writes one statement per unique constraint, in list order; a null or empty list writes
		/// nothing.
		/// </summary>
		public void GetUniqueKeysDDL(StringBuilder sb, DBObjectInfo table, List<UKColumnsInfo> uKeys, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			bool hasUKeys = uKeys != null && uKeys.Count > 0;
            if (hasUKeys && hasUKeys)
			{
				foreach (UKColumnsInfo constr in uKeys)
				{
					GetUniqueKeyDDL(sb, table, constr, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
				}
			}
		}

		/// <summary>
		/// Shared by plain and materialized views. isMaterialized selects the node kind passed to
		/// both hooks and the MATERIALIZED keyword.
		/// </summary>
		private string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, 
			bool scriptOwner, bool useQuotedIdentifiers, bool isMaterialized, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			StringBuilder viewCode = new StringBuilder();
			OnScriptCreated(isMaterialized ? NodeKind.MaterializedView : NodeKind.View, view.ID, ScriptGenerationStage.Header, viewCode);

            // A definition that is already a full CREATE VIEW statement is copied unchanged, so
            // wrapping it again would not double the header.
            if (SqlUtils.IsCreateViewStatement(view.Definition, false))
            {
                viewCode.Append(view.Definition).AppendLine();
            }
            else
            {
				// Format slot 2 holds the optional "MATERIALIZED " prefix, which sits before VIEW,
				// while slots 0 and 1 hold the name and the definition.
				viewCode.AppendFormat("CREATE OR REPLACE {2}VIEW {0} AS {1}", view.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), view.Definition, isMaterialized ? "MATERIALIZED " : string.Empty).AppendLine();
            }

			if (!string.IsNullOrEmpty(info.Description))
			{
				if (scriptComments)
				{
                    // The view comment is written only when a description exists and
                    // scriptComments is set. It uses COMMENT ON VIEW for materialized views as
                    // well.
                    viewCode.AppendFormat("COMMENT ON VIEW {0} IS '{1}';", info.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(info.Description)).AppendLine();
				}
			}

			OnScriptCreated(isMaterialized ? NodeKind.MaterializedView : NodeKind.View, view.ID, ScriptGenerationStage.Footer, viewCode);

			return viewCode.AppendLine().ToString();
		}

		/// <summary>
		/// Public entry for plain views; it forwards its arguments with isMaterialized set to
		/// false.
		/// </summary>
		public string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, 
			bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetViewDDL(info, view, indexes, triggers, scriptOwner, useQuotedIdentifiers, false, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
		}

		/// <summary>
		/// Public entry for materialized views; it passes null index and trigger lists and sets
		/// isMaterialized to true.
		/// </summary>
		public string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetViewDDL(info, view, null, null, scriptOwner, useQuotedIdentifiers, true, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
		}

		#endregion
	}
}
