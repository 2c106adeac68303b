/*
 * Fills the database object tree on demand and moves the selection to named objects in it.
 * RefreshObjects reloads one category folder, optionally dropping that folder's cached list from
 * allObjects first. BeforeNodeExpand loads a folder only while NodeNeedsData still reports it
 * unfilled, and cancels the expansion when loading fails or throws. GotoNamedObjectNode works
 * through object categories in a fixed order, filling each folder before searching it, and leaves
 * the first match in the shared field ctrlClickNodeToSelect. DoGotoNode selects a given node, and
 * the menu helpers test whether a menu item sits under a given object menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.ConnectionInfo;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.Net;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.Sql;
using Nordemex.MPP.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System.ServiceModel;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer : Form
	{
		#region Populate tree nodes

		/// <summary>
		/// setting up the object tree nodes
		/// </summary>
		/// <param name="objectsNode"></param>
		private void RefreshObjects( TreeNode objectsNode, bool ignoreCache )
		{
			// A null folder returns at once, so the cache is not touched and nothing is expanded.
			if ( objectsNode == null )
				return;

			// GetDbNode finds the database node above this folder. Without one there is no
			// database id to key the cache and no database to pass to the populators, so nothing
			// is done.
			var dbNode = GetDbNode( objectsNode );
			if ( dbNode == null )
				return;

			// With ignoreCache, the cached list for this database id and folder kind is removed so
			// the populator below reads fresh data instead of the cached list.
			if ( ignoreCache )
			{
				try
				{
					// The "as" casts yield null if a tag is not the expected type, and reading id
					// then throws. Any exception here is caught, logged, and the whole cache is
					// cleared, so the refresh still starts from fresh data. The cost is that
					// cached lists for every other database and kind are lost too.
					allObjects.Remove( ( dbNode.Tag as DBNodeTag ).id, ( objectsNode.Tag as NodeTag ).kind );
				}
				catch ( Exception ex )
				{
					Nordemex.MPP.Common.Utilities.Log.error( ex );
					allObjects.Clear();
				}
			}

			// Dispatches on the folder kind. Kinds not listed here, such as Schemas or Operators,
			// are not reloaded, but the node is still expanded at the end.
			switch ( ( objectsNode.Tag as NodeTag ).kind )
			{
				case NodeKind.Tables:
					PopulateTables( objectsNode, dbNode );
					break;

				case NodeKind.SystemTables:
					// When the schema helper is a NetezzaSchemaHelper, system tables are requested
					// with no database node; otherwise they are requested for this database.
					// BeforeNodeExpand and GotoNamedObjectNode make the same choice, so all three
					// paths load the list the same way.
					PopulateSystemTables( objectsNode, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode );
					break;

				case NodeKind.ExternalTables:
					PopulateExternalTables(objectsNode, dbNode);
					break;

				case NodeKind.ManagementTables:
					// Management tables and views are always requested with a null database node,
					// whatever the helper.
					PopulateManagementTables( objectsNode, null );
					break;

				case NodeKind.Views:
					PopulateViews( objectsNode, dbNode );
					break;

				case NodeKind.Procedures:
					// The third argument selects system procedures when true and user procedures
					// when false.
					PopulateSPs( objectsNode, dbNode, false );
					break;

				case NodeKind.SystemProcedures:
					PopulateSPs( objectsNode, dbNode, true );
					break;

				case NodeKind.Libraries:
					PopulateLibraries( objectsNode, dbNode );
					break;

				case NodeKind.Functions:
					PopulateUDFs( objectsNode, dbNode );
					break;

				case NodeKind.WindowFunctions:
					PopulateWindowFunctions( objectsNode, dbNode );
					break;

				case NodeKind.Aggregates:
					PopulateAggregates( objectsNode, dbNode );
					break;

				case NodeKind.Synonyms:
					PopulateSynonyms( objectsNode, dbNode );
					break;

				case NodeKind.MaterializedViews:
					PopulateMaterializedViews(objectsNode, dbNode);
					break;

				case NodeKind.SystemViews:
					PopulateSystemViews( objectsNode, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode );
					break;

				case NodeKind.ManagementViews:
					PopulateManagementViews( objectsNode, null );
					break;

				case NodeKind.Sequences:
					PopulateSequences( objectsNode, dbNode );
					break;

				case NodeKind.ScalarFunctions:
					// The two flags are (system, table-valued). For example, SystemTableFunctions
					// passes true, true and ScalarFunctions passes false, false.
					PopulateFunctions( objectsNode, dbNode, false, false );
					break;

				case NodeKind.SystemScalarFunctions:
					PopulateFunctions( objectsNode, dbNode, true, false );
					break;

				case NodeKind.TableFunctions:
					PopulateFunctions( objectsNode, dbNode, false, true );
					break;

				case NodeKind.SystemTableFunctions:
					PopulateFunctions( objectsNode, dbNode, true, true );
					break;

				case NodeKind.TablePartitions:
					PopulateTablePartitions( objectsNode, dbNode );
					break;

				case NodeKind.FileSpaces:
					PopulateFileSpaces( objectsNode );
					break;

				case NodeKind.TableSpaces:
					PopulateTableSpaces( objectsNode );
					break;

				case NodeKind.ResourceQueues:
					PopulateResourceQueues( objectsNode );
					break;
			}

			// The node is expanded after reloading so its new children show. The populators'
			// success results are ignored here, unlike in BeforeNodeExpand.
			objectsNode.Expand();
		}

		/// <summary>
		/// Each populator returns false on failure. Setting e.Cancel then keeps the node collapsed
		/// and still unfilled, so a later expansion tries again.
		/// </summary>
		private void BeforeNodeExpand( TreeViewCancelEventArgs e )
		{
			try
			{
				// Loading runs only for an Expand action on a node that still needs data. A folder
				// that is already filled expands as it is, with no new load.
				if (e.Action == TreeViewAction.Expand && NodeNeedsData(e.Node))
				{
					// The database node is looked up once for every case. Cases such as Server,
					// GroupsAndUsers, Operators and SPUs never use it.
					var dbNode = GetDbNode( e.Node );

					switch ((e.Node.Tag as NodeTag).kind)
					{
						case NodeKind.Server:
							// When server info cannot be read, the server node's children are
							// reset to the single placeholder caption. The node keeps a child and
							// can be expanded again later.
							if ( !PopulateServerInfo() )
							{
								e.Cancel = true;

								ServerNode.Nodes.Clear();
								ServerNode.Nodes.Add( ObtainingInfoCaption );
							}
							break;

						case NodeKind.Schemas:
							if ( !PopulateSchemas(e.Node) )
								e.Cancel = true;
							break;

						case NodeKind.Tables:
							if ( !PopulateTables( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.SystemTables:
							if ( !PopulateSystemTables( e.Node, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.ExternalTables:
							if ( !PopulateExternalTables( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.ManagementTables:
							if ( !PopulateManagementTables( e.Node, null ) )
								e.Cancel = true;
							break;

						case NodeKind.Views:
							if ( !PopulateViews( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.MaterializedViews:
							if ( !PopulateMaterializedViews( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.SystemViews:
							if ( !PopulateSystemViews( e.Node, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.ManagementViews:
							if ( !PopulateManagementViews( e.Node, null ) )
								e.Cancel = true;
							break;

						case NodeKind.TableColumns:
							// The columns, distribution list and organize list are filled
							// together. Whichever of the three folders is expanded, the other two
							// are found under the same table node (e.Node.Parent), so one
							// PopulateColumns call receives all three.
							if ( !PopulateColumns( e.Node, e.Node.Parent, GetDistribNode( e.Node.Parent ), GetOrganizeNode( e.Node.Parent ) ) )
								e.Cancel = true;
							break;

						case NodeKind.TableDistribList:
							if ( !PopulateColumns( GetColumnsNode( e.Node.Parent ), e.Node.Parent, e.Node, GetOrganizeNode( e.Node.Parent ) ) )
								e.Cancel = true;
							break;

						case NodeKind.TableOrganizeList:
							if ( !PopulateColumns( GetColumnsNode( e.Node.Parent ), e.Node.Parent, GetDistribNode( e.Node.Parent ), e.Node ) )
								e.Cancel = true;
							break;

						case NodeKind.TableReferences:
							// The flag is false for TableReferences and true for
							// TableReferencedBy; both use the table node as the parent.
							if ( !PopulateReferences( e.Node, e.Node.Parent, false ) )
								e.Cancel = true;
							break;

						case NodeKind.TableReferencedBy:
							if ( !PopulateReferences( e.Node, e.Node.Parent, true ) )
								e.Cancel = true;
							break;

						case NodeKind.TablePrimaryKey:
							if ( !PopulateUniqueKeys( e.Node, e.Node.Parent ) )
								e.Cancel = true;
							break;

						case NodeKind.TableZoneMaps:
							if ( !PopulateZoneMaps( e.Node, e.Node.Parent ) )
								e.Cancel = true;
							break;

						case NodeKind.Sequences:
							if ( !PopulateSequences( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.Procedures:
							if ( !PopulateSPs( e.Node, dbNode, false ) )
								e.Cancel = true;
							break;

						case NodeKind.SystemProcedures:
							if ( !PopulateSPs( e.Node, dbNode, true ) )
								e.Cancel = true;
							break;

						case NodeKind.Libraries:
							if ( !PopulateLibraries( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.Functions:
							if ( !PopulateUDFs( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.WindowFunctions:
							if ( !PopulateWindowFunctions( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.Aggregates:
							if ( !PopulateAggregates( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.Synonyms:
							if ( !PopulateSynonyms( e.Node, dbNode ) )
								e.Cancel = true;
							break;

						case NodeKind.GroupsAndUsers:
						case NodeKind.Users:
							// GroupsAndUsers and Users share one populator that takes no node, so
							// expanding either one fills the same data.
							if ( !PopulateGroupsAndUsers() )
								e.Cancel = true;
							break;

						case NodeKind.Operators:
							if ( !PopulateOperators( e.Node ) )
								e.Cancel = true;
							break;

						case NodeKind.ScalarFunctions:
						case NodeKind.TableFunctions:
							// The table-valued flag comes from the kind itself: ScalarFunctions
							// gives false and TableFunctions gives true.
							if ( !PopulateFunctions( e.Node, dbNode, false, ( e.Node.Tag as NodeTag ).kind == NodeKind.TableFunctions ) )
								e.Cancel = true;
							break;

						case NodeKind.SystemScalarFunctions:
						case NodeKind.SystemTableFunctions:
							// Same as above for the system variants, with the system flag fixed at
							// true.
							if ( !PopulateFunctions( e.Node, dbNode, true, ( e.Node.Tag as NodeTag ).kind == NodeKind.SystemTableFunctions ) )
								e.Cancel = true;
							break;

						case NodeKind.Indexes:
							if ( !PopulateIndexes( e.Node, e.Node.Parent ) )
								e.Cancel = true;
							break;

						case NodeKind.Triggers:
							if ( !PopulateTriggers( e.Node, e.Node.Parent ) )
								e.Cancel = true;
							break;

						case NodeKind.CheckConstraints:
							if ( !PopulateCheckConstraints( e.Node, e.Node.Parent ) )
								e.Cancel = true;
							break;

						case NodeKind.FileSpaces:
							if (!PopulateFileSpaces(e.Node))
								e.Cancel = true;
							break;

						case NodeKind.TableSpaces:
							if (!PopulateTableSpaces(e.Node))
								e.Cancel = true;
							break;
						case NodeKind.ResourceQueues:
							if (!PopulateResourceQueues(e.Node))
								e.Cancel = true;
							break;
						case NodeKind.SPUs:
							if (!PopulateSPUs(e.Node))
								e.Cancel = true;
							break;
						case NodeKind.DataTypes:
							if (!PopulateDataTypes(e.Node))
								e.Cancel = true;
							break;
						case NodeKind.TablePartitions:
							if (!PopulateTablePartitions(e.Node, dbNode))
								e.Cancel = true;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from the populators is logged and shown to the user over
				// MdiParent. The expansion is then cancelled so the node stays collapsed.
				Nordemex.MPP.Common.Utilities.Log.error( ex );

				MessageBox.Show(MdiParent, ex.Message, "Unable to load the object list", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		#endregion

		/// <summary>
		/// A null node is ignored. Otherwise the object tree tab is brought to the front, the node
		/// is selected, and the tree gets focus.
		/// </summary>
		private void DoGotoNode(TreeNode node)
		{
			if (node != null)
			{
				tabTree.SelectedTab = pageObjectTree;
				trvDB.SelectedNode = node;
				trvDB.Select();
				// Setting TopNode scrolls the tree so the selected node is the first visible row.
				trvDB.TopNode = trvDB.SelectedNode;
			}
		}

		/// <summary>
		/// Categories are searched in this order: tables, views, external tables, materialized
		/// views, sequences, procedures, system procedures, scalar, system scalar, table and system
		/// table functions, UDFs, window functions, aggregates and synonyms. System object
		/// categories come last, and only for system databases. The first match found is kept in
		/// ctrlClickNodeToSelect.
		/// </summary>
		private void GotoNamedObjectNode(TreeNode dbNode, string owner, string name)
		{
			List<TreeNode> nodes;

			// A category can have several folder nodes under the database, so each one returned is
			// visited in turn.
			nodes = GetTablesNodes(dbNode);
			if (nodes != null)
			{
				foreach (TreeNode node in nodes)
				{
					// An unfilled folder is populated first. The check below is repeated because a
					// failed populate leaves the folder needing data, and such a folder is skipped
					// rather than searched.
					if (NodeNeedsData(node))
						PopulateTables(node, dbNode);
					if (!NodeNeedsData(node))
					{
						// The result is assigned even when it is null. Break stops at the first
						// folder that holds the owner and name.
						ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
						if (ctrlClickNodeToSelect != null)
							break;
					}
				}
			}

			// Each later block runs only while ctrlClickNodeToSelect is still null, so the
			// earliest category with a match wins.
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetViewsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateViews(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}

			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetExtTablesNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateExternalTables(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}


			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetMatViewsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateMaterializedViews(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSequencesNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateSequences(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSPsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateSPs(node, dbNode, false);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSystemSPsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateSPs(node, dbNode, true);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetScalarFunctionsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateFunctions(node, dbNode, false, false);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSystemScalarFunctionsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateFunctions(node, dbNode, true, false);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetTableFunctionsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateFunctions(node, dbNode, false, true);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSystemTableFunctionsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateFunctions(node, dbNode, true, true);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetUDFsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateUDFs(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetWindowFunctionsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateWindowFunctions(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetAggregatesNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateAggregates(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}
			if (ctrlClickNodeToSelect == null)
			{
				nodes = GetSynonymsNodes(dbNode);
				if (nodes != null)
				{
					foreach (TreeNode node in nodes)
					{
						if (NodeNeedsData(node))
							PopulateSynonyms(node, dbNode);
						if (!NodeNeedsData(node))
						{
							ctrlClickNodeToSelect = FindNamedNode(node, owner, name);
							if (ctrlClickNodeToSelect != null)
								break;
						}
					}
				}
			}

			// System tables, system views and management tables and views are searched only when
			// DatabaseUtils.IsSystemDB reports this database name as a system database.
			if ( DatabaseUtils.IsSystemDB(( dbNode.Tag as DBNodeTag ).Name, internalSchemaHelper ) )
			{
				if ( ctrlClickNodeToSelect == null )
				{
					// GetDBChildNodes returns the folders of the given kind under the database
					// node.
					nodes = GetDBChildNodes( dbNode, NodeKind.SystemTables );
					if ( nodes != null )
					{
						foreach ( TreeNode node in nodes )
						{
							if ( NodeNeedsData(node) )
								PopulateSystemTables( node, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode );
							if ( !NodeNeedsData( node ) )
							{
								ctrlClickNodeToSelect = FindNamedNode( node, owner, name );
								if ( ctrlClickNodeToSelect != null )
									break;
							}
						}
					}
				}

				if ( ctrlClickNodeToSelect == null )
				{
					nodes = GetDBChildNodes( dbNode, NodeKind.SystemViews );
					if ( nodes != null )
					{
						foreach ( TreeNode node in nodes )
						{
							if ( NodeNeedsData(node) )
								PopulateSystemViews( node, internalSchemaHelper is NetezzaSchemaHelper ? null : dbNode );
							if ( !NodeNeedsData( node ) )
							{
								ctrlClickNodeToSelect = FindNamedNode( node, owner, name );
								if ( ctrlClickNodeToSelect != null )
									break;
							}
						}
					}
				}

				if ( ctrlClickNodeToSelect == null )
				{
					nodes = GetDBChildNodes( dbNode, NodeKind.ManagementTables );
					if ( nodes != null )
					{
						foreach ( TreeNode node in nodes )
						{
							if ( NodeNeedsData(node) )
								PopulateManagementTables( node, null );
							if ( !NodeNeedsData( node ) )
							{
								ctrlClickNodeToSelect = FindNamedNode( node, owner, name );
								if ( ctrlClickNodeToSelect != null )
									break;
							}
						}
					}
				}

				if ( ctrlClickNodeToSelect == null )
				{
					nodes = GetDBChildNodes( dbNode, NodeKind.ManagementViews );
					if ( nodes != null )
					{
						foreach ( TreeNode node in nodes )
						{
							if ( NodeNeedsData(node) )
								PopulateManagementViews( node, null );
							if ( !NodeNeedsData( node ) )
							{
								ctrlClickNodeToSelect = FindNamedNode( node, owner, name );
								if ( ctrlClickNodeToSelect != null )
									break;
							}
						}
					}
				}
			}
		}

		// Help identify selected tool menu items.
		private bool IsMenuChildOf(ToolStripItem item, ToolStripItem parentItem)
		{
			// Walks up the OwnerItem chain and returns true if item is parentItem itself or any
			// ancestor of it. For example, a submenu entry under mnuObjectTables reaches
			// mnuObjectTables and returns true. The loop ends when a top-level item's OwnerItem is
			// null, and a null item returns false.
			while (item != null)
			{
				if (item == parentItem)
					return true;
				item = item.OwnerItem;
			}
			return false;
		}

		private bool IsObjectTableMenu(ToolStripMenuItem item)
		{
			// Each of these helpers checks membership in one object menu by calling IsMenuChildOf.
			return IsMenuChildOf(item, mnuObjectTables);
		}

		private bool IsObjectViewMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectViews);
		}

		private bool IsObjectSequenceMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectSequences);
		}

		private bool IsObjectSPMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectSPs);
		}

		private bool IsObjectLibraryMenu(ToolStripMenuItem item)
		{
			// The library check always returns false, so no menu item is treated as a library menu
			// item.
			return false;
		}

		private bool IsObjectUDFMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectUDFs);
		}

		private bool IsObjectWindowFunctionMenu(ToolStripMenuItem item)
		{
			// The window function check likewise always returns false.
			return false;
		}

		private bool IsObjectAggregateMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectAggregates);
		}

		private bool IsObjectSynonymMenu( ToolStripMenuItem item )
		{
			// Synonym, external table and materialized view menus use the same ancestor test as
			// the others.
			return IsMenuChildOf( item, mnuObjectSynonyms );
		}

		private bool IsObjectExtTableMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectExtTables);
		}

		private bool IsObjectMatViewMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, mnuObjectMatViews);
		}
	}
}
