/*
 * Fills the database explorer tree with a database's sequences and with the server's groups, users
 * and their properties, and builds starter SQL text for running stored procedures and functions.
 * PopulateSequences and PopulateGroupsAndUsers each show a wait cursor, fetch an entity list,
 * clear and rebuild child nodes, attach context menus and sort. On any exception they log it, show
 * it in a message box and return whether the fetch had returned. PopulateGroupsAndUsers passes
 * each distinct user to AddUserRecursively, which nests members under a copy of the shared Users
 * node and adds one property child per attribute the schema helper supports. The click handler
 * selects the clicked node so the refresh menu acts on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using Nordemex.MPP.Net;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Sql;
using Nordemex.MPP.Workbench.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer : Form
	{
		#region Methods (7) 

		// Private Methods (7) 

		/// <summary>
		/// Populates the sequences.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="dbNode">The database node.</param>
		private bool PopulateSequences(TreeNode parentNode, TreeNode dbNode)
		{
			// Stays false when parentNode is null or the fetch throws; it turns true as soon as
			// the sequence list comes back, even if building nodes afterwards fails.
			bool didPopulate = false;
			if (parentNode != null)
			{
				// The finally block restores the cursor, so an error never leaves the wait cursor
				// showing.
				Cursor.Current = Cursors.WaitCursor;
				try
				{
				    // The name is resolved through the node tag using the server's case settings,
				    // and that name picks the connection string used for the fetch.
				    var dbName = ((DBNodeTag) dbNode.Tag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
				    var dbId = (dbNode.Tag as DBNodeTag).id;
					var kind = NodeKind.CompositeSequences;
					var connString = GetConnectionString(dbName);
                    // The fetch runs before the tree is touched, so if it throws, the existing
                    // child nodes stay in place.
                    var seqs = allObjects.GetSequences(dbId, kind, connString, false, Version);
					didPopulate = true;
					parentNode.Nodes.Clear();
					// When a schema node sits above this folder, its name limits which sequences
					// are shown; with no schema node, null is passed to ConformsToSchema as is.
					var schemaNode = GetSchemaNode(parentNode);
					var validSchemaName = (schemaNode == null) ? null : ((SchemaNodeTag)schemaNode.Tag).Name;
					var seqCount = 0;
					if (seqs != null)
					{
						foreach (var s in seqs)
						{
						    if (!ConformsToSchema(s, validSchemaName)) continue;
						    // The count is taken before the user filter. With 10 sequences in the
						    // schema and 3 matching the filter, 3 nodes are added but 10 is
						    // reported to UpdateParentEntityCount.
						    seqCount++;
						    if (!ConformsToFilter(s)) continue;
						    var n = new TreeNode(GetDisplayLabel(s));
						    n.Tag = new SequenceNodeTag(s.ID, s.Owner, s.Schema, s.Name, s.Description);
						    // The index is -1 when no image is registered for the sequence kind.
						    n.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.CompositeSequence) ? EntityImageIndexes[NodeKind.CompositeSequence] : -1;
						    n.SelectedImageIndex = n.ImageIndex;
						    n.ToolTipText = GetNodeTooltip(s);
						    // Each sequence node gets the per-item menu, while the folder gets the
						    // list menu below.
						    n.ContextMenu = pmnuSequence;
						    parentNode.Nodes.Add(n);
						}
					}
					parentNode.ContextMenu = pmnuSequences;
					UpdateParentEntityCount(parentNode, seqCount);
					// Children are sorted only when schemas are hidden; with schemas shown, the
					// fetch order is kept.
					if (!ShowSchema)
						Utilities.Tree_SortChildren(trvDB.Handle, parentNode.Handle);
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
					MessageBox.Show(MdiParent, ex.Message, "Error reading sequence list", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
			return didPopulate;
		}

		/// <summary>
		/// Rebuilds both the Groups and Users folders from one fetch. Each entry of the returned
		/// list pairs an optional group with its users. The out list of all users is used to
		/// resolve membership and the Member Of text. Returns true once the fetch has returned.
		/// </summary>
		private bool PopulateGroupsAndUsers()
		{
			bool didPopulate = false;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
			    List<UserInfo> allUsers = null;
			    List<UserGroupInfo> invertedHierarchy = null;
				// The helper stays open for the whole rebuild because the feature checks and
				// AddUserRecursively take it as an argument.
				using (var schemaHelper = Utilities.CreateSchemaHelper(ConnectionString))
				{
					invertedHierarchy = schemaHelper.GetUsersAndGroups(out allUsers);
					didPopulate = true;
					// Both folders are cleared only after the fetch succeeds, so a failed fetch
					// leaves the previous tree showing.
					GroupsNode.Nodes.Clear();
					UsersNode.Nodes.Clear();
                    SecurityNode.ContextMenu = this.pmnuSecurity;
					// Holds the IDs already added under the top-level Users folder. A user listed
					// in several groups appears there once, but under each group's own Users
					// child.
					var userList = new List<long>();

					foreach (var userGroup in invertedHierarchy)
					{
						TreeNode groupNode = null;
						TreeNode thisGroupsUsersNode = null;
						// Entries with a null Group add their users to the top-level folder only.
						if (userGroup.Group != null)
						{
							// The percentage suffix is added only when it is positive. A value of
							// 25 gives a label ending in " (GRA: 25%)", while 0 or below gives the
							// plain label.
							var labelText = GetDisplayLabel(userGroup.Group) +
											((userGroup.Group.GRORSGPercent <= 0) ? string.Empty : string.Format(" (GRA: {0}%)", userGroup.Group.GRORSGPercent));
							groupNode = new TreeNode(labelText);
							groupNode.Tag = new GroupNodeTag(userGroup.Group.ID, userGroup.Group.Schema, userGroup.Group.Name, userGroup.Group.GRORSGPercent, userGroup.Group.Description);
							groupNode.ImageIndex = GroupsNode.ImageIndex;
							groupNode.SelectedImageIndex = GroupsNode.SelectedImageIndex;
							GroupsNode.Nodes.Add(groupNode);
							// The per-group Users child copies the top-level node's text, tag and
							// images. It is created only when the group has users, which is why
							// the member loop checks it for null.
							if (userGroup.Users.Count > 0)
							{
								thisGroupsUsersNode = new TreeNode(UsersNode.Text);
								thisGroupsUsersNode.Tag = UsersNode.Tag;
								thisGroupsUsersNode.ImageIndex = UsersNode.ImageIndex;
								thisGroupsUsersNode.SelectedImageIndex = UsersNode.SelectedImageIndex;
								groupNode.Nodes.Add(thisGroupsUsersNode);
							}
						}
						foreach (var userInfo in userGroup.Users)
						{
							if (groupNode != null && thisGroupsUsersNode != null)
							{
								var node = new TreeNode(GetDisplayLabel(userInfo));
								node.Tag = new UserNodeTag(userInfo.ID, userInfo.Schema, userInfo.Name, userInfo.Description);
								node.ImageIndex = UsersNode.ImageIndex;
								node.SelectedImageIndex = UsersNode.SelectedImageIndex;
								thisGroupsUsersNode.Nodes.Add(node);
							}
							// this list avoids adding recursively added users multiple times
							if (userList.IndexOf(userInfo.ID) < 0)
							{
								userList.Add(userInfo.ID);
								AddUserRecursively(UsersNode, userInfo, allUsers, schemaHelper, 0);
							}
							// Sorting runs after each member is added, so the group's children
							// stay ordered as it fills.
							if (groupNode != null) Utilities.Tree_SortChildren(trvDB.Handle, groupNode.Handle);
						}
						// store group characteristics in nodes
						if (userGroup.Group != null)
						{
							// Find the user account linked to a role (since they share a common id)
							var roleInfo = allUsers.FirstOrDefault(u => u.ID == userGroup.Group.ID);
							// With no matching account the Member Of entry is skipped, but the
							// property entries below are still added.
							if (roleInfo != null)
							{
								// locate any roles a given user is a member of
								var memberOf = allUsers
									.Where(user => user.Users != null && user.Users.Contains(roleInfo))
									.Select(user => user.Name);
								// Containing roles are joined with commas; two roles named a and b
								// give "a, b".
								if (memberOf.Count() > 0)
								{
									var memberOfString = string.Join(", ", memberOf.ToArray());
									AddCharacteristicNode(groupNode, "Member Of", memberOfString, NodeKind.UserGroupProperty);
								}
							}
							// Each property appears only when the helper reports the group
							// attribute as supported. Numeric limits need a positive value, text
							// must be non-empty, and dates must be later than DateTime.MinValue.
							// Is Superuser is shown only when true, while the permission flags are
							// shown whether true or false.
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.IsSuperUser) && userGroup.Group.IsSuperUser)
							{
								AddCharacteristicNode(groupNode, "Is Superuser", userGroup.Group.IsSuperUser.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.GRORSGPercent) && userGroup.Group.GRORSGPercent > 0)
							{
								AddCharacteristicNode(groupNode, "GRA %", userGroup.Group.GRORSGPercent.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.InheritsPermissions))
							{
								AddCharacteristicNode(groupNode, "Inherits Permissions", userGroup.Group.InheritsPermissions.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CanCreateDB))
							{
								AddCharacteristicNode(groupNode, "Can Create DB", userGroup.Group.CanCreateDB.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CanCreateExtTable))
							{
								AddCharacteristicNode(groupNode, "Can Create Ext. Table", userGroup.Group.CanCreateExtTable.ToString(),
													  NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CanCreateRole))
							{
								AddCharacteristicNode(groupNode, "Can Create Role", userGroup.Group.CanCreateRole.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CanUpdateCatalog))
							{
								AddCharacteristicNode(groupNode, "Can Update Catalog", userGroup.Group.CanUpdateCatalog.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.ConnectionLimit) &&
							    userGroup.Group.ConnectionLimit > 0)
							{
								AddCharacteristicNode(groupNode, "Connection Limit", userGroup.Group.ConnectionLimit.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.RowLimit) && userGroup.Group.RowLimit > 0)
							{
								AddCharacteristicNode(groupNode, "Row Limit", userGroup.Group.RowLimit.ToString(), NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.SessionTimeout) &&
							    userGroup.Group.SessionTimeout > 0)
							{
								AddCharacteristicNode(groupNode, "Session Timeout", userGroup.Group.SessionTimeout.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.QueryTimeout) && userGroup.Group.QueryTimeout > 0)
							{
								AddCharacteristicNode(groupNode, "Query Timeout", userGroup.Group.QueryTimeout.ToString(),
								                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.DefPriority) &&
							    !string.IsNullOrEmpty(userGroup.Group.DefPriority))
							{
								AddCharacteristicNode(groupNode, "Def. Priority", userGroup.Group.DefPriority, NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.MaxPriority) &&
							    !string.IsNullOrEmpty(userGroup.Group.MaxPriority))
							{
								AddCharacteristicNode(groupNode, "Max Priority", userGroup.Group.MaxPriority, NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.ResourceQueue) &&
							    !string.IsNullOrEmpty(userGroup.Group.ResourceQueue))
							{
								AddCharacteristicNode(groupNode, "Resource Queue", userGroup.Group.ResourceQueue, NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CreateDate) &&
							    userGroup.Group.CreateDate > DateTime.MinValue)
							{
								AddCharacteristicNode(groupNode, "Created", userGroup.Group.CreateDate.ToShortDateString(),
                                                      NodeKind.UserGroupProperty);
							}
							if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.SecurityLabel) &&
							    !string.IsNullOrEmpty(userGroup.Group.SecurityLabel))
							{
								AddCharacteristicNode(groupNode, "Security Label", userGroup.Group.SecurityLabel,
								                      NodeKind.UserGroupProperty);
							}
						}
					}
				}
				// The top-level folders are sorted once, after all nodes are added and the helper
				// has been disposed, since sorting needs only the tree.
				Utilities.Tree_SortChildren(trvDB.Handle, GroupsNode.Handle);
				Utilities.Tree_SortChildren(trvDB.Handle, UsersNode.Handle);
			}
			catch (Exception ex)
			{
				// Any failure, including one during the fetch, is logged and shown with the MDI
				// parent as owner. A partly built tree is left as it is.
				Utilities.Log.error(ex);
				MessageBox.Show(MdiParent, ex.Message, "Error reading user list", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return didPopulate;
		}


		/// <summary>
		/// Adds one node for userInfo under parentNode, then its members under a Users child, then
		/// its property nodes. recursionLevel starts at 0 and grows by one for each nesting level.
		/// </summary>
		private void AddUserRecursively(TreeNode parentNode, UserInfo userInfo, List<UserInfo> allUsers, ISchemaHelper schemaHelper, int recursionLevel)
		{
			// Stops at 100 levels, so a membership cycle, such as A containing B and B containing
			// A, ends instead of recursing until the stack overflows. Entries deeper than that are
			// dropped without notice.
			if (recursionLevel >= 100) return;
			var userNode = new TreeNode(GetDisplayLabel(userInfo));
			userNode.Tag = new UserNodeTag(userInfo.ID, userInfo.Schema, userInfo.Name, userInfo.Description);
			// Groups found among the members use the Groups image, so they stand apart from plain
			// users.
			userNode.ImageIndex = userInfo.IsGroup ? GroupsNode.ImageIndex : UsersNode.ImageIndex;
			userNode.SelectedImageIndex = userInfo.IsGroup ? GroupsNode.SelectedImageIndex : UsersNode.SelectedImageIndex;
			parentNode.Nodes.Add(userNode);
			// add roles this user is a member of
			if (userInfo.Users != null && userInfo.Users.Count > 0)
			{
				var thisGroupsUsersNode = new TreeNode(UsersNode.Text);
				thisGroupsUsersNode.Tag = UsersNode.Tag;
				thisGroupsUsersNode.ImageIndex = UsersNode.ImageIndex;
				thisGroupsUsersNode.SelectedImageIndex = UsersNode.SelectedImageIndex;
				userNode.Nodes.Add(thisGroupsUsersNode);
				foreach (var user in userInfo.Users)
				{
					// Members are added before the property nodes, so the nested Users child comes
					// first under the user node.
					AddUserRecursively(thisGroupsUsersNode, user, allUsers, schemaHelper, recursionLevel + 1);
				}
			}
			// Group entries tag their property nodes as group properties and all others as user
			// properties.
			var characteristicKind = userInfo.IsGroup ? NodeKind.UserGroupProperty : NodeKind.UserProperty;
			// locate any users who are a member of this role
			var memberOf = allUsers
				.Where(user => user.Users != null && user.Users.Contains(userInfo))
				.Select(user => user.Name);
			// The membership scan walks the whole allUsers list for every node added, so cost
			// grows with the number of users times the number of nodes.
			if (memberOf.Count() > 0)
			{
				var memberOfString = string.Join(", ", memberOf.ToArray());
				AddCharacteristicNode(userNode, "Member Of", memberOfString, characteristicKind);
			}
			// The rules match the group version: positive limits, non-empty text, dates after
			// DateTime.MinValue, and Is Superuser and Locked only when true. This version also
			// adds Can Create Users, Resource Group and Valid Until.
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.IsSuperUser) && userInfo.IsSuperUser)
			{
				AddCharacteristicNode(userNode, "Is Superuser", userInfo.IsSuperUser.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.InheritsPermissions))
			{
				AddCharacteristicNode(userNode, "Inherits Permissions", userInfo.InheritsPermissions.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.CanCreateDB))
			{
				AddCharacteristicNode(userNode, "Can Create DB", userInfo.CanCreateDB.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.GroupSupports(schemaHelper, UserGroupAttribute.CanCreateUsers))
			{
				AddCharacteristicNode(userNode, "Can Create Users", userInfo.CanCreateUsers.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.CanCreateExtTable))
			{
				AddCharacteristicNode(userNode, "Can Create Ext. Table", userInfo.CanCreateExtTable.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.CanCreateRole))
			{
				AddCharacteristicNode(userNode, "Can Create Role", userInfo.CanCreateRole.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.CanUpdateCatalog))
			{
				AddCharacteristicNode(userNode, "Can Update Catalog", userInfo.CanUpdateCatalog.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.ConnectionLimit) &&
				userInfo.ConnectionLimit > 0)
			{
				AddCharacteristicNode(userNode, "Connection Limit", userInfo.ConnectionLimit.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.RowLimit) && userInfo.RowLimit > 0)
			{
				AddCharacteristicNode(userNode, "Row Limit", userInfo.RowLimit.ToString(), characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.SessionTimeout) &&
				userInfo.SessionTimeout > 0)
			{
				AddCharacteristicNode(userNode, "Session Timeout", userInfo.SessionTimeout.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.QueryTimeout) && userInfo.QueryTimeout > 0)
			{
				AddCharacteristicNode(userNode, "Query Timeout", userInfo.QueryTimeout.ToString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.DefPriority) &&
				!string.IsNullOrEmpty(userInfo.DefPriority))
			{
				AddCharacteristicNode(userNode, "Def. Priority", userInfo.DefPriority, characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.MaxPriority) &&
				!string.IsNullOrEmpty(userInfo.MaxPriority))
			{
				AddCharacteristicNode(userNode, "Max Priority", userInfo.MaxPriority, characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.ResourceGroup) &&
				!string.IsNullOrEmpty(userInfo.ResourceGroup))
			{
				AddCharacteristicNode(userNode, "Resource Group", userInfo.ResourceGroup, characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.ResourceQueue) &&
				!string.IsNullOrEmpty(userInfo.ResourceQueue))
			{
				AddCharacteristicNode(userNode, "Resource Queue", userInfo.ResourceQueue, characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.CreateDate) && userInfo.CreateDate > DateTime.MinValue)
			{
				AddCharacteristicNode(userNode, "Created", userInfo.CreateDate.ToShortDateString(),
									  characteristicKind);
			}
			// A date not later than DateTime.MinValue is treated as no date, so the entry is
			// skipped.
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.ValidUntil) && userInfo.ValidUntil > DateTime.MinValue)
			{
				AddCharacteristicNode(userNode, "Valid Until", userInfo.ValidUntil.ToShortDateString(),
									  characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.Locked) && userInfo.Locked)
			{
				AddCharacteristicNode(userNode, "Locked", userInfo.Locked.ToString(), characteristicKind);
			}
			if (UserGroupFeatureEvaluator.UserSupports(schemaHelper, UserGroupAttribute.SecurityLabel) &&
				!string.IsNullOrEmpty(userInfo.SecurityLabel))
			{
				AddCharacteristicNode(userNode, "Security Label", userInfo.SecurityLabel,
									  characteristicKind);
			}

		}

		/// <summary>
		/// Sets the selection on every mouse click, including right-clicks, so a context menu
		/// command that reads SelectedNode, such as refresh, acts on the node under the pointer.
		/// </summary>
		private void trvDB_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			trvDB.SelectedNode = e.Node;
		}

		private void pmnuEntitiesRefresh_Click(object sender, EventArgs e)
		{
			// The selected node may be null if nothing has been selected yet; it is passed to
			// RefreshObjects as is.
			var node = trvDB.SelectedNode;
			RefreshObjects(node, true);
		}

		/// <summary>
		/// Returns an empty string unless the node's tag is a stored procedure tag. Otherwise the
		/// stored signature is wrapped as is: a signature p(1) gives "EXECUTE p(1);".
		/// </summary>
		private string GetExecSPScript(TreeNode targetNode)
		{
			var script = string.Empty;
			var nT = targetNode.Tag as SPNodeTag;
			if (nT != null)
			{
				script = string.Format("EXECUTE {0};",
					nT.signature);
			}
			return script;
		}

		/// <summary>
		/// Builds a starter query based on the function kind. Any other kind, or a tag that is not
		/// a function tag, leaves the result empty.
		/// </summary>
		private string GetExecFunctionScript(TreeNode targetNode)
		{
			var script = string.Empty;
			var nT = targetNode.Tag as UDFNodeTag;
			if (nT != null)
			{
				switch (nT.kind)
				{
					// scalar
					case NodeKind.UDF:
						script = string.Format("SELECT {0};\r\n",
							nT.signature);
						break;
					// group by - cannot determine at present
					case NodeKind.AggregateUDF:
						// The template keeps a placeholder table name and an empty GROUP BY for
						// the user to complete.
						script = string.Format("SELECT {0}\r\n  FROM a_table\r\n GROUP BY ;\r\n",
							nT.signature);
						break;
					// analytic
					case NodeKind.AnalyticUDF:
						// Analytic functions get an OVER clause with placeholder partition and
						// ordering text and a placeholder table.
						script = string.Format("SELECT {0}\r\n  OVER (\r\n        PARTITION BY partition_definition\r\n        ORDER BY     ordering_definition\r\n       )    \r\n  FROM a_table;\r\n",
							nT.signature);
						break;
				}
			}
			return script;
		}

		#endregion Methods 
	}
}
