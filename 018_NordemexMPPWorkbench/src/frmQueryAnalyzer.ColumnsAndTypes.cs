/*
 * Fills the query analyzer's database tree with child nodes for operators, data types, table
 * columns, foreign-key references and unique keys, each read from the server when the method is
 * called. Each Populate method finds the owning database node and builds a connection string for
 * that database. It then fetches the entity list, either through the shared allObjects store or
 * through a schema helper created and disposed in the method, and rebuilds the target node's
 * children with tags, icons, tooltips and context menus. All of them show a wait cursor that a
 * finally block restores, and they log any caught exception and show it in a message box. Their
 * bool result turns true as soon as the fetch succeeds, so a later failure while building nodes
 * still returns true. The Version property reads the server version once, caches it, and hands it
 * to every helper query.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Workbench;
using System.Linq;

namespace Nordemex.MPP.Workbench
{
    using Nordemex.MPP.Common.Licensing;
    using Microsoft.Win32;


    public partial class frmQueryAnalyzer : Form
    {
        #region Get related objects
        /// <summary>
        /// Operators are grouped by name: each new name gets a name node with an overloads node
        /// under it, and each overload gets a child under that overloads node. Returns false when
        /// opsNode is null or the fetch throws.
        /// </summary>
        private bool PopulateOperators(TreeNode opsNode) {
            
            bool ok = false;
            if (opsNode != null) {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    TreeNode dbTN = GetDbNode(opsNode);
                    Int64 dbId = ((dbTN.Tag as DBNodeTag).id);
                    NodeKind kind = NodeKind.kindOPERATOR;
                    // With no database node the form's ConnectionString is used; otherwise a
                    // connection string is built for the database name, resolved under the
                    // server's lower-case and case-sensitivity rules.
                    string cs = dbTN == null ? ConnectionString : GetConnectionString(((dbTN.Tag as DBNodeTag) as OwnedNamedObject).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    List<OperatorInfo> ops = allObjects.GetOperators(dbId, kind, cs, false);
                    // The flag is set before the tree is touched, so an exception while building
                    // nodes still leaves it true.
                    ok = true;
                    // Children are cleared only after a successful fetch, so a failed fetch leaves
                    // the previous subtree in place.
                    opsNode.Nodes.Clear();
                    // op holds the previous operator's name. Only adjacent entries with the same
                    // name share a group, because each name is compared against op alone.
                    string op = string.Empty;
                    TreeNode opNode = null;
                    TreeNode schemaNode = GetSchemaNode(opsNode);
                    // A null schema name is passed to ConformsToSchema when the operators node has
                    // no schema node above it.
                    string schemaName = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                    int count = 0;
                    if (ops != null) {
                        foreach (OperatorInfo o in ops) {
                            if (ConformsToSchema(o, schemaName)) {
                                count++;
                                // The comparison is ordinal and case-sensitive. Starting op as
                                // empty means the first operator always opens a group, unless its
                                // name is empty.
                                if (string.Compare(o.Name, op) != 0) {
                                    op = o.Name;
                                    TreeNode on = new TreeNode(o.Name);
                                    on.Tag = new NodeTag(NodeKind.kindOPERATORNAME, string.Empty);
                                    // If no image is registered for kindOPERATORALIAS, -1 is used
                                    // as the index.
                                    on.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.kindOPERATORALIAS) ? EntityImageIndexes[NodeKind.kindOPERATORALIAS] : -1;
                                    on.SelectedImageIndex = on.ImageIndex;
                                    opsNode.Nodes.Add(on);
                                    // The overloads node copies the parent operators node's icon,
                                    // and every overload beneath it copies this icon in turn.
                                    opNode = new TreeNode(OverloadsNodeText);
                                    opNode.ImageIndex = opsNode.ImageIndex;
                                    opNode.SelectedImageIndex = opsNode.SelectedImageIndex;
                                    opNode.Tag = new NodeTag(NodeKind.kindOPERATOROVERLOADS, string.Empty);
                                    on.Nodes.Add(opNode);
                                }
                                // An overload with left type A and an empty right type is labelled
                                // "(A) AND (NULL)".
                                TreeNode n = opNode.Nodes.Add(string.Format("({0}) AND ({1})", o.Left.Length == 0 ? "NULL" : o.Left, o.Right.Length == 0 ? "NULL" : o.Right));
                                // The tag keeps every field of the operator, so later handlers can
                                // read it from the node without querying the server again.
                                n.Tag = new OperatorNodeTag(string.Empty, string.Empty, o.Name, o.Left, o.Right, o.Result, o.Code, o.Kind, o.Description, o.NumArgs);
                                n.ImageIndex = opNode.ImageIndex;
                                n.SelectedImageIndex = n.ImageIndex;
                                n.ToolTipText = GetNodeTooltip(o, o.Description);
                                // A return-value branch is added only when the operator reports a
                                // result type.
                                if (!string.IsNullOrEmpty(o.Result)) {
                                    TreeNode retN = n.Nodes.Add(ReturnValueNodeText);
                                    retN.Tag = new NodeTag(NodeKind.kindOPERATORRETURNVALUE, string.Empty);
                                    TreeNode resN = retN.Nodes.Add(o.Result.Length == 0 ? "NULL" : o.Result);
                                    resN.Tag = new NodeTag(NodeKind.kindOPERATORRESULT, string.Empty);
                                    resN.ImageIndex = 3;
                                    resN.SelectedImageIndex = resN.ImageIndex;
                                }
                                // Every overload gets a Characteristics branch with exactly two
                                // property leaves, Code and Kind.
                                TreeNode charN = n.Nodes.Add("Characteristics");
                                charN.Tag = new NodeTag(NodeKind.kindOPERATORCHARACTERISTICS, string.Empty);
                                TreeNode subN = charN.Nodes.Add(string.Format("Code: {0}", o.Code));
                                subN.Tag = new NodeTag(NodeKind.kindOPERATORPROPERTY, string.Empty);
                                subN.ImageIndex = 3;
                                subN.SelectedImageIndex = subN.ImageIndex;
                                subN = charN.Nodes.Add(string.Format("Kind: {0}", o.Kind));
                                subN.Tag = new NodeTag(NodeKind.kindOPERATORPROPERTY, string.Empty);
                                subN.ImageIndex = 3;
                                subN.SelectedImageIndex = subN.ImageIndex;
                            }
                        }
                    }
                    // The count passed up is the number of overloads that passed the schema
                    // filter, not the number of distinct names.
                    UpdateParentEntityCount(opsNode, count);
                }
                catch (Exception x) {
                    Utilities.Log.error(x);
                    MessageBox.Show(MdiParent, x.Message, "Error reading operator list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ok;
        }

        /// <summary>
        /// Lists the database's data types that pass the schema filter. AddDataType adds each one,
        /// and it can nest base-type and element-type nodes beneath it.
        /// </summary>
        private bool PopulateDataTypes(TreeNode dtNode) {
            bool ok = false;
            if (dtNode != null) {

                Cursor.Current = Cursors.WaitCursor;
                try {
                    TreeNode dbTN = GetDbNode(dtNode);
                    Int64 dbId = ((dbTN.Tag as DBNodeTag).id);
                    NodeKind kind = NodeKind.kindDATATYPE;
                    string cs = dbTN == null ? ConnectionString : GetConnectionString(((dbTN.Tag as DBNodeTag) as OwnedNamedObject).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    List<DataTypeInfo> dataTypes = allObjects.GetDataTypes(dbId, kind, cs, false);
                    ok = true;
                    // The list is cleared only after the fetch returns, so a failed read keeps the
                    // old children.
                    dtNode.Nodes.Clear();
                    TreeNode schemaNode = GetSchemaNode(dtNode);
                    string schemaName = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                    int count = 0;
                    if (dataTypes != null) {
                        foreach (DataTypeInfo dt in dataTypes) {
                            if (ConformsToSchema(dt, schemaName)) {
                                count++;
                                // Top-level types get no prefix and no array parent, so their
                                // labels are just the type name.
                                AddDataType(dtNode, dt, string.Empty, null, null);
                            }
                        }
                    }
                    // Only top-level types are counted; base and element nodes added by the
                    // recursion are not.
                    UpdateParentEntityCount(dtNode, count);
                }
                catch (Exception x) {
                    Utilities.Log.error(x);
                    // The exception is logged first, then its message is shown with the MDI parent
                    // as owner. ok is still false here only if the fetch itself threw.
                    MessageBox.Show(MdiParent, x.Message, "Error reading data type list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ok;
        }

        /// <summary>
        /// Adds a node for info under dtNode, then recurses on two branches. A base type becomes a
        /// child labelled "Base: " plus its name. An array element type becomes a child with a
        /// bracket suffix. A null info adds nothing, which also ends the recursion.
        /// </summary>
        private static void AddDataType(TreeNode dtNode, DataTypeInfo info, string prefix, DataTypeInfo inheritsFromInfo, DataTypeInfo parentArrayInfo) {
            if (info != null) {
                int len = 0;
                // The element count is known only when the parent is an array and both lengths are
                // positive. Integer division truncates, so a parent of length 42 with elements of
                // length 4 gives 10.
                if (parentArrayInfo != null && parentArrayInfo.IsArray && parentArrayInfo.TypeLength > 0 && info.TypeLength > 0) {
                    len = parentArrayInfo.TypeLength / info.TypeLength;
                }
                // The bracket suffix appears only on element nodes. A parent of length 40 with
                // element E of length 4 gives "E[10]"; an unknown length gives "E[]".
                TreeNode n = new TreeNode(string.Format("{0}{1}{2}",prefix,info.Name,parentArrayInfo!=null ? string.Format("[{0}]", len > 0 ? len.ToString() : string.Empty) : string.Empty));
                // The formatted name is used as a tooltip only when it adds something beyond the
                // plain name.
                if (!string.IsNullOrEmpty(info.FormattedName) && info.FormattedName != info.Name) {
                    n.ToolTipText = info.FormattedName;
                }
                n.Tag = new NodeTag(NodeKind.kindDATATYPE, string.Empty);
                n.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.kindDATATYPEFORMATTED) ? EntityImageIndexes[NodeKind.kindDATATYPEFORMATTED] : -1;
                n.SelectedImageIndex = n.ImageIndex;
                dtNode.Nodes.Add(n);
                if (info.BaseType != null) {
                    // The base-type call passes a null array parent, so base nodes never get a
                    // bracket suffix.
                    AddDataType(n, info.BaseType, "Base: ", info, null);
                }
                if (info.ArrayElementType != null) {
                    // The array type itself is passed as parentArrayInfo, so the element node can
                    // compute its count from the array's TypeLength.
                    AddDataType(n, info.ArrayElementType, string.Empty, null, info);
                }
            }        
        }

        /// <summary>
        /// Matches column names case-insensitively and returns the Sequence of the first match. It
        /// returns -1 when the list is null or has no match, and callers treat any value above -1
        /// as primary-key membership.
        /// </summary>
        int GetPKFieldIndex(List<PKColumnInfo> list, string columnName) { 
            if (list != null) {
                foreach (PKColumnInfo colInfo in list) {
                    if (string.Compare(colInfo.ColumnName, columnName, true) == 0) {
                        return colInfo.Sequence;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The server version is read through a schema helper on the first access only and cached
        /// in version; later reads do not connect. The first successful read also records a usage
        /// event with the server's full version string.
        /// </summary>
        Nordemex.MPP.Common.VersionInfo Version {
            get {
                if (version == null) {
                    // This sets the form's own Cursor and restores its previous value in finally,
                    // unlike the Populate methods, which use Cursor.Current.
                    Cursor old = this.Cursor;
				    this.Cursor = Cursors.WaitCursor;
				    try {
                        using (Nordemex.MPP.Common.ISchemaHelper hlpr = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(connectionString)) {
					        // If creating the helper or reading the version throws, version stays
					        // null and the next access tries again.
					        version = hlpr.ServerVersion;
                            var features = new System.Collections.Generic.Dictionary<string, string>();
                            features["Server"] = version.FullInfo;
                            Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("QA", "ConnectToDB", features);
                        }
				    }
				    finally {
					    this.Cursor = old;
				    }
                }
				return version;
			}
		}
        
        /// <summary>
        /// Rebuilds a table's columns node and, when given, its distribution and organize nodes
        /// from the same column list. Returns true only when the column list is non-null; a null
        /// list shows a message and leaves the nodes untouched.
        /// </summary>
        private bool PopulateColumns(TreeNode columnsNode, TreeNode tableNode, TreeNode distribNode, TreeNode organizeNode) {
            bool ok = false;
            if (columnsNode != null && tableNode != null) {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    TreeNode dbTN = GetDbNode(tableNode);
                    // Any exception from resolving the database name is outside the inner try. The
                    // outer finally still resets the cursor in that case.
                    string dbName = ((dbTN.Tag as DBNodeTag) as OwnedNamedObject).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try {
				        using (Nordemex.MPP.Common.ISchemaHelper hlpr = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(GetConnectionString(dbName))) {
                            // The table id is passed by ref, so any id the helper writes back is
                            // stored in the table tag. The primary-key query that follows uses
                            // that id.
                            List<Nordemex.MPP.Common.SchemaEntities.ColumnInfo> columns = hlpr.GetColumnsSingleTable(
                                ref (tableNode.Tag as TableNodeTag).id,
                                (tableNode.Tag as TableNodeTag).Schema,
                                (tableNode.Tag as TableNodeTag).Name,
                                 Version,
                                (tableNode.Tag as TableNodeTag).kind);
                            if (columns != null) {
                                List<PKColumnInfo> pkCols
                                    = hlpr.GetPrimaryKeyColumnsSingleTable((tableNode.Tag as TableNodeTag).id, (dbTN.Tag as DBNodeTag).id, (tableNode.Tag as TableNodeTag).Name, Version);
                                ok = true;
                                columnsNode.Nodes.Clear();
                                // The count is the full column list, since columns are not
                                // filtered.
                                UpdateParentEntityCount(columnsNode, columns.Count);
                                Dictionary<long, string> orderedDistribs = new Dictionary<long, string>();
                                Dictionary<long, string> orderedOrganize = new Dictionary<long, string>();
                                bool tableOptionsAdded = false;
                                foreach (Nordemex.MPP.Common.SchemaEntities.ColumnInfo ci in columns) {
                                    string notNull = ci.IsNotNull ? "NOT NULL" : string.Empty;
                                    string autoincr = ci.IsAutoIncrement ? hlpr.GetAutoincrementSpecification(ci) : string.Empty;
                                    // A column id of type int4 that is NOT NULL with default 0
                                    // reads "id (int4 NOT NULL DEFAULT 0)". Case-sensitivity and
                                    // charset clauses follow the closing parenthesis.
                                    string txt = string.Format("{0} ({1}{2}{3}{4}){5}{6}", ci.Name, ci.Type, notNull.Length == 0 ? string.Empty : " " + notNull, autoincr, ci.DefaultValue.Length == 0 ? string.Empty : " DEFAULT " + ci.DefaultValue, string.IsNullOrEmpty(ci.CaseSensitivityDefinition) ? string.Empty : " " + ci.CaseSensitivityDefinition, string.IsNullOrEmpty(ci.CharsetDefinition) ? string.Empty : " " + ci.CharsetDefinition);
                                    TreeNode n = new TreeNode(txt);
                                    int tableIdxInPK = GetPKFieldIndex(pkCols, ci.Name);
                                    n.Tag = new ColumnNodeTag(ci.Name, ci.Type, notNull, ci.DefaultValue, tableIdxInPK > -1, ci.Description, ci.AttNumber, tableIdxInPK);
                                    // Primary-key columns get image 5 and other columns get 3.
                                    n.ImageIndex = tableIdxInPK < 0 ? 3 : 5;
                                    n.SelectedImageIndex = n.ImageIndex;
                                    if (!string.IsNullOrEmpty(ci.Description)) {
                                        n.ToolTipText = ci.Description;
                                    }
                                    // Table-like owners get the column menu and view-like owners
                                    // get the view-column menu; any other kind leaves the node
                                    // without a context menu.
                                    if ((tableNode.Tag as TableNodeTag).kind == NodeKind.kindTABLE || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindEXTERNALTABLE || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindSYSTABLE || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindFOREIGN) {
                                        n.ContextMenu = pmnuColumn;
                                    }
                                    else if ((tableNode.Tag as TableNodeTag).kind == NodeKind.kindVIEW || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindSYSVIEW || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindMATERIALIZEDVIEW || (tableNode.Tag as TableNodeTag).kind == NodeKind.kindEXTERNALVIEW) {
                                        n.ContextMenu = pmnuViewColumn;
                                    }
                                    // The tableOptionsAdded flag limits the "PK Options" branch to
                                    // one. It goes under the first column in list order whose key
                                    // sequence is above zero, and its options and tablespace come
                                    // from the first entry of the primary-key list.
                                    if (tableIdxInPK > 0 && !tableOptionsAdded) {
                                        tableOptionsAdded = true;
                                        Dictionary<string, string> opts = pkCols[0].Options;
                                        string tableSpace = pkCols[0].TableSpace;
                                        // The branch is created only when there is a tablespace or
                                        // at least one option.
                                        if (!string.IsNullOrEmpty(tableSpace) || (opts != null && opts.Count > 0)) {
                                            TreeNode tableOptionsNode = n.Nodes.Add("PK Options");
                                            tableOptionsNode.Tag = new NodeTag(NodeKind.kindPRIMARYKEYOPTIONS, string.Empty);
                                            if (opts != null && opts.Count > 0) {
                                                foreach (string opt in opts.Keys) {
                                                    string val = opts[opt];
                                                    // An option with an empty value is shown by its name
                                                    // alone; otherwise as "name: value".
                                                    TreeNode subN = tableOptionsNode.Nodes.Add(opt + (string.IsNullOrEmpty(val)?string.Empty : ": " + val));
                                                    subN.Tag = new NodeTag(NodeKind.kindPRIMARYKEYOPTION, string.Empty);
                                                    subN.ImageIndex = tableNode.ImageIndex;
                                                    subN.SelectedImageIndex = tableNode.SelectedImageIndex;
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(tableSpace)) {
                                                TreeNode subN = tableOptionsNode.Nodes.Add(string.Format("Table Space: {0}",   tableSpace));
                                                subN.Tag = new NodeTag(NodeKind.kindPRIMARYKEYOPTION, string.Empty);
                                                subN.ImageIndex = tableNode.ImageIndex;
                                                subN.SelectedImageIndex = tableNode.SelectedImageIndex;
 
                                            }
                                        }
                                    }
                                    // A non-negative DistribOnIndex is the column's position in
                                    // the distribution key. The position and name are recorded for
                                    // the distribution node, and the column is drawn in magenta.
                                    if (distribNode != null && ci.DistribOnIndex > -1) {
                                        orderedDistribs[ci.DistribOnIndex] = ci.Name;
                                        n.ForeColor = Color.Magenta;
                                    }
                                    // Organize positions are collected the same way, but the
                                    // column node is not recoloured.
                                    if (organizeNode != null &&   ci.organizeOnIndex > -1) {
                                        orderedOrganize[ci.organizeOnIndex] = ci.Name;
                                    }
                                    columnsNode.Nodes.Add(n);
                                    // NOT NULL columns are shown in a bold copy of the tree's
                                    // font.
                                    if (notNull.Length > 0) {
                                        n.NodeFont = new Font(trvDB.Font, FontStyle.Bold);
                                        n.Text += string.Empty;
                                    }
                                }
                                // Sorting runs on the native tree handles after all columns are
                                // added. The distribution and organize lists come from the
                                // dictionaries, so they keep key-position order.
                                if (sortColumnsABC) {
                                    Utilities.Tree_SortChildren(trvDB.Handle, columnsNode.Handle, false, null);
                                }
                                if (distribNode != null) {
                                    distribNode.Nodes.Clear();
                                    // Positions are read from 1 through Count, which assumes the
                                    // keys are exactly 1..Count. Keys {1, 2} produce two nodes in
                                    // key order, whatever order the columns arrived in.
                                    for (int i = 1; i <= orderedDistribs.Count; i++) {
                                        TreeNode dn = new TreeNode(orderedDistribs[i]);
                                        dn.ImageIndex = 3;
                                        dn.SelectedImageIndex = dn.ImageIndex;
                                        dn.Tag = new DistribColumnNodeTag(i, orderedDistribs[i], string.Empty);
                                        distribNode.Nodes.Add(dn);
                                    }
                                    // With no distribution columns, one placeholder shows the
                                    // helper's random-distribution text and carries position -1.
                                    if (distribNode.Nodes.Count == 0) {
                                        TreeNode dn = new TreeNode(string.Format("< {0} >", hlpr.DistributeOnRandom));
                                        dn.ImageIndex = 3;
                                        dn.SelectedImageIndex = dn.ImageIndex;
                                        dn.Tag = new DistribColumnNodeTag(-1, string.Empty, string.Empty);
                                        distribNode.Nodes.Add(dn);
                                    }
                                }
                                if (organizeNode != null) {
                                    organizeNode.Nodes.Clear();
                                    for (int i = 1; i <= orderedOrganize.Count; i++) {
                                        TreeNode dn = new TreeNode(orderedOrganize[i]);
                                        dn.ImageIndex = 3;
                                        dn.SelectedImageIndex = dn.ImageIndex;
                                        dn.Tag = new OrganizeColumnNodeTag(i, orderedOrganize[i], string.Empty);
                                        organizeNode.Nodes.Add(dn);
                                    }
                                    // With no organize columns, a "< none >" placeholder with
                                    // position -1 is added.
                                    if (organizeNode.Nodes.Count == 0) {
                                        TreeNode dn = new TreeNode("< none >");
                                        dn.ImageIndex = 3;
                                        dn.SelectedImageIndex = dn.ImageIndex;
                                        dn.Tag = new OrganizeColumnNodeTag(-1, string.Empty, string.Empty);
                                        organizeNode.Nodes.Add(dn);
                                    }
                                }
                            }
                            else {
                                // The message names the table through its display label. ok stays
                                // false.
                                ShowUnableToGetColumnsMessage(tableNode.Tag as TableNodeTag);
                            }
                        }
                    }
                    catch (Exception x) {
                        Utilities.Log.error(x);
                        MessageBox.Show(MdiParent, x.Message, "Error reading column list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ok;
        }

        private void ShowUnableToGetColumnsMessage(TableNodeTag tableTag) {
            MessageBox.Show(MdiParent, string.Format("Unable to obtain a list of columns for the table {0}.\r\n\r\nIt might have been deleted or you have not enough permissions for obtaining this information.", GetDisplayLabel(tableTag)), "Unable to generate a script", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// When getReferncedBy is true, lists foreign keys in other tables that point at this
        /// table; otherwise lists this table's own foreign keys. The helper is disposed before any
        /// node is built.
        /// </summary>
        private bool PopulateReferences(TreeNode relationsNode, TreeNode tableNode, bool getReferncedBy) {
            bool ok = false;
            if (relationsNode != null && tableNode != null) {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    TreeNode dbTN = GetDbNode(tableNode);
                    string dbName = ((dbTN.Tag as DBNodeTag) as OwnedNamedObject).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try {
                        List<Nordemex.MPP.Common.SchemaEntities.FKInfo> fks = null;
                        using (Nordemex.MPP.Common.ISchemaHelper hlpr = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(GetConnectionString(dbName))) {
                            if (getReferncedBy) {
                                fks = hlpr.GetReferencingForeignKeys(
                                    (tableNode.Tag as TableNodeTag)
                                    .id, (dbTN.Tag as DBNodeTag)
                                    .id, Version);
                            } else {
                                fks = hlpr.GetForeignKeysSingleTable(
                                    (tableNode.Tag as TableNodeTag)
                                    .id, (dbTN.Tag as DBNodeTag)
                                    .id, Version);
                            }
				        }
                        // ok turns true once the helper block finishes, even if the helper
                        // returned a null list.
                        ok = true;
                        relationsNode.Nodes.Clear();
                        if (fks != null) {
                            foreach (Nordemex.MPP.Common.SchemaEntities.FKInfo fk in fks) {
                                string pkColumns = string.Empty;
                                string fkColumns = string.Empty;
		                        // Fills the two column lists for the label, formatted under the
		                        // server's case rules.
		                        Nordemex.MPP.Common.SqlUtils.GetFKColumnListStrings(fk, out pkColumns, out fkColumns, IsLowerCaseServer, IsCaseSensitiveServer);

                                // The owner segment is dropped when the schema is the database.
                                // Otherwise it is the other table's owner: the referencing side
                                // when listing incoming keys, the referenced side otherwise.
                                string owner = schemaIsDB ? string.Empty : "." +
                                                       (getReferncedBy ? fk.FkOwner :
                                                       fk.PkOwner);
                                // The other table is named as database, owner and table.
                                string refd = getReferncedBy ? string.Format("{0}{1}.{2}", fk.FkDB, owner, fk.FkTable) : string.Format("{0}{1}.{2}", fk.PkDB, owner, fk.PkTable);
                                // An empty database name leaves a leading dot. With database "",
                                // owner s and table t, ".s.t" becomes "s.t".
                                if (refd.StartsWith(".")) {
                                    refd = refd.Remove(0, 1);
                                }
                                string action = string.Empty;
                                // The action clause is added if either rule is set. A missing rule
                                // shows blank, as in " on update CASCADE on delete ".
                                if (!string.IsNullOrEmpty(fk.OnUpdate) || !string.IsNullOrEmpty(fk.OnDelete)) {
                                    action = string.Format(" on update {0} on delete {1}", fk.OnUpdate, fk.OnDelete);
                                }
                                // An outgoing key reads "fk1 - (a) refs db.s.t(b)". An incoming
                                // key lists this table's key columns first and uses "refd by"
                                // instead.
                                string text = getReferncedBy ? string.Format("{0} - ({1}) refd by {2}({3}){4}", fk.FkName, pkColumns, refd, fkColumns, action) : string.Format("{0} - ({1}) refs {2}({3}){4}", fk.FkName, fkColumns, refd, pkColumns, action);
                                TreeNode n = new TreeNode(text);
                                // In both directions the tag stores the foreign-key name and
                                // fields plus the referenced database, owner, table and fields.
                                n.Tag = new Nordemex.MPP.Common.ReferenceNodeTag(
                                    fk.FkName,
                                    fk.FkFields,
                                    fk.PkDB,
                                    fk.PkOwner,
                                    fk.PkTable,
                                    fk.PkFields,
                                    fk.OnUpdate,
                                    fk.OnDelete,
                                    fk.Description);
                                n.ImageIndex = 5;
                                n.SelectedImageIndex = n.ImageIndex;
                                relationsNode.Nodes.Add(n);
                                if (!string.IsNullOrEmpty(fk.Description)) {
                                    n.ToolTipText = fk.Description;
                                }
				                // The comment menu is attached only when the server supports
				                // comments on constraints. This is checked through
				                // internalSchemaHelper rather than the helper used for the query.
				                if (Nordemex.MPP.Common.ServerFeatureEvaluator.CanCommentOn(internalSchemaHelper, Nordemex.MPP.Common.CommentableObjects.Constraint)) {
					                n.ContextMenu = pmnuComment;
				                }
                            }
                        }
                    }
                    catch (Exception x) {
                        Utilities.Log.error(x);
                        MessageBox.Show(MdiParent, x.Message, "Error reading reference list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ok;
        }

        /// <summary>
        /// Each unique key becomes a node labelled with its name and its column list. Its options
        /// and tablespace, if any, become child nodes.
        /// </summary>
        private bool PopulateUniqueKeys(TreeNode uksNode, TreeNode tableNode) {
            bool ok = false;
            if (uksNode != null && tableNode != null) {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    TreeNode dbTN = GetDbNode(tableNode);
                    string dbName = ((dbTN.Tag as DBNodeTag) as OwnedNamedObject).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try {
                        List<UKColumnsInfo> uks = null;
                        using (Nordemex.MPP.Common.ISchemaHelper hlpr = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(GetConnectionString(dbName))) {
                            uks = hlpr.GetUniqueKeyColumnsSingleTable(
                                (tableNode.Tag as TableNodeTag).id,
                                (dbTN.Tag as DBNodeTag).id, Version);
				        }
                        ok = true;
                        uksNode.Nodes.Clear();
                        if (uks != null) {
                            // fk here is a unique key, not a foreign key.
                            foreach (UKColumnsInfo fk in uks) {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendFormat("{0} (", fk.Name);
                                Dictionary<string, string> opts = null;
                                string tableSpace = string.Empty;
                                // Options and tablespace are overwritten on every column, so the
                                // values shown are the last column's.
                                for (int i = 0; i < fk.Columns.Count; i++) {
                                    Nordemex.MPP.Common.SchemaEntities.PKColumnInfo ci = fk.Columns[i];
                                    opts = ci.Options;
                                    tableSpace = ci.TableSpace;
                                    // Columns are joined with ", " and the last one closes the
                                    // parenthesis. Columns a and b, with b descending, give "uk
                                    // (a, b DESC)".
                                    sb.AppendFormat("{0}{1}{2}", ci.ColumnName, ci.IsDescending?" DESC" : string.Empty, i < fk.Columns.Count - 1 ? ", " : ")");
                                }
                                TreeNode n = new TreeNode(sb.ToString());
                                if (!string.IsNullOrEmpty(fk.Description)) {
                                    n.ToolTipText = fk.Description;
                                }
                                // The tag keeps the key's full column list, including per-column
                                // descending flags.
                                n.Tag = new Nordemex.MPP.Common.UKNodeTag(fk.Name, fk.Columns, fk.Description);
                                n.ImageIndex = 5;
                                n.SelectedImageIndex = n.ImageIndex;
                                uksNode.Nodes.Add(n);
                                bool addOpts = opts != null && opts.Count > 0;
                                bool addSpace = !string.IsNullOrEmpty(tableSpace);
                                // Option and tablespace children are tagged as primary-key
                                // options, the same kind the PK Options branch in PopulateColumns
                                // uses.
                                if (addOpts || addSpace) {
                                    if (addOpts) {
                                        foreach (string opt in opts.Keys) {
                                            string val = opts[opt];
                                            TreeNode subN = n.Nodes.Add(opt + (string.IsNullOrEmpty(val)?string.Empty : ": " + val));
                                            subN.Tag = new NodeTag(NodeKind.kindPRIMARYKEYOPTION, string.Empty);
                                            subN.ImageIndex = tableNode.ImageIndex;
                                            subN.SelectedImageIndex = tableNode.SelectedImageIndex;
                                        }
                                    }
                                    if (addSpace) {
                                        TreeNode subN = n.Nodes.Add(string.Format("Table Space: {0}",   tableSpace));
                                        subN.Tag = new NodeTag(NodeKind.kindPRIMARYKEYOPTION, string.Empty);
                                        subN.ImageIndex = tableNode.ImageIndex;
                                        subN.SelectedImageIndex = tableNode.SelectedImageIndex;
 
                                     }
                                }
                                if (!string.IsNullOrEmpty(fk.Description)) {
                                    n.ToolTipText = fk.Description;
                                }
				                // The comment menu depends on server support for comments on
				                // unique constraints.
				                if (Nordemex.MPP.Common.ServerFeatureEvaluator.CanCommentOn(internalSchemaHelper, Nordemex.MPP.Common.CommentableObjects.UniqueConstraint)) {
					                n.ContextMenu = pmnuComment;
				                }
                            }
                        }
                    }
                    catch (Exception x) {
                        Utilities.Log.error(x);
                        MessageBox.Show(MdiParent, x.Message, "Error reading unique contstraint list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ok;
        }
        #endregion
    }
}
