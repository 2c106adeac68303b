/*
 * Handles the schema designer's context-menu actions for data dictionaries, foreign keys, unique
 * constraints and synonyms, plus schema comparison and DDL export. Each create or edit handler
 * reads the selected tree node or its data row and opens a modal editor. When the editor returns
 * OK, the handler writes to the shared schema dataset ds, updates the tree and stamps
 * lastModifiedTime. The export paths call UpdateDataEntities and then GenerateSQL, which hands the
 * form's entity collections to a provider-specific schema helper. The resulting script goes to the
 * clipboard or to a new tab in an open query analyzer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.CrashRecoverySupport;
using Nordemex.MPP.Common.Extensibility;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Infragistics.Win.UltraWinTree;
using ICSharpCode.SharpZipLib.Zip;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditDDL : Form
    {
        #region Menu processing
        /// <summary>
        /// Builds a data dictionary for a table that has none yet. Dictionaries are tied to tables
        /// by name, so a table is eligible only when no dictionary row carries its Name. The chosen
        /// table's columns become a typed DataTable, which the user fills in frmEditDictionary. On
        /// OK, the whole DataSet is serialized into the new dictionary row.
        /// </summary>
        private void pmnuDictionaryCreate_Click(object sender, EventArgs e)
        {
            // Only the first Databases row is consulted; both tables and dictionaries are read
            // from that one database.
            DBSchemaDataSet.TablesRow[] allTableRows = ds.Databases[0].GetTablesRows();
            DBSchemaDataSet.TablesRow newTable = null;
            if (allTableRows.Length == 0)
            {
                MessageBox.Show(MdiParent, "Data dictionaries can be created for tables that exist in current shema. There are no tables.", "No dictionary can be created", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DBSchemaDataSet.DictionariesRow[] currentDictionaryRows = ds.Databases[0].GetDictionariesRows();
                var currentDictionaries = new List<string>();
                foreach (DBSchemaDataSet.DictionariesRow row in currentDictionaryRows)
                {
                    currentDictionaries.Add(row.Name);
                }

                var possibleTables = new List<DBSchemaDataSet.TablesRow>();
                foreach (DBSchemaDataSet.TablesRow tablesRow in allTableRows)
                {
                    // List.IndexOf uses ordinal string equality, so the match is case-sensitive: a
                    // table "Orders" is still offered when a dictionary named "ORDERS" exists.
                    if (currentDictionaries.IndexOf(tablesRow.Name) < 0)
                    {
                        possibleTables.Add(tablesRow);
                    }
                }

                if (possibleTables.Count == 0)
                {
                    MessageBox.Show(MdiParent, "Data dictionaries are already defined for all tables in this schema.", "No dictionary can be created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Show a dialog prompting for the table to populate
                    using (frmChoseOne frm = new frmChoseOne("Create New Data Dictionary", "Please select a table to populate", possibleTables, "Name", "ID", possibleTables[0].ID))
                    {
                        if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                        {
                            // A null dialog value becomes an empty string before parsing, and
                            // long.MinValue serves as the parse-failure sentinel. Either way
                            // newTable stays null, so nothing is created when no usable ID comes
                            // back.
                            long newConnectionID = StringUtils.StrToLong(StringUtils.Coalesce(frm.Value, string.Empty).ToString(), long.MinValue);
                            if (newConnectionID != long.MinValue)
                            {
                                newTable = ds._Tables.FindByID(newConnectionID);
                            }
                        }
                    }
                    if (newTable != null)
                    {   // create a dictionary containing the columns of the selected table
                        var dictionarySet = new DataSet();
                        DataTable dtable = dictionarySet.Tables.Add();
                        List<DataColumn> primaryKeys = new List<DataColumn>();
                        DBSchemaDataSet.TableColumnsRow[] rows = newTable.GetTableColumnsRows();
                        foreach (DBSchemaDataSet.TableColumnsRow columnsRow in rows)
                        {
                            // Deleted child rows remain in the array until changes are accepted,
                            // and reading their fields would throw, so they are skipped.
                            if (columnsRow.RowState == DataRowState.Deleted)
                            {
                                continue;
                            }
                            int length = -1;
                            string dType = columnsRow.Type;
                            // A column allows nulls when its IsNotNull flag is unset (DBNull) or
                            // explicitly false.
                            bool allowNulls = columnsRow.IsIsNotNullNull() || !columnsRow.IsNotNull;
                            // String is the fallback type; any type not matched below, including
                            // INTERVAL temporals, stays a string column.
                            Type typeToUse = typeof(string);
                            if (DataTypesHelper.IsBooleanType(dType, providerType))
                            {
                                typeToUse = typeof(Boolean);
                            }
                            else if (DataTypesHelper.IsIntegralType(dType))
                            {
                                // Integral types are mapped by the provider's maximum byte size: 1
                                // gives SByte, 2 gives Int16, 8 gives Int64, and any other size,
                                // such as 4, gives Int32.
                                int maxSize = DataTypesHelper.GetMaxDataTypeSize(dType, providerType);
                                switch (maxSize)
                                {
                                    case 1:
                                        typeToUse = typeof(SByte);
                                        break;
                                    case 2:
                                        typeToUse = typeof(Int16);
                                        break;
                                    case 8:
                                        typeToUse = typeof(Int64);
                                        break;
                                    default:
                                        typeToUse = typeof(Int32);
                                        break;
                                }
                            }
                            else if (DataTypesHelper.IsNumericType(dType))
                            {
                                typeToUse = typeof(Double);
                            }
                            else if (DataTypesHelper.IsTemporalType(dType, providerType))
                            {
                                // INTERVAL types count as temporal but describe durations, so they
                                // keep the string mapping instead of DateTime.
                                if (!dType.ToUpper().StartsWith("INTERVAL"))
                                {
                                    typeToUse = typeof(DateTime);
                                }
                            }
                            else if (DataTypesHelper.IsVarchar(dType))
                            {
                                // Only varchar columns get a length. It is applied below only when
                                // positive, so a size of 0 or -1 leaves MaxLength at the
                                // DataColumn default.
                                length = DataTypesHelper.GetDataTypeSize(dType, providerType);
                            }
                            DataColumn column = new DataColumn(columnsRow.Name, typeToUse);
                            column.AllowDBNull = allowNulls;
                            if (length > 0)
                            {
                                column.MaxLength = length;
                            }
                            // A column belongs to the primary key when PKIndex is present and not
                            // negative. Key columns are collected in the order the column rows are
                            // returned, not by PKIndex.
                            bool isKeyColumn = !columnsRow.IsPKIndexNull() && columnsRow.PKIndex > -1;
                            if (isKeyColumn)
                            {
                                primaryKeys.Add(column);
                            }
                            dtable.Columns.Add(column);
                            // PrimaryKey must contain only columns already in the table, so the
                            // assignment has to follow Columns.Add. Reassigning it after every
                            // column leaves the final key covering all key columns seen.
                            if (primaryKeys.Count > 0)
                            {
                                dtable.PrimaryKey = primaryKeys.ToArray();
                            }
                        }

                        using (frmEditDictionary frm = new frmEditDictionary(dictionarySet))
                        {
                            if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                            {   // user clicked OK, now create a dictionary row
                                // Commits the edits made in frmEditDictionary so that every
                                // dictionary row is in the Unchanged state before serialization.
                                dictionarySet.AcceptChanges();
                                var newDictionaryRow = (DBSchemaDataSet.DictionariesRow)ds.Dictionaries.NewRow();
                                // IDs are allocated as one more than the current maximum; for
                                // example, existing IDs 3 and 7 give 8.
                                newDictionaryRow.ID = ds.GetMaxID(ds.Dictionaries) + 1;
                                // The dictionary takes its parent, owner and name from the table,
                                // and the name is what the eligibility check above relies on.
                                newDictionaryRow.ParentID = newTable.ParentID;
                                newDictionaryRow.Owner = newTable.Owner;
                                newDictionaryRow.Name = newTable.Name;
                                using (TextWriter writer = new StringWriter())
                                {
                                    // WriteSchema embeds column types, lengths, nullability and
                                    // the primary key alongside the data, so the dictionary can be
                                    // reloaded with the same structure.
                                    dictionarySet.WriteXml(writer, XmlWriteMode.WriteSchema);
                                    newDictionaryRow.Data = writer.ToString();
                                }
                                ds.Dictionaries.AddDictionariesRow(newDictionaryRow);
                                // Refresh the tree
                                TreeNode DictionariesNode = GetEntitiesNode(NodeKind.Dictionaries);
                                // The new node is selected first, then the category's children are
                                // re-sorted through native handles so it lands in order.
                                TreeNode newDictionaryNode = AddDictionaryNode(DictionariesNode, newDictionaryRow);
                                trvObjects.SelectedNode = newDictionaryNode;
                                Utilities.Tree_SortChildren(trvObjects.Handle, DictionariesNode.Handle, false);
                                // Records when the schema was last changed; every handler in this
                                // file that modifies ds sets it.
                                lastModifiedTime = DateTime.Now;
                            }
                        }
                    }
                }
            }
            // Runs on every path, including the message-box exits and a cancelled dialog, so the
            // control state is refreshed.
            CheckControls();
        }

        /// <summary>
        /// Works out which kind of entity to create from the selected node. For a top-level
        /// category node (no parent kind, level 0), the node's own NodeKind tag is used. Under a
        /// table or view, a NodeKind-tagged child folder overrides the parent kind. Plural folder
        /// kinds are then mapped to singular ones, and only the kinds listed in the switch reach
        /// CreateNewEntity; any other kind does nothing.
        /// </summary>
        private void pmnuNewEntryCreate_Click(object sender, EventArgs e)
        {
            NodeKind tag = GetParentKind(trvObjects.SelectedNode);
            if (tag == NodeKind.Unknown && trvObjects.SelectedNode != null && trvObjects.SelectedNode.Level == 0 &&
                trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is NodeKind)
            {
                // then we are adding a root node
                tag = (NodeKind)trvObjects.SelectedNode.Tag;
            }
            else if (tag == NodeKind.Table || tag == NodeKind.View)
            {
                if (trvObjects.SelectedNode != null && trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is NodeKind)
                {
                    tag = (NodeKind)trvObjects.SelectedNode.Tag;
                }
            }
            // For example, a Synonyms folder yields Synonym. An Unknown result leaves tag
            // unchanged.
            NodeKind singularKind = NodeTag.GetSingularKind(tag);
            if (singularKind != NodeKind.Unknown)
            {
                tag = singularKind;
            }
            switch (tag)
            {
                case NodeKind.Table:
                case NodeKind.View:
                case NodeKind.ExTable:
                case NodeKind.Index:
                case NodeKind.Trigger:
                case NodeKind.Check:
                case NodeKind.Dictionary:
                case NodeKind.ForeignKey:
                case NodeKind.UniqueConstraint:
                case NodeKind.Synonym:
                case NodeKind.MatView:
                case NodeKind.Sequence:
                case NodeKind.UDA:
                case NodeKind.WindowFunc:
                case NodeKind.UDF:
                case NodeKind.SP:
                case NodeKind.ScalarFunc:
                case NodeKind.TableFunc: {
                        CreateNewEntity(tag);
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds a foreign key to the selected table. The new row is prefilled with empty names and
        /// fields, owner "ADMIN", NO ACTION for both update and delete, and the current database as
        /// the referenced database. It is then passed to frmEditFK.
        /// </summary>
        private void pmnuFKCreate_Click(object sender, EventArgs e)
        {
            DataRow row = GetObjectRow(trvObjects.SelectedNode);
            if (row != null && row is DBSchemaDataSet.TablesRow)
            {
                DBSchemaDataSet.TablesRow tablesRow = (DBSchemaDataSet.TablesRow)row;
                DBSchemaDataSet.FKsRow newRow = ds.FKs.NewFKsRow();
                // Uses the same max-plus-one ID scheme as dictionaries.
                newRow.ID = 1 + ds.GetMaxID(ds.FKs);
                newRow.Name = string.Empty;
                newRow.ParentID = tablesRow.ID;
                newRow.Field = string.Empty;
                newRow.PkDB = ds.Databases[0].Name;
                newRow.PkOwner = "ADMIN";
                newRow.PkTable = string.Empty;
                newRow.PkField = string.Empty;
                newRow.OnUpdate = "NO ACTION";
                newRow.OnDelete = "NO ACTION";
                using (frmEditFK frm = new frmEditFK(tablesRow.ID, ds, newRow))
                {
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        // frmEditFK may have added the row to ds already. Adding it only while it
                        // is still Detached avoids adding the same row twice, which would throw.
                        if (newRow.RowState == DataRowState.Detached)
                        {
                            ds.FKs.AddFKsRow(newRow);
                        }
                        TreeNode TableNode = GetParentNode(trvObjects.SelectedNode, NodeKind.Table);
                        using (var schemaHelper = Utilities.CreateSchemaHelper(providerType))
                        {
                            // Rebuilds the table's reference nodes from the dataset. Afterwards,
                            // the ForeignKeys folder is located, selected and expanded.
                            PopulateReferences(tablesRow, TableNode, schemaHelper);
                        }
                        foreach (TreeNode node in TableNode.Nodes)
                        {
                            // Every child of a table node is expected to carry a NodeKind tag; a
                            // child with any other tag would make this cast throw.
                            if ((NodeKind)node.Tag == NodeKind.ForeignKeys)
                            {
                                trvObjects.SelectedNode = node;
                                node.Expand();
                                break;
                            }
                        }
                        // The selection now sits on the ForeignKeys folder, so its table ancestor
                        // is looked up again to refresh that table's DDL.
                        RefreshDDL(GetParentNode(trvObjects.SelectedNode, NodeKind.Table), row);
                        lastModifiedTime = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Edits the foreign key whose FKsRow is stored directly in the selected node's Tag. After
        /// OK, the node label is rebuilt from the edited row, for example "FK_Order - (CustID) refs
        /// dbo.Customers(ID) on update NO ACTION on delete CASCADE". The "dbo." owner prefix
        /// appears only when ShowSchema is on.
        /// </summary>
        private void pmnuFKEdit_Click(object sender, EventArgs e)
        {
            if (trvObjects.SelectedNode != null && trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is DBSchemaDataSet.FKsRow)
            {
                DBSchemaDataSet.FKsRow fkRow = trvObjects.SelectedNode.Tag as DBSchemaDataSet.FKsRow;
                using (frmEditFK frm = new frmEditFK(fkRow.TablesRow.ID, ds, fkRow))
                {
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        string referenced = string.Empty;
                        string columnList = string.Empty;
                        // Fills both strings by reference: the referenced key columns and the
                        // local column list used in the label.
                        ds.GetFKColumnListStrings(fkRow, ref referenced, ref columnList);
                        trvObjects.SelectedNode.Text = string.Format("{0} - ({1}) refs {2}{3}({4}) on update {5} on delete {6}",
                            fkRow.Name, columnList,
                            ShowSchema ? fkRow.PkOwner + "." : string.Empty,
                            fkRow.PkTable, referenced, fkRow.OnUpdate, fkRow.OnDelete);
                        RefreshDDL(GetParentNode(trvObjects.SelectedNode, NodeKind.Table), fkRow.TablesRow);
                        lastModifiedTime = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Only Yes deletes; No and Cancel both leave the foreign key untouched. DataRow.Delete
        /// marks an existing row as Deleted, or removes it at once if it was added in this session.
        /// The tree node is removed separately.
        /// </summary>
        private void pmnuFKDelete_Click(object sender, EventArgs e)
        {
            if (trvObjects.SelectedNode != null && trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is DBSchemaDataSet.FKsRow)
            {
                DBSchemaDataSet.FKsRow fkRow = trvObjects.SelectedNode.Tag as DBSchemaDataSet.FKsRow;
                string fkName = fkRow.Name;
                if (MessageBox.Show(MdiParent, string.Format("Are you sure want to delete the `{0}` FK from this schema?",
                    fkName), "Confirm delete FK", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    fkRow.Delete();
                    trvObjects.SelectedNode.Remove();
                    lastModifiedTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Creates a unique constraint on the selected table. The row gets an ID, an empty name and
        /// the table as parent. This handler never adds newRow to ds itself; PopulateUniqueKeys
        /// rebuilds the constraint nodes from whatever the dataset holds after the dialog closes.
        /// </summary>
        private void pmnuUKCreate_Click(object sender, EventArgs e)
        {
            DataRow row = GetObjectRow(trvObjects.SelectedNode);
            if (row != null && row is DBSchemaDataSet.TablesRow)
            {
                DBSchemaDataSet.TablesRow tablesRow = (DBSchemaDataSet.TablesRow)row;
                DBSchemaDataSet.UniqueConstraintsRow newRow = ds.UniqueConstraints.NewUniqueConstraintsRow();
                newRow.ID = 1 + ds.GetMaxID(ds.UniqueConstraints);
                newRow.Name = string.Empty;
                newRow.ParentID = tablesRow.ID;
                using (frmEditUK frm = new frmEditUK(ds, newRow))
                {
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        TreeNode TableNode = GetParentNode(trvObjects.SelectedNode, NodeKind.Table);
                        using (var schemaHelper = Utilities.CreateSchemaHelper(providerType))
                        {
                            PopulateUniqueKeys(tablesRow, TableNode, schemaHelper);
                        }
                        lastModifiedTime = DateTime.Now;
                        // As with foreign keys, the UniqueConstraints folder is then selected and
                        // expanded. Every child node's Tag must be a NodeKind for this cast.
                        foreach (TreeNode node in TableNode.Nodes)
                        {
                            if ((NodeKind)node.Tag == NodeKind.UniqueConstraints)
                            {
                                trvObjects.SelectedNode = node;
                                node.Expand();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the unique constraint stored in the selected node's Tag, then relabels the node
        /// from the constraint's current columns.
        /// </summary>
        private void pmnuUKEdit_Click(object sender, EventArgs e)
        {
            if (trvObjects.SelectedNode != null && trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is DBSchemaDataSet.UniqueConstraintsRow)
            {
                DBSchemaDataSet.UniqueConstraintsRow ukRow = trvObjects.SelectedNode.Tag as DBSchemaDataSet.UniqueConstraintsRow;
                using (frmEditUK frm = new frmEditUK(ds, ukRow))
                {
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        // Typed DataTable.Select builds its result array with the table's own row
                        // type, which is why this cast succeeds. It returns only the current
                        // column rows of this constraint, ordered by Sequence.
                        var ukCols = ((DBSchemaDataSet.UniqueConstraintColumnsRow[])
                            ds.UniqueConstraintColumns.Select(string.Format("ParentID = {0}", ukRow.ID), "Sequence", DataViewRowState.CurrentRows));
                        StringBuilder sb_ReferencedTable = new StringBuilder();
                        sb_ReferencedTable.AppendFormat("{0} (", ukRow.Name);
                        // Builds a label such as "UK_Orders (A, B)". The closing parenthesis is
                        // appended with the last column, so a constraint with no columns is
                        // labelled "UK_Orders (".
                        for (int i = 0; i < ukCols.Length; i++)
                        {
                            DBSchemaDataSet.UniqueConstraintColumnsRow ukCol = ukCols[i];
                            sb_ReferencedTable.AppendFormat("{0}{1}", ukCol.Name, (i < ukCols.Length - 1) ? ", " : ")");
                        }
                        trvObjects.SelectedNode.Text = sb_ReferencedTable.ToString();
                        RefreshDDL(GetParentNode(trvObjects.SelectedNode, NodeKind.Table), ukRow.TablesRow);
                        lastModifiedTime = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same confirm, delete row, remove node sequence as the foreign-key delete;
        /// only a Yes answer acts.
        /// </summary>
        private void pmnuUKDelete_Click(object sender, EventArgs e)
        {
            if (trvObjects.SelectedNode != null && trvObjects.SelectedNode.Tag != null && trvObjects.SelectedNode.Tag is DBSchemaDataSet.UniqueConstraintsRow)
            {
                DBSchemaDataSet.UniqueConstraintsRow ukRow = trvObjects.SelectedNode.Tag as DBSchemaDataSet.UniqueConstraintsRow;
                string ukName = ukRow.Name;
                if (MessageBox.Show(MdiParent, string.Format("Are you sure want to delete the `{0}` Unique constraint from this schema?",
                    ukName), "Confirm delete Unique Key", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ukRow.Delete();
                    trvObjects.SelectedNode.Remove();
                    lastModifiedTime = DateTime.Now;
                }
            }
        }
        #endregion menu processing

        /// <summary>
        /// Registers this designer with the recovery manager, passing its file name and two
        /// callbacks.
        /// </summary>
        private void frmEditDDL_Load(object sender, EventArgs e)
        {
            RecoveryManager.AddDDLDesigner(this, FileName, GetModifiedQueries, QueriesRecoverySaved);
        }
        #region Verification

        /// <summary>
        /// Compares the in-memory schema with a live database. The connection is chosen in
        /// frmEditConnection. The live database is passed as the existing side and ds as the new
        /// side, and the comparison window opens modelessly under the same MDI parent.
        /// </summary>
        private void pmnuCompareWithDB_Click(object sender, EventArgs e)
        {
            using (frmEditConnection form = new frmEditConnection(Tools.SchemaDesigner))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    frmCompareSchema frmTest = new frmCompareSchema(
                        form.ConnectionString,   // existingDB
                        string.Empty,   // existingFile = string.Empty;
                        null,   // existingDDLMru
                        null,   // existingDBMru
                        string.Empty,   // newDB = string.Empty;
                        string.Empty,   // newFile = string.Empty;
                        ds,   // newDDLStream
                        null)   // newDBDataset
                    { MdiParent = this.MdiParent };
                    frmTest.Show();
                }
            }
        }

        /// <summary>
        /// Same comparison, except that the existing side is a schema file chosen through
        /// dlgOpenDDL instead of a live connection.
        /// </summary>
        private void pmnuCompareWithNHS_Click(object sender, EventArgs e)
        {
            if (dlgOpenDDL.ShowDialog(this) == DialogResult.OK)
            {
                frmCompareSchema frmTest = new frmCompareSchema(
                    string.Empty,   // existingDB = string.Empty;
                    dlgOpenDDL.FileName,   // existingFile = string.Empty;
                    null,   // existingDDLMru
                    null,   // existingDBMru
                    string.Empty,   // newDB = string.Empty;
                    string.Empty,   // newFile = string.Empty;
                    ds,   // newDDLStream
                    null)   // newDBDataset
                { MdiParent = this.MdiParent };
                frmTest.Show();
            }
        }

        #endregion verification

        #region Synonym processing
        /// <summary>
        /// Validates the referenced-object name for a synonym. Trailing whitespace is trimmed, and
        /// a blank value is rejected.
        /// </summary>
        void ValidateSynonymName(Object sender, frmQueryValue.ValidateInputEventArgs e)
        {
            string value = e.Value.TrimEnd();
            e.IsValid = value.Length > 0;
            if (e.IsValid)
            {
                string schema;
                // A dot after the first character means a qualified name, which is split into
                // database, owner and name. Empty database or owner parts pass, while non-empty
                // ones must be valid identifiers. A leading dot (index 0) falls to the bare-name
                // branch, where the whole text is checked as one identifier.
                if (value.IndexOf('.') > 0)
                {
                    string db;
                    string owner;
                    SqlUtils.SplitIdentifier(value, out db, out owner, out schema);
                    bool isValidDb = string.IsNullOrEmpty(db);
                    if (!isValidDb)
                    {
                        isValidDb = SqlUtils.IsValidIdentifier(db);
                    }
                    bool isValidOwner = string.IsNullOrEmpty(owner);
                    if (!isValidOwner)
                    {
                        isValidOwner = SqlUtils.IsValidIdentifier(owner);
                    }
                    bool isValidSchema = SqlUtils.IsValidIdentifier(schema);
                    e.IsValid = isValidDb && isValidOwner && isValidSchema;
                    if (!e.IsValid)
                    {
                        e.ErrorMessage = string.Format("`{0}` is not a valid schema name.", owner);
                    }
                }
                else
                {
                    schema = value;
                    e.IsValid = SqlUtils.IsValidIdentifier(value);
                    if (!e.IsValid)
                    {
                        e.ErrorMessage = string.Format("`{0}` is not a valid SQL object name.", value);
                    }
                }
            }
            else
            {
                e.ErrorMessage = "The object name cannot be blank.";
            }
        }

        /// <summary>
        /// Creates a synonym in two prompts. The first asks for the synonym's own name, returning
        /// the owner separately through ownerName. The second asks for the referenced object,
        /// checked through ValidateSynonymName. An empty name from the first prompt ends the
        /// operation.
        /// </summary>
        private void pmnuSynonymCreate_Click(object sender, EventArgs e)
        {
            string ownerName;
            string newName = PromptForNewObjectName(
                "Create New Synonym",
                "New Synonym Name (either bare name or schema.name)",
                NodeKind.Synonym, out ownerName);
            if (!string.IsNullOrEmpty(newName))
            {
                using (var form = new frmQueryValue(
                    "Specify Object Name",
                    "The referenced object name (can be fully qualified)",
                    string.Empty, false))
                {
                    form.ValidateInput += ValidateSynonymName;

                    if (form.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        string explodedDatabase;
                        string explodedOwner;
                        string explodedName;
                        // The referenced name is split into database, owner and object parts.
                        // These are stored in separate columns of the new row, whose ID is one
                        // more than the current maximum and whose owner appears twice.
                        SqlUtils.SplitIdentifier(form.Value, out explodedDatabase, out explodedOwner, out explodedName);

                        // ADD ROW
                        DBSchemaDataSet.SynonymsRow newRow = ds.Synonyms.AddSynonymsRow(
                            ds.GetMaxID(ds.Synonyms) + 1, ds.Databases[0],
                             ownerName,
                            newName, string.Empty, explodedDatabase, explodedOwner, explodedName, ownerName);

                        // REFRESH THE TREE
                        TreeNode SynonymsNode = GetEntitiesNode(NodeKind.Synonyms);
                        // The new node is selected and the Synonyms category re-sorted, mirroring
                        // the dictionary path.
                        TreeNode newSynonymNode = AddSynonymNode(SynonymsNode, newRow);
                        trvObjects.SelectedNode = newSynonymNode;
                        Utilities.Tree_SortChildren(trvObjects.Handle, SynonymsNode.Handle, false);
                        lastModifiedTime = DateTime.Now;
                    }
                }
            }
            CheckControls();
        }

        /// <summary>
        /// Edits a synonym's target. The current reference is first rebuilt as dotted text,
        /// skipping the separator after an empty database. For example, "" + "dbo" + "orders" gives
        /// "dbo.orders", and "sales" + "" + "t" gives "sales..t".
        /// </summary>
        private void pmnuSynonymEdit_Click(object sender, EventArgs e)
        {
            DataRow sourceRow = GetObjectRow(trvObjects.SelectedNode);
            if (sourceRow != null && sourceRow is DBSchemaDataSet.SynonymsRow)
            {
                DBSchemaDataSet.SynonymsRow synonymRow = (DBSchemaDataSet.SynonymsRow)sourceRow;
                string originalRefName = synonymRow.RefDB;
                originalRefName += (synonymRow.RefDB.Length > 0 ? "." : string.Empty) + synonymRow.RefOwner;
                originalRefName += (originalRefName.Length > 0 ? "." : string.Empty) + synonymRow.RefName;
                using (var form = new frmQueryValue(
                    "Specify Object Name",
                    "The referenced object name (can be fully qualified)",
                    originalRefName, false))
                {
                    form.ValidateInput += ValidateSynonymName;

                    // The row changes only when the entered text differs. string.Compare is
                    // case-sensitive, so a change of case alone counts as an edit.
                    if (form.ShowDialog(MdiParent) == DialogResult.OK && (string.Compare(originalRefName, form.Value) != 0))
                    {
                        string explodedDatabase;
                        string explodedOwner;
                        string explodedName;
                        SqlUtils.SplitIdentifier(form.Value, out explodedDatabase, out explodedOwner, out explodedName);
                        synonymRow.RefDB = explodedDatabase;
                        synonymRow.RefOwner = explodedOwner;
                        synonymRow.RefName = explodedName;
                        RefreshDDL(trvObjects.SelectedNode, sourceRow);
                        lastModifiedTime = DateTime.Now;
                    }
                }
            }
            CheckControls();
        }

        /// <summary>
        /// Deletion is delegated to the shared DeleteEntity routine, which acts on the selected
        /// node.
        /// </summary>
        private void pmnuSynonymDelete_Click(object sender, EventArgs e)
        {
            DeleteEntity(trvObjects.SelectedNode);
        }
        #endregion synonym processing

        /// <summary>
        /// Copies the generated DDL script to the clipboard. The text is placed before any warnings
        /// are shown, so warnings never stop the copy. An empty script makes Clipboard.SetText
        /// throw; that exception, like any other here, is logged and reported.
        /// </summary>
        private void pmnuCopyDDLToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                var db = UpdateDataEntities();

                var warnings = new List<string>();
                var sqlStatements = GenerateSQL(db, warnings);

                Clipboard.SetText(sqlStatements);

                if (warnings.Count > 0)
                {
                    var warningsString = string.Format("There were warnings while generating the script.\r\n\r\n{0}", string.Join(Environment.NewLine, warnings.ToArray()));
                    MessageBox.Show(TopLevelControl, warningsString, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
                string message = string.Format("An error has occured while generating or saving DDL script.\r\n\r\nError: {0}", x.Message);
                MessageBox.Show(MdiParent, message, "Generate DDL Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Renders the full DDL script as text. A schema helper for the current providerType writes
        /// every entity collection held by the form into a StringWriter, along with the quoting,
        /// schema-display and case-sensitivity settings. The helper is disposed before the text is
        /// read. Warnings are appended to the caller's list, so warnings must not be null.
        /// </summary>
        private string GenerateSQL(DatabaseInfo db, List<string> warnings)
        {
            string target = string.Empty;
            using (StringWriter writer = new StringWriter())
            {
                using (var schemaHelper = Utilities.CreateSchemaHelper(providerType))
                {
                    schemaHelper.WriteDDL(db, false, UseQuotedIdentifiers, ShowSchema,
                        tables, views, extTables, sequences, dictionaries, matViews, sps,
                        scalarFunctions, tableFunctions, udfs, udas, windowFunctions, synonyms,
                        columns, pKeys, fKeys, uKeys, indexes, viewIndexes, checks,
                        triggers, viewTriggers, viewDefinitions, extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionDefinitions,
                        tableFunctionDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings,
                        writer, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem);

                }
                writer.Flush();
                target = writer.ToString();
            }
            return target;
        }

        /// <summary>
        /// Rebuilds the "generate to query analyzer" submenu each time the Save dropdown opens,
        /// with one item per open query analyzer. Each item stores its target form in Tag, and the
        /// click handler reads it back from there. Because the items are cleared first, the submenu
        /// is disabled whenever nothing could be added, including after an exception.
        /// </summary>
        private void btnSave_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                mnuGeneretaToQueryAnalyzer.DropDownItems.Clear();

                // The as-cast yields null when MainForm is not a frmMain. The resulting exception
                // is caught below and only logged.
                List<frmQueryAnalyzer> openForms = (Config.Cfg.MainForm as frmMain).QueryAnalyzers;
                if (openForms != null)
                {
                    openForms.ForEach(delegate(frmQueryAnalyzer form)
                    {
                        mnuGeneretaToQueryAnalyzer.DropDownItems.Add(new ToolStripMenuItem(form.Text, null, delegate(object s, EventArgs e1)
                        {
                            // Tag is assigned by the object initializer right after construction,
                            // so it is already set by the time any click arrives.
                            if ((s as ToolStripItem).Tag != null && (s as ToolStripItem).Tag is frmQueryAnalyzer)
                            {
                                var qaForm = (s as ToolStripItem).Tag as frmQueryAnalyzer;
                                try
                                {
                                    // Generation runs at click time, not when the menu opens, so
                                    // the script reflects the schema as it is at that moment.
                                    var db = UpdateDataEntities();

                                    var warnings = new List<string>();
                                    var sqlStatements = GenerateSQL(db, warnings);

                                    // report the warnings
                                    if (warnings.Count > 0)
                                    {
                                        var warningsString = string.Format("There were warnings while generating the script.\r\n\r\n{0}", string.Join(Environment.NewLine, warnings.ToArray()));
                                        MessageBox.Show(Config.Cfg.MainForm, warningsString, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    // The script is opened in a tab named after the database plus
                                    // " DDL", with Execute false so it is inserted but not run.
                                    var args = new CreateQueryTabActionEventArgs()
                                    {
                                        SQL = sqlStatements,
                                        Execute = false,
                                        TabName = string.Format("{0} DDL", db.Name)
                                    };
                                    // The target analyzer window is activated before the tab is
                                    // created, so the user sees the new script.
                                    frmMain.TryActivateChild(qaForm);

                                    qaForm.HandleCreateQueryTabAction(args);
                                }
                                catch (Exception x)
                                {
                                    Utilities.Log.error(x);
                                    string message = string.Format("An error has occured while generating or saving DDL script.\r\n\r\nError: {0}", x.Message);
                                    MessageBox.Show(Config.Cfg.MainForm, message, "Generate DDL Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        })
                        { Tag = form });
                    });
                }

            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
            }
            mnuGeneretaToQueryAnalyzer.Enabled = mnuGeneretaToQueryAnalyzer.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Disposes the designer's component container, when present, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
