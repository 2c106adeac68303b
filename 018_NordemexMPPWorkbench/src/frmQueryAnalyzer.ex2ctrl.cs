/*
 * Finds and classifies nodes in the form's database object tree, whose nodes carry NodeTag,
 * DBNodeTag or SchemaNodeTag objects in their Tag. Kind predicates check one node by the kind
 * stored in its tag. Upward walks follow Parent links to find the enclosing group, database,
 * schema or object node, and downward lookups scan only a node's direct children for a kind or a
 * name. Database nodes hang off DatabasesNode either directly or through one level of group nodes,
 * depending on activeGrouping. Per-database folder lookups go through schema nodes when
 * GroupBySchema is set, loading them first if needed, and NodeNeedsData spots folders that still
 * hold only the ObtainingInfoCaption placeholder.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Net;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Содержит в себе работу с деревом
    /// </summary>
    partial class frmQueryAnalyzer
    {

        /// <summary>
        /// Each predicate calls IsNotEmptyTag first and casts the tag only if that passes, so a
        /// node failing that check yields false instead of reaching the cast and kind comparison.
        /// </summary>
        private bool IsOrganizeOnNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_OrganizedOn_root); }

        private bool IsColumnsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_Columns_root); }
        private bool IsTableNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table); }
        private bool IsColumnNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_Column); }
        private bool IsReferencesNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_References_root); }
        private bool IsReferencedByListNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_ReferencedBy_root); }
        private bool IsUniqueKeysNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_UniqueKeys_root); }
        private bool IsZoneMapsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_RowZoneMaps_root); }

        private bool IsUsersNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Users_root); }
        private bool IsGroupsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Groups_root); }

        /// <summary>
        /// Singular names test an object kind and plural names test the kind of the folder holding
        /// those objects; of the predicates in this group, only the folder ones take part in
        /// NodeNeedsData.
        /// </summary>
        private bool IsScalarFunctionNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_ScalFunc); }
        private bool IsScalarFunctionsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_ScalFuncs_root); }
        private bool IsSystemScalarFunctionNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_SysScalFunc); }
        private bool IsSystemScalarFunctionsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_SysScalFuncs_root); }
        private bool IsTableFunctionNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_TableFunc); }
        private bool IsTableFunctionsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_TableFuncs_root); }
        private bool IsSystemTableFunctionNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_SysTableFunc); }
        private bool IsSystemTableFunctionsNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_SysTableFuncs_root); }

        private bool IsIndexNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Index); }
        private bool IsIndexesNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Indexes_root); }
        private bool IsTriggerNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Trigger); }
        private bool IsTriggersNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Triggers_root); }
        private bool IsCheckNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_Check); }
        private bool IsChecksNode(TreeNode node) { return IsNotEmptyTag(node) && ((node.Tag as NodeTag).kind == NodeKind.Teradata_Table_Checks_root); }

        /// <summary>
        /// Unlike the predicates above, these cast the tag's kind to int and compare it with
        /// TDNodeKind constants, so they match on the numeric value of the kind rather than on a
        /// NodeKind member.
        /// </summary>
        private bool IsFileSpaceNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_FileSpace); }
        private bool IsFileSpacesNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_FileSpace_root); }
        private bool IsTableSpaceNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_TableSpace); }
        private bool IsTableSpacesNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_TableSpace_root); }
        private bool IsResourceQueueNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_ResourceQueue); }
        private bool IsResourceQueuesNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_ResourceQueue_root); }

        /// <summary>
        /// Partition predicates use the same integer comparison against TDNodeKind as the space and
        /// queue predicates above.
        /// </summary>
        private bool IsTablePartitionNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_Table_Partition); }
        private bool IsTablePartitionsNode(TreeNode node) { return IsNotEmptyTag(node) && ((int)(node.Tag as NodeTag).kind == TDNodeKind.Teradata_Table_Partition_root); }

        /// <summary>
        /// Ищет узел группы, которой принадлежит node
        /// </summary>        
        private TreeNode GetDbGroupNode(TreeNode node)
        {
            // The walk starts at node itself, so a group node passed in is returned as is; null
            // comes back when the root is passed without meeting a NodeTag of the database group
            // kind.
            for (TreeNode key = node; (key != null); key = key.Parent)
                if ((key.Tag != null) && key.Tag is NodeTag && (key.Tag as NodeTag).kind == NodeKind.Teradata_DatabaseGroup)
                    return key;

            return null;
        }

        /// <summary>
        /// Ищет узел с объектом DBNodeTag, которому принадлежит node
        /// </summary>    
        private TreeNode GetDbNode(TreeNode node)
        {
            // Same upward walk, but it matches on the tag's type rather than its kind: the first
            // node, node itself included, whose Tag is a DBNodeTag, or null if there is none up to
            // the root.
            for (TreeNode key = node; (key != null); key = key.Parent)
                if ((key.Tag != null) && key.Tag is DBNodeTag)
                    return key;

            return null;            
        }

        /// <summary>
        /// Возвращает список узлов содержащих информацию о всех базах.
        /// </summary>    
        private List<TreeNode> GetAllDBNodes()
        {
            // The list is always created, so callers get an empty list rather than null when
            // DatabasesNode has no children.
            List<TreeNode> nodes = new List<TreeNode>();

            // Without active grouping, the database nodes are the direct children of
            // DatabasesNode.
            if (activeGrouping == null)
            {
                foreach (TreeNode key in DatabasesNode.Nodes)
                    nodes.Add(key);
            }
            else
            {
                // With grouping, the direct children of DatabasesNode are group nodes and their
                // children are the database nodes, so two levels are flattened into one list; a
                // group with no children adds nothing.
                foreach (TreeNode key1 in DatabasesNode.Nodes)
                { 
                    foreach (TreeNode key2 in key1.Nodes)
                        nodes.Add(key2);
                }
            }
        
            return nodes;
        }

        /// <summary>
        /// Возвращает список узлов с информацией о базах по идентификатору базы.
        /// </summary>    
        private List<TreeNode> GetDbNodes(long databaseID)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            
            List<TreeNode> all = GetAllDBNodes();

            if (all != null)
            {
                // Every node whose DBNodeTag id equals databaseID is kept, so the result may hold
                // more than one node, and it is an empty list, not null, when none match.
                foreach (TreeNode key in all)
                    if ((key.Tag != null) && key.Tag is DBNodeTag && (key.Tag as DBNodeTag).id == databaseID)
                        nodes.Add(key);
            }

            return nodes;                        
        }
        /// <summary>
        /// Возвращает список узлов с информацией о базах по имени базы.
        /// </summary>        
        private List<TreeNode> GetDbNodes(string dbName, bool ignoreCase)
        {
            List<TreeNode> dbs = GetAllDBNodes();
            List<TreeNode> nodes = new List<TreeNode>();
            // Keeps every database node whose DBNodeTag name compares equal under the chosen case
            // rule; nodes whose tags are of other types are skipped by the is check.
            foreach (TreeNode key in dbs)
                if ((key.Tag != null) && key.Tag is DBNodeTag && (string.Compare((key.Tag as DBNodeTag).Name, dbName, ignoreCase)) == 0)
                    nodes.Add(key);

            // Unlike the id overload, a name search with no match returns null, so callers,
            // including the overload below, must test for null.
            if (nodes.Count == 0) nodes = null;

            return nodes;
        }

        /// <summary>
        /// Возвращает список узлов с информацией о базах по имени базы.
        /// </summary>        
        private List<TreeNode> GetDbNodes(string dbName)
        {
            // An exact-case match is tried first, and a case-insensitive one only when nothing
            // matched. If databases "Sales" and "SALES" both exist, asking for "SALES" returns
            // just that node, while asking for "sales" finds no exact match and returns both.
            List<TreeNode> nodes = GetDbNodes(dbName, false);
            if (nodes == null || nodes.Count == 0)
                nodes = GetDbNodes(dbName, true);
            return nodes;
        }

        private TreeNode GetSchemaNode(TreeNode node)
        {
            // Returns the nearest node, node itself included, whose Tag is a SchemaNodeTag, or
            // null if the walk reaches the root without one.
            for (TreeNode key = node; (key != null); key = key.Parent)
                if ((key.Tag != null) && key.Tag is SchemaNodeTag)
                    return key;

            return null;                        
        }

        private TreeNode GetChildNode(TreeNode node, NodeKind kind)
        {
            // Returns the first direct child whose tag kind matches, or null; grandchildren are
            // not searched. Children are expected to carry a NodeTag or no tag, since the explicit
            // cast below accepts only those, and an untagged child is skipped by the null check.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                NodeTag tag = (NodeTag)node.Nodes[i].Tag;
                if (tag!=null && tag.kind == kind)
                    return node.Nodes[i];
            }
            return null;
        }

        private List<TreeNode> GetDBChildNodes(TreeNode dbNode, NodeKind kind)
        {
            List<TreeNode> result = null;
            TreeNode child;

            // With schema grouping, the requested folder lives under each schema node, so there
            // can be one such folder per schema, and all of them are collected.
            if (GroupBySchema)
            {
                // A database node still showing only the placeholder is filled with its schema
                // nodes before its children are scanned.
                if (NodeNeedsData(dbNode))
                    PopulateSchemas(dbNode);

                // Checked again after population: if the node still holds only the placeholder,
                // its children are not scanned and the result stays null.
                if (!NodeNeedsData(dbNode))
                {
                    foreach (TreeNode scNode in dbNode.Nodes)
                    {
                        child = GetChildNode(scNode, kind);
                        if (child != null)
                        {
                            // The list is created only when a first match is found, so the method
                            // returns null rather than an empty list when no schema holds the
                            // folder.
                            if (result == null)
                                result = new List<TreeNode>();
                            result.Add(child);
                        }
                    }
                }
            }
            else
            {
                // Without schema grouping, the folder is a direct child of the database node,
                // giving a list of at most one node, or null if it is absent.
                TreeNode tables = GetChildNode(dbNode, kind);
                if (tables != null)
                {
                    result = new List<TreeNode>();
                    result.Add(tables);
                }
            }
            
            return result;       		
        }

        /// <summary>
        /// The single-node getters look only at dbNode's direct children whatever GroupBySchema
        /// says; the plural forms go through GetDBChildNodes and so also find folders under schema
        /// nodes.
        /// </summary>
        private TreeNode GetTablesNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Tables_root);
        }
        private List<TreeNode> GetTablesNodes(TreeNode dbNode)
        {            
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Tables_root);;
		}

        private TreeNode GetViewsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Views_normal_root);            
        }
        private List<TreeNode> GetViewsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Views_normal_root);
        }

        private TreeNode GetSequencesNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Sequences_Root);
        }
        private List<TreeNode> GetSequencesNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Sequences_Root);
        }

        private TreeNode GetSPsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_SPs_Root);         
        }
        private List<TreeNode> GetSPsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_SPs_Root);
        }
       
        private TreeNode GetSystemSPsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_SystemSPs_Root);
        }
        private List<TreeNode> GetSystemSPsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_SystemSPs_Root);
        }

        private TreeNode GetLibrariesNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Lib_Root);            
        }
        private List<TreeNode> GetLibrariesNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Lib_Root);
        }

        private TreeNode GetUDFsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Udfs_Root);            
        }
        private List<TreeNode> GetUDFsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Udfs_Root);
        }

        private TreeNode GetWindowFunctionsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Udw_Root);
        }
        private List<TreeNode> GetWindowFunctionsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Udw_Root);
        }

        private TreeNode GetAggregatesNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Udas_Root);
        }
        private List<TreeNode> GetAggregatesNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Udas_Root);
        }

        private TreeNode GetSynonymsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Syn_Root);
        }
        private List<TreeNode> GetSynonymsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Syn_Root);
        }

        private TreeNode GetExtTablesNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Tables_foreign_root);
        }
        private List<TreeNode> GetExtTablesNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Tables_foreign_root);
        }

        private TreeNode GetMatViewsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_Views_materialized_root);
        }
        private List<TreeNode> GetMatViewsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_Views_materialized_root);
        }

        private TreeNode GetScalarFunctionsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_ScalFuncs_root);
        }
        private List<TreeNode> GetScalarFunctionsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_ScalFuncs_root);
        }

        private TreeNode GetSystemScalarFunctionsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_SysScalFuncs_root);
        }
        private List<TreeNode> GetSystemScalarFunctionsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_SysScalFuncs_root);
        }

        private TreeNode GetTableFunctionsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_TableFuncs_root);
        }
        private List<TreeNode> GetTableFunctionsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_TableFuncs_root);
        }

        private TreeNode GetSystemTableFunctionsNode(TreeNode dbNode)
        {
            return GetChildNode(dbNode, NodeKind.Teradata_SysTableFuncs_root);
        }
        private List<TreeNode> GetSystemTableFunctionsNodes(TreeNode dbNode)
        {
            return GetDBChildNodes(dbNode, NodeKind.Teradata_SysTableFuncs_root);
        }

        
        private TreeNode FindNamedNode(TreeNode parentNode, string owner, string name, bool ignoreCase)
        {
            // Only direct children of parentNode are checked, and the first one whose schema and
            // name both match is returned.
            foreach (TreeNode key in parentNode.Nodes)
            {
                if ((key.Tag != null) && key.Tag is NodeTag)
                {
                    // A null or empty owner acts as a schema wildcard, so only the name is
                    // compared; owner "" with name "T1" matches a T1 in any schema, whichever
                    // comes first among the children.
                    if (string.IsNullOrEmpty(owner) || (string.Compare((key.Tag as NodeTag).Schema, owner, ignoreCase) == 0))
                        if ((string.Compare((key.Tag as NodeTag).Name, name, ignoreCase) == 0))
                            return key;
                }
            }
            
            return null;
        }

        private TreeNode FindNamedNode(TreeNode parentNodes, string owner, string name)
        {
            // Same exact-then-case-insensitive order as the name-based GetDbNodes, but returning
            // one node: with children "Orders" and "ORDERS", a search for "orders" finds no exact
            // match and then returns whichever of the two comes first.
            TreeNode node = FindNamedNode(parentNodes, owner, name, false);
            if (node == null)
                node = FindNamedNode(parentNodes, owner, name, true);
            return node;
        }

        /// <summary>
        /// Возвращает ближайший узел (сам node или его предка),
        /// относящийся к объекту базы или к корню группы объектов.
        /// Если такого узла нет, возвращает null.
        /// </summary>
        private TreeNode GetParentObjectNode(TreeNode node)
        {            
            // Walks up from node itself and stops at the first node whose kind is in the list
            // below, which holds both object kinds and their folder kinds. A column kind is not
            // listed, nor is the columns folder, so from a column under a table's column folder
            // the walk passes both and returns the table node.
            for (TreeNode key = node; (key != null); key = key.Parent)
            {
                if (key.Tag != null && key.Tag is NodeTag)
                {
                    // Any kind not listed is treated as an intermediate node and the walk
                    // continues to its parent; null comes back if no listed kind lies above.
                    switch ((key.Tag as NodeTag).kind)
                    {
                        case NodeKind.Teradata_Identities:
                        case NodeKind.Teradata_Tables_root:
                        case NodeKind.Teradata_Table:
                        case NodeKind.Teradata_Tables_root_1:
                        case NodeKind.Teradata_Tables_root_2:
                        case NodeKind.Teradata_Tables_foreign_root:
                        case NodeKind.Teradata_Table_foreign:
                        case NodeKind.Teradata_Tables_root_3:
                        case NodeKind.Teradata_Tables_root_13:
                        case NodeKind.Teradata_Views_normal_root:
                        case NodeKind.Teradata_View_normal:
                        case NodeKind.Teradata_Views_materialized_root:
                        case NodeKind.Teradata_View_materialized:
                        case NodeKind.Teradata_Tables_root_14:
                        case NodeKind.Teradata_Tables_root_15:
                        case NodeKind.Teradata_Tables_root_16:
                        case NodeKind.Teradata_Tables_root_17:
                        case NodeKind.Teradata_Sequences_Root:
                        case NodeKind.Teradata_Sequence:
                        case NodeKind.Teradata_SPs_Root:
                        case NodeKind.Teradata_SP:
                        case NodeKind.Teradata_SystemSPs_Root:
                        case NodeKind.Teradata_SystemSP:
                        case NodeKind.Teradata_Lib_Root:
                        case NodeKind.Teradata_Udfs_Root:
                        case NodeKind.Teradata_Udf:
                        case NodeKind.Teradata_Udas_Root:
                        case NodeKind.Teradata_Uda:
                        case NodeKind.Teradata_Udw_Root:
                        case NodeKind.Teradata_Udw:
                        case NodeKind.Teradata_Syn_Root:
                        case NodeKind.Teradata_Syn:
                        case NodeKind.Teradata_ScalFuncs_root:
                        case NodeKind.Teradata_ScalFunc:
                        case NodeKind.Teradata_TableFuncs_root:
                        case NodeKind.Teradata_TableFunc:
                        case NodeKind.Teradata_SysScalFuncs_root:
                        case NodeKind.Teradata_SysScalFunc:
                        case NodeKind.Teradata_SysTableFuncs_root:
                        case NodeKind.Teradata_SysTableFunc:
                        case NodeKind.Teradata_FileSpace_root:
                        case NodeKind.Teradata_FileSpace:
                        case NodeKind.Teradata_ResourceQueue_root:
                        case NodeKind.Teradata_ResourceQueue:
                            return key;
                    }
                }
            }

            return null;
        }

        private NodeTag GetParentObjectTag(TreeNode node)
        {
            // Returns the tag of the enclosing object or folder node found by GetParentObjectNode,
            // or null when there is none.
            TreeNode parent = GetParentObjectNode(node);
            if (parent != null)
                return parent.Tag as NodeTag;

            return null;    
        }
        private NodeKind GetParentObjectKind(TreeNode node)
        {
            NodeTag tag = GetParentObjectTag(node);
            if (tag != null)
                return tag.kind;
            
            // NN_none marks "no enclosing object", which lets callers compare or switch on the
            // result without a null check.
            return NodeKind.NN_none; 
        }

        private TreeNode GetColumnsNode(TreeNode tableNode)
        {
            // Scans the direct children like GetChildNode, but uses an as cast, and returns the
            // first child of the columns-folder kind or null; the next two methods repeat this for
            // the distribution and organisation folders.
            for (int i = 0; i < tableNode.Nodes.Count; i++)
                if ((tableNode.Nodes[i].Tag != null) && 
                    ((tableNode.Nodes[i].Tag as NodeTag).kind == NodeKind.Teradata_Table_Columns_root))                    
                    return tableNode.Nodes[i];
            return null;
        }

        private TreeNode GetDistribNode(TreeNode tableNode)
        {
            for (int i = 0; i < tableNode.Nodes.Count; i++)
                if ((tableNode.Nodes[i].Tag != null) &&
                    ((tableNode.Nodes[i].Tag as NodeTag).kind == NodeKind.Teradata_Table_DistributedOn_root))
                    return tableNode.Nodes[i];
            return null;
        }

        private TreeNode GetOrganizeNode(TreeNode tableNode)
        {
            for (int i = 0; i < tableNode.Nodes.Count; i++)
                if ((tableNode.Nodes[i].Tag != null) &&
                    ((tableNode.Nodes[i].Tag as NodeTag).kind == NodeKind.Teradata_Table_OrganizedOn_root))
                    return tableNode.Nodes[i];
            return null;
        }

        /// <summary>
        /// Parents from current trvDB.SelectedNode
        /// </summary>    
        private void GetTableTagFromTag(out TableNodeTag tableTag, out DBNodeTag dbTag)
        {
            // Both outputs are cleared first, so any selection whose nearest object is not a table
            // leaves the caller with two nulls.
            tableTag = null;
            dbTag = null;
            // The result depends on the current trvDB.SelectedNode; a selected column, for
            // example, resolves through GetParentObjectTag to its table's tag.
            NodeTag aTag = GetParentObjectTag(trvDB.SelectedNode);
            if (aTag is TableNodeTag)
            {
                tableTag = aTag as TableNodeTag;
                TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
                // The table's database tag is read from the nearest DBNodeTag ancestor of the
                // selection, which relies on every table node sitting below a database node.
                dbTag = dbNode.Tag as DBNodeTag;
            }
        }    

        private bool NodeNeedsData(TreeNode node)
        {
            // Only DatabasesNode itself and the folder-like kinds listed here are loaded on
            // demand; for any other node the method returns false without looking at its children.
            if ((node == DatabasesNode) ||
                IsDBNode(node) || 
                IsTablesNode(node) ||
                IsSystemTablesNode(node) ||
                IsExternalTablesNode(node) ||
                IsManagementTablesNode(node) ||
                IsColumnsNode(node) ||
                IsViewsNode(node) ||
                IsMaterializedViewsNode(node) ||
                IsSystemViewsNode(node) ||
                IsManagementViewsNode(node) || 
                IsReferencesNode(node) ||
                IsUniqueKeysNode(node) ||
                IsSequencesNode(node) ||
                IsDistributeOnNode(node) ||
                IsOrganizeOnNode(node) ||
                IsGroupsNode(node) ||
                IsUsersNode(node) ||
                IsSPsNode(node) ||
                IsUDFsNode(node) ||
                IsAggregatesNode(node) ||
                IsSynonymsNode(node) ||
                IsServerNode(node) ||
                IsOperatorsNode(node) ||
                IsSPAsNode(node) ||
                IsZoneMapsNode(node) ||
                IsLibrariesNode(node) || 
                IsSystemSPsNode(node) ||
                IsScalarFunctionsNode(node) ||
                IsTableFunctionsNode(node) ||
                IsSystemScalarFunctionsNode(node) ||
                IsSystemTableFunctionsNode(node) ||
                IsIndexesNode(node) ||
                IsTriggersNode(node) ||
                IsChecksNode(node) ||
                IsFileSpacesNode(node) ||
                IsTableSpacesNode(node) ||
                IsTablePartitionsNode(node) ||
                IsWindowFunctionsNode(node) ||
                IsDataTypesNode(node) ||
                IsResourceQueuesNode(node) ||
                IsReferencedByListNode(node)
                )
            {
                // A node counts as not yet loaded only when its sole child is the
                // ObtainingInfoCaption placeholder; a loaded folder with one real child, an empty
                // folder or one with several children returns false.
                if (node.Nodes.Count == 1)
                {
                    return node.Nodes[0].Text == ObtainingInfoCaption;
                }
            }
            return false;
        }
     }
 }
