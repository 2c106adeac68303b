/*
 * Builds tree-node tooltips, collects entity IDs from schema tree nodes, and maps an
 * object-category menu item to the matching folder node under the database of the current
 * selection. Menu lookup starts from trvDB.SelectedNode, climbs to its database node, then tests
 * the item against each category in a fixed order. Tooltips are composed from owner, ACL and
 * description text. ID collection reads one field from each node's Tag by reflection. It also
 * declares the delegate signatures and parameter holder that the query analyzer's execution code
 * passes around.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;

using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;
using Nordemex.MPP.Sql;

using Nordemex.MPP.Net;




using Nordemex.MPP.Netezza;
using Nordemex.MPP.Netezza.Monitoring;


using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        /// <summary>
        /// Pairs a connection string with a session ID in one object.
        /// </summary>
        private class DropSessionThreadParam
        {
            public string ConnectionString { get; set; }
            public long SessionID { get; set; }
        }

        #region Custom delegates
        /// <summary>
        /// The delegate types below all take the same ExecThreadParams as their first argument.
        /// </summary>
        private delegate void AddDataSetResultDelegate(QueryAnalyzerHelpers.ExecThreadParams prm, DataTable table, string sql, long rowsAffected, double duration, string db);
        private delegate void AddOutputDelegate(QueryAnalyzerHelpers.ExecThreadParams prm, OutputResult outputResult, bool isTrace);
        private delegate void SetProgressDelegate(QueryAnalyzerHelpers.ExecThreadParams prm);

        private delegate void ThreadFinishedDelegate(QueryAnalyzerHelpers.ExecThreadParams prm, List<DateTime> queryEnds, List<TimeSpan> durations, List<long> rowsAffected);

        private delegate void UpdateRespondersDelegate(QueryAnalyzerHelpers.ExecThreadParams prm, NzSqa nzsqa, Dictionary<long, string> sqls);
        #endregion

		private bool IsObjectScalarFunctionMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, this.mnuObjectSFs);
		}

		private bool IsObjectTableFunctionMenu(ToolStripMenuItem item)
		{
			return IsMenuChildOf(item, this.mnuObjectTFs);
		}		

		/// <summary>
		/// Returns null when the selection has no database node or the item matches no category.
		/// The tests run in order and the first match wins, so an item that is a child of two
		/// category menus resolves to the earlier one.
		/// </summary>
		private TreeNode GetObjectsNodeByMenuItem(ToolStripMenuItem item)
		{
			TreeNode retval = null;
			
			TreeNode currentDB = GetDbNode(this.trvDB.SelectedNode);
			
			if (currentDB != null)
			{				
				if (IsObjectTableMenu(item))
				{
					retval = GetTablesNode(currentDB);
				}
				else if (IsObjectViewMenu(item))
				{
					retval = GetViewsNode(currentDB);
				}
				else if (IsObjectSequenceMenu(item))
				{
					retval = GetSequencesNode(currentDB);
				}
				else if (IsObjectSPMenu(item))
				{
					retval = GetSPsNode(currentDB);
				}
				else if (IsObjectLibraryMenu(item))
				{
					retval = GetLibrariesNode(currentDB);
				}
				else if (IsObjectUDFMenu(item))
				{
					retval = GetUDFsNode(currentDB);
				}		
				else if (IsObjectWindowFunctionMenu(item))
				{
					retval = GetWindowFunctionsNode(currentDB);
				}
                else if (IsObjectAggregateMenu(item))
				{
					retval = GetAggregatesNode(currentDB);
				}
                else if (IsObjectSynonymMenu(item))
                {
                    retval = GetSynonymsNode(currentDB);
                }
                else if (IsObjectExtTableMenu(item))
                {
                    retval = GetExtTablesNode(currentDB);
                }
                else if (IsObjectMatViewMenu(item))
                {
                    retval = GetMatViewsNode(currentDB);
                }
                else if (IsObjectScalarFunctionMenu(item))
                {
                    retval = GetScalarFunctionsNode(currentDB);
                }
				else if (IsObjectTableFunctionMenu(item))
				{
					retval = GetTableFunctionsNode(currentDB);
				}				
			}

			return retval;
		}

        /// <summary>
        /// Each present part goes on its own line: the owner (only when the server supports
        /// ownership and the owner is non-empty), then the ACL, then the description. Example:
        /// owner "admin", ACL null, description "x" gives "Owner: admin", a newline, then
        /// "Description: x"; with no owner and no ACL it is just "x".
        /// </summary>
        private string GetNodeTooltip(OwnedNamedObject info, string description, string accessControlList)
        {
            var retval = new StringBuilder();
            
            // The "Description: " label is added only when an owner or ACL line may precede it; &&
            // binds tighter than ||, so this reads (ownership and owner) or ACL.
            bool descPrefix = ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.ObjectOwnership) && !string.IsNullOrEmpty(info.Owner) || accessControlList != null;

            if (ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.ObjectOwnership) && !string.IsNullOrEmpty(info.Owner))
            {
                retval.AppendFormat("Owner: {0}", info.Owner);
            }

            // A non-null but empty ACL still produces an "ACL: " line.
            if (accessControlList != null)
            {
                if (retval.Length > 0)
                    retval.AppendLine();

                retval.Append("ACL: ");
                retval.Append(accessControlList);
            }

            if (!string.IsNullOrEmpty(description))
            {
                if (retval.Length > 0)
                    retval.AppendLine();

                if (descPrefix)
                    retval.Append("Description: ");

                retval.Append(description);
            }

            return retval.ToString();
        }

        private string GetNodeTooltip(OwnedNamedObject info, string description)
        {
            return GetNodeTooltip(info, description, null);
        }

        private string GetNodeTooltip(DBObjectInfo info)
        {
            return GetNodeTooltip(info, info.Description, info.AccessControlList);
        }

		/// <summary>
		/// Appends distinct IDs to the caller's list without clearing it, keeping first-seen order;
		/// IDs already present are skipped. The field must hold a long on every Tag, or the cast
		/// throws.
		/// </summary>
		private void GetChildEntityIDs(TreeNode entitiesNode, List<long> entityIDs, FieldInfo field)
		{
			// For these three folder kinds, the entries sit one level deeper: each child's first
			// subnode holds the nodes whose Tags carry the IDs. Every child must therefore have at
			// least one subnode.
			bool includesParameters = IsUDFsNode(entitiesNode) || IsWindowFunctionsNode(entitiesNode) || IsAggregatesNode(entitiesNode);
			if (includesParameters)
			{
				foreach (TreeNode parent in entitiesNode.Nodes)
				{
					TreeNode child = parent.Nodes[0];

					foreach (TreeNode node in child.Nodes)
					{
						var id = (long)field.GetValue(node.Tag);

						// Contains is a linear scan, so cost grows with the square of the ID
						// count.
						if (!entityIDs.Contains(id))
						{
							entityIDs.Add(id);
						}
					}
				}
			}
			else
			{
				foreach (TreeNode node in entitiesNode.Nodes)
				{
					var id = (long)field.GetValue(node.Tag);
					if (!entityIDs.Contains(id))
					{
						entityIDs.Add(id);
					}
				}
			}
		}
    }
}
