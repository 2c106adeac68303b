/*
 * Drives the DDL editor's schema tree, its column editor and its email export. Selecting a tree
 * node classifies the node by the type of DataRow in its Tag, then regenerates that object's DDL
 * into the script editor. When foreign entities are loaded, EntityScriptCreated adds a trailing
 * comment to each table's script describing what the target server cannot express. Column editing
 * copies a table's columns into a ColumnsDataSet, shows it in a dialog, and writes the edits back
 * into the shared schema DataSet while constraint checking is off. Afterwards it renumbers the
 * columns and refreshes the affected tree nodes and the script.
 */
namespace Nordemex.MPP.Workbench {
    using VALRILIN.Generators.Base;
    using Nordemex.MPP.Common;
    using Nordemex.MPP.Data;
    using Nordemex.MPP.UI;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class frmEditDDL : Form {
        /// <summary>
        /// Classifies a tree node by the concrete row type in its Tag. Plain index and view index
        /// rows both give T_Index, and plain and view trigger rows both give T_Trigger. Group nodes
        /// tag themselves with a NodeKind value instead of a DataRow, so the 'as DataRow' cast
        /// yields null for them and they fall through to NodeKind.Null, as do untagged or null
        /// nodes.
        /// </summary>
        private NodeKind GetNodeKind(TreeNode n) {
            if ((n != null) && (n.Tag != null)) {
                DataRow tag = n.Tag as DataRow;
                if (tag != null) {
                    if (tag is DBSchemaDataSet.DatabasesRow) {
                        return NodeKind.Database;
                    }
                    if (tag is DBSchemaDataSet.TablesRow) {
                        return NodeKind.Table;
                    }
                    if (tag is DBSchemaDataSet.ViewsRow) {
                        return NodeKind.View;
                    }
                    if (tag is DBSchemaDataSet.MaterializedViewsRow) {
                        return NodeKind.MaterializedView;
                    }
                    if (tag is DBSchemaDataSet.ExtTablesRow) {
                        return NodeKind.ExtTable;
                    }
                    if (tag is DBSchemaDataSet.SequencesRow) {
                        return NodeKind.Serial;
                    }
                    if (tag is DBSchemaDataSet.SPsRow) {
                        return NodeKind.StoredProc;
                    }
                    if (tag is DBSchemaDataSet.ScalarFunctionsRow) {
                        return NodeKind.ScalarFunction;
                    }
                    if (tag is DBSchemaDataSet.TableFunctionsRow) {
                        return NodeKind.TableFunction;
                    }
                    if (tag is DBSchemaDataSet.DictionariesRow) {
                        return NodeKind.Dictionary;
                    }
                    if (tag is DBSchemaDataSet.SynonymsRow) {
                        return NodeKind.Synonym;
                    }
                    if (tag is DBSchemaDataSet.FKsRow) {
                        return NodeKind.F_Key;
                    }
                    if (tag is DBSchemaDataSet.UniqueConstraintsRow) {
                        return NodeKind.U_Key;
                    }
                    if (tag is DBSchemaDataSet.IndexesRow) {
                        return NodeKind.T_Index;
                    }
                    if (tag is DBSchemaDataSet.ViewIndexesRow) {
                        return NodeKind.T_Index;
                    }
                    if (tag is DBSchemaDataSet.ChecksRow) {
                        return NodeKind.T_Constraint;
                    }
                    if (tag is DBSchemaDataSet.TriggersRow) {
                        return NodeKind.T_Trigger;
                    }
                    if (tag is DBSchemaDataSet.ViewTriggersRow) {
                        return NodeKind.T_Trigger;
                    }
                }
            }
            return NodeKind.Null;
        }

        /// <summary>
        /// Walks from the node itself up through its ancestors and returns the first node whose row
        /// type maps to the requested kind. For example, from an index node it finds the owning
        /// table node. Returns null when no ancestor matches or when node is null.
        /// </summary>
        private TreeNode GetParentNode(TreeNode node, NodeKind kind) {
            for (TreeNode current = node; current != null; current = current.Parent) {
                NodeKind currentKind = this.GetNodeKind(current);
                if (currentKind == kind) {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks only among the top-level nodes for a group node whose Tag is the NodeKind value
        /// itself, not a DataRow. Returns null if no such group node exists.
        /// </summary>
        private TreeNode GetEntitiesNode(NodeKind kind) {
            foreach (TreeNode node in this.trvObjects.Nodes) {
                if (((node.Tag != null) && (node.Tag is NodeKind)) && (((NodeKind) node.Tag) == kind)) {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetEntitiesNode, but among the direct children of parentNode. parentNode
        /// must not be null, because its Nodes collection is read without a check.
        /// </summary>
        private TreeNode GetChildNode(TreeNode parentNode, NodeKind kind) {
            foreach (TreeNode node in parentNode.Nodes) {
                if (((node.Tag != null) && (node.Tag is NodeKind)) && (((NodeKind) node.Tag) == kind)) {
                    return node;
                }
            }
            return null;
        }

        private void trvObjects_AfterSelect(object sender, TreeViewEventArgs e) {
            // The editor is cleared first, so it stays empty when the selection is cleared and no
            // DDL is generated.
            SQLEditor.SetText(this.edtScript, string.Empty);
            if (e.Node != null) {
                DataRow objectRow = this.GetObjectRow(e.Node);
                this.RefreshDDL(e.Node, objectRow);
            }
            this.CheckControls();
        }

        private void EntityScriptCreated(object sender, EntityScriptCreatedEventArgs e) {
            if (((this.foreignEntities != null) && (e.ObjectKind == NodeKind.Table)) && (e.Stage == ScriptGenerationStage.Post)) {
                ScriptableEntityList tables = null;
                if (this.foreignEntities.TryGetValue(TargetObjectType.Table, out tables) && (tables != null)) {
                    ScriptableEntityTable target = (ScriptableEntityTable) tables.FindById(e.ObjectID);
                    if (target != null) {
                        // commentOpened records whether the comment block has been opened. Whichever
                        // section comes first opens it; later sections only add a blank separator
                        // line. The block is closed once at the end, and only if it was opened.
                        bool commentOpened = false;
                        if (!string.IsNullOrEmpty(target.PartitionExpression)) {
                            if (!commentOpened) {
                                StringUtils.TrimEnd(e.SB).AppendLine().AppendLine("/*");
                                commentOpened = true;
                            }
                            e.SB.AppendFormat("Table `{1}` was partitioned in the source system by using the following expression:\r\n{0}", target.PartitionExpression.Replace("*/", "*_/"), SqlUtils.GetQualifiedName(this.ShowSchema ? target.Schema : string.Empty, target.Name, this.UseQuotedIdentifiers, this.ds.IsLowerCaseSystem, this.ds.IsCaseSensitiveSystem)).AppendLine();
                        }
                        // Index descriptions are written only when the target server's feature
                        // flags lack ServerFeatures.Index.
                        if ((target.Indexes != null) && (target.Indexes.Count > 0) && ((this.supportedFeatures & ServerFeatures.Index) != ServerFeatures.Index)) {
                            if (!commentOpened) {
                                StringUtils.TrimEnd(e.SB).AppendLine().AppendLine("/*");
                                commentOpened = true;
                            }
                            else {
                                e.SB.AppendLine();
                            }
                            e.SB.AppendFormat("Table `{0}` had indexes in the source system. Their descriptions follow.", SqlUtils.GetQualifiedName(this.ShowSchema ? target.Schema : string.Empty, target.Name, this.UseQuotedIdentifiers, this.ds.IsLowerCaseSystem, this.ds.IsCaseSensitiveSystem)).AppendLine();
                            // Indexes are numbered from 0 in list order. Each index's columns are
                            // quoted and joined with ", " (for example a, b), and a "Clustered:
                            // True" line is added only for clustered indexes.
                            for (int i = 0; i < target.Indexes.Count; i++) {
                                ScriptableIndexInfo indexInfo = target.Indexes[i];
                                StringBuilder builder = new StringBuilder();
                                foreach (ScriptableColumn column in indexInfo.Columns) {
                                    if (builder.Length > 0) {
                                        builder.Append(", ");
                                    }
                                    builder.Append(SqlUtils.GetQuotedIdentifier(column.Name, this.UseQuotedIdentifiers, this.ds.IsLowerCaseSystem, this.ds.IsCaseSensitiveSystem));
                                }
                                e.SB.AppendFormat("-- Index #{0} --\r\n\tName:\t{1}\r\n\tUnique:\t{2}\r\n\tColumns:\t{3}{4}", new object[] { i, indexInfo.Name, indexInfo.IsUnique, builder.ToString(), indexInfo.IsClustered ? (Environment.NewLine + "Clustered: True") : string.Empty }).AppendLine().AppendLine();
                            }
                        }
                        // Check constraints are described only when the target lacks
                        // ServerFeatures.CheckConstraint. They are numbered from 0, like the
                        // indexes.
                        if ((target.Checks != null) && (target.Checks.Count > 0) && ((this.supportedFeatures & ServerFeatures.CheckConstraint) != ServerFeatures.CheckConstraint)) {
                            if (!commentOpened) {
                                StringUtils.TrimEnd(e.SB).AppendLine().AppendLine("/*");
                                commentOpened = true;
                            }
                            else {
                                e.SB.AppendLine();
                            }
                            e.SB.AppendFormat("Table `{0}` had check constraints in the source system. Their descriptions follow.", SqlUtils.GetQualifiedName(this.ShowSchema ? target.Schema : string.Empty, target.Name, this.UseQuotedIdentifiers, this.ds.IsLowerCaseSystem, this.ds.IsCaseSensitiveSystem)).AppendLine();
                            for (int j = 0; j < target.Checks.Count; j++) {
                                ScriptableCheckInfo checkInfo = target.Checks[j];
                                e.SB.AppendFormat("-- Check Consstraint #{0} --\r\n\tName:\t{1}\r\n\tColumn:\t{2}\r\n\tDefinition:\t{3}", new object[] { j, checkInfo.Name, checkInfo.ColumnName, checkInfo.Definition }).AppendLine().AppendLine();
                            }
                        }
                        if (commentOpened) {
                            StringUtils.TrimEnd(e.SB).AppendLine().AppendLine("*/").AppendLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Regenerates the script for the row. The EntityScriptCreated callback is passed only when
        /// foreign entities are loaded; otherwise null is passed.
        /// </summary>
        private void RefreshDDL(TreeNode parentNode, DataRow row) {
            string text = this.ds.GenerateDDLFromRow(row, this.ShowSchema, this.UseQuotedIdentifiers, (this.foreignEntities == null) ? null : new EntityScriptCreatedDelegate(this.EntityScriptCreated));
            SQLEditor.SetText(this.edtScript, text);
            // The node's tooltip follows the row's Description column when the row's table has
            // that column. A DBNull description clears the tooltip, and the tooltip is assigned
            // only when the text actually differs.
            if (((row != null) && (parentNode != null)) && ((row.Table != null) && row.Table.Columns.Contains("Description"))) {
                string toolTipText = parentNode.ToolTipText;
                string description = row.IsNull("Description") ? string.Empty : ((string) row["Description"]);
                if (string.Compare(toolTipText, description) != 0) {
                    parentNode.ToolTipText = description;
                }
            }
            this.CheckControls();
        }

        /// <summary>
        /// Builds the editable grid data for the selected table or external table. Any other
        /// selection, or no selection, returns null. Each grid row keeps its source schema row in
        /// an extra OriginalRow column, which is how ApplyColumnsChanges maps edits back.
        /// </summary>
        private ColumnsDataSet GenerateColumnsDataset() {
            ColumnsDataSet set = null;
            DataRow objectRow = this.GetObjectRow(this.trvObjects.SelectedNode);
            if (objectRow != null) {
                if (objectRow is DBSchemaDataSet.TablesRow) {
                    DBSchemaDataSet.TablesRow table = objectRow as DBSchemaDataSet.TablesRow;
                    set = ColumnsDataSet.CreateWithDataTypes(this.providerType);
                    set.Columns.Columns.Add("OriginalRow", typeof(object));
                    // Grid sequence numbers restart at 1 in AttNumber order, so gaps in the stored
                    // AttNumbers are closed. For example, stored values 2, 5, 9 become 1, 2, 3.
                    int sequence = 1;
                    string filterExpression = "ParentID=" + table.ID.ToString();
                    string sort = "AttNumber";
                    foreach (DataRow columnRow in ((DBSchemaDataSet) objectRow.Table.DataSet).TableColumns.Select(filterExpression, sort, DataViewRowState.CurrentRows)) {
                        DBSchemaDataSet.TableColumnsRow column = (DBSchemaDataSet.TableColumnsRow) columnRow;
                        int precision = -1;
                        int scale = -1;
                        string bareTypeName = string.Empty;
                        // Splits the stored type text into its precision, scale and bare type
                        // name. The bare name is then looked up in the provider's type list, and
                        // an unknown type falls back to list index 0.
                        DataTypesHelper.ExtractPrecionsAndScale(column.Type, out precision, out scale, out bareTypeName);
                        DataTypesHelper.DataTypeInfo dataType = DataTypesHelper.GetDataType(bareTypeName, this.providerType);
                        int index = (dataType == null) ? 0 : dataType.Index;
                        // The values are positional: sequence, name, type index, precision, scale,
                        // nullable, primary key, default, comment, and the source row last for
                        // OriginalRow. A column counts as nullable when IsNotNull is DBNull or
                        // false, and as part of the key only when PKIndex is greater than 0.
                        object[] values = new object[] { sequence++, column.Name, index, precision, scale, column.IsIsNotNullNull() || !column.IsNotNull, !column.IsPKIndexNull() && (column.PKIndex > 0), column.DefaultValue, column.Description, column };
                        set.Columns.Rows.Add(values);
                    }
                    // Accepting the loaded rows makes them Unchanged, so GetChanges later sees
                    // only the user's edits.
                    set.AcceptChanges();
                }
                else if (objectRow is DBSchemaDataSet.ExtTablesRow) {
                    DBSchemaDataSet.ExtTablesRow extTable = objectRow as DBSchemaDataSet.ExtTablesRow;
                    set = ColumnsDataSet.CreateWithDataTypes(this.providerType);
                    set.Columns.Columns.Add("OriginalRow", typeof(object));
                    int sequence = 1;
                    string filterExpression = "ParentID=" + extTable.ID.ToString();
                    string sort = "AttNumber";
                    foreach (DataRow columnRow in ((DBSchemaDataSet) objectRow.Table.DataSet).ExtTableColumns.Select(filterExpression, sort, DataViewRowState.CurrentRows)) {
                        DBSchemaDataSet.ExtTableColumnsRow column = (DBSchemaDataSet.ExtTableColumnsRow) columnRow;
                        int precision = -1;
                        int scale = -1;
                        string bareTypeName = string.Empty;
                        DataTypesHelper.ExtractPrecionsAndScale(column.Type, out precision, out scale, out bareTypeName);
                        DataTypesHelper.DataTypeInfo dataType = DataTypesHelper.GetDataType(bareTypeName, this.providerType);
                        int index = (dataType == null) ? 0 : dataType.Index;
                        // External table columns are never marked as key columns and always start
                        // with an empty comment.
                        object[] values = new object[] { sequence++, column.Name, index, precision, scale, column.IsIsNotNullNull() || !column.IsNotNull, false, column.DefaultValue, string.Empty, column };
                        set.Columns.Rows.Add(values);
                    }
                    set.AcceptChanges();
                }
            }
            return set;
        }

        /// <summary>
        /// Writes grid edits back into the selected table. The selection must be a TablesRow,
        /// because the cast throws for anything else; external tables are routed elsewhere by
        /// pmnuTableEdit_Click. The steps run in a fixed order: deletions, then modifications, then
        /// additions, then a final renumbering that runs only when something changed.
        /// </summary>
        private void ApplyColumnsChanges(ColumnsDataSet columns) {
            int rowChanges = 0;
            TreeNode node = this.trvObjects.SelectedNode;
            DBSchemaDataSet.TablesRow table = (DBSchemaDataSet.TablesRow) this.GetObjectRow(node);
            DBSchemaDataSet dataSet = (DBSchemaDataSet) table.Table.DataSet;
            // The table's unique constraints are captured once, before any deletions, and both the
            // delete and rename passes reuse this array.
            DBSchemaDataSet.UniqueConstraintsRow[] uniqueConstraintsRows = table.GetUniqueConstraintsRows();
            ColumnsDataSet.ColumnsDataTable changes = (ColumnsDataSet.ColumnsDataTable) columns.Columns.GetChanges(DataRowState.Deleted);
            if ((changes != null) && (changes.Count > 0)) {
                rowChanges += changes.Count;
                foreach (DataRow gridRow in changes.Rows) {
                    // A deleted DataRow has no Current version, so its linked schema row has to be
                    // read through the Original version.
                    DBSchemaDataSet.TableColumnsRow column = (DBSchemaDataSet.TableColumnsRow) gridRow["OriginalRow", DataRowVersion.Original];
                    string name = column.Name;
                    dataSet.TableColumns.RemoveTableColumnsRow(column);
                    // The table and column names have their single quotes doubled so they can sit
                    // inside the quoted literals of the DataTable.Select filters below.
                    string fkPkTable = SqlUtils.DoubleStringQuotes(table.Name);
                    string fkPkField = SqlUtils.DoubleStringQuotes(name);
                    // Foreign keys in other tables that point at the removed column are deleted.
                    // The referencing table's tree node is found before its FK row is deleted, and
                    // its subentities are rebuilt afterwards.
                    foreach (DBSchemaDataSet.FKsRow fk in (DBSchemaDataSet.FKsRow[]) dataSet.FKs.Select(string.Format("PkTable='{0}' and PkField='{1}'", fkPkTable, fkPkField), string.Empty, DataViewRowState.CurrentRows)) {
                        long referencingTableID = fk.ParentID;
                        TreeNode referencingNode = this.FindTableNode(referencingTableID);
                        fk.Delete();
                        DBSchemaDataSet.TablesRow referencingTable = dataSet._Tables.FindByID(referencingTableID);
                        this.RefreshTableNodes(referencingTable, referencingNode);
                    }
                    // This table's own foreign keys on the removed column are deleted as well.
                    foreach (DBSchemaDataSet.FKsRow ownFk in (DBSchemaDataSet.FKsRow[]) dataSet.FKs.Select(string.Format("ParentID={0} and Field='{1}'", table.ID, fkPkField), string.Empty, DataViewRowState.CurrentRows)) {
                        ownFk.Delete();
                    }
                    // Removes the column from every unique constraint, counting down the remaining
                    // members. A constraint left with no columns is deleted: a key on (A, B) keeps
                    // B when A is removed, while a key on (A) alone disappears.
                    for (int i = uniqueConstraintsRows.Length - 1; i >= 0; i--) {
                        DBSchemaDataSet.UniqueConstraintsRow ukRow = uniqueConstraintsRows[i];
                        DBSchemaDataSet.UniqueConstraintColumnsRow[] uniqueConstraintColumnsRows = ukRow.GetUniqueConstraintColumnsRows();
                        int length = uniqueConstraintColumnsRows.Length;
                        for (int j = uniqueConstraintColumnsRows.Length - 1; j >= 0; j--) {
                            if (string.Compare(uniqueConstraintColumnsRows[j].Name, name) == 0) {
                                uniqueConstraintColumnsRows[j].Delete();
                                length--;
                            }
                        }
                        if (length == 0) {
                            ukRow.Delete();
                        }
                    }
                }
            }
            changes = (ColumnsDataSet.ColumnsDataTable) columns.Columns.GetChanges(DataRowState.Modified);
            if ((changes != null) && (changes.Count > 0)) {
                rowChanges += changes.Count;
                foreach (ColumnsDataSet.ColumnsRow gridRow in changes.Rows) {
                    // Rebuilds the stored type text from the grid's type ID. A DBNull precision or
                    // scale is passed as -1.
                    string dataTypeString = DataTypesHelper.FormatDataType(gridRow.DataTypeID, gridRow.IsPrecisionNull() ? -1 : gridRow.Precision, gridRow.IsScaleNull() ? -1 : gridRow.Scale, false, this.providerType);
                    bool nullable = gridRow.IsIsNullableNull() || gridRow.IsNullable;
                    bool isPK = !gridRow.IsIsPKNull() && gridRow.IsPK;
                    DBSchemaDataSet.TableColumnsRow originalRow = (DBSchemaDataSet.TableColumnsRow) gridRow["OriginalRow", DataRowVersion.Original];
                    string oldName = originalRow.Name;
                    originalRow.Name = gridRow.Name;
                    originalRow.AttNumber = gridRow.Sequence;
                    originalRow.Type = dataTypeString;
                    originalRow.IsNotNull = !nullable;
                    originalRow.DefaultValue = gridRow.IsDefaultValueNull() ? string.Empty : gridRow.DefaultValue;
                    originalRow.Description = gridRow.IsCommentNull() ? string.Empty : gridRow.Comment;
                    // PKIndex is touched only when key membership flips. 1 is a placeholder,
                    // because all key positions are renumbered once every change is applied; a
                    // value of -1 marks a non-key column.
                    bool pKPresent = originalRow.PKIndex > -1;
                    if (pKPresent != isPK) {
                        originalRow.PKIndex = isPK ? 1 : -1;
                    }
                    // On a rename, every name-based reference to the old column name is redirected
                    // to the new one. This covers foreign keys from other tables and their extra
                    // FKMore column pairs, this table's own FK fields, and unique constraint
                    // columns.
                    if (string.Compare(oldName, gridRow.Name) != 0) {
                        string premodifiedTableName = SqlUtils.DoubleStringQuotes(table.Name);
                        string premodifiedColumnName = SqlUtils.DoubleStringQuotes(oldName);
                        foreach (DBSchemaDataSet.FKsRow fk in (DBSchemaDataSet.FKsRow[]) dataSet.FKs.Select(string.Format("PkTable='{0}' and PkField='{1}'", premodifiedTableName, premodifiedColumnName), string.Empty, DataViewRowState.CurrentRows)) {
                            fk.PkField = gridRow.Name;
                            long referencingTableID = fk.ParentID;
                            TreeNode referencingNode = this.FindTableNode(referencingTableID);
                            DBSchemaDataSet.TablesRow referencingTable = dataSet._Tables.FindByID(referencingTableID);
                            this.RefreshTableNodes(referencingTable, referencingNode);
                        }
                        // FKMore rows are filtered through their Parent relation, so the
                        // referenced table name is checked on the owning FK row.
                        foreach (DataRow moreRow in dataSet.FKMore.Select(string.Format("Parent.PkTable='{0}' and PkField='{1}'", premodifiedTableName, premodifiedColumnName), string.Empty, DataViewRowState.CurrentRows)) {
                            DBSchemaDataSet.FKMoreRow fkMore = (DBSchemaDataSet.FKMoreRow) moreRow;
                            fkMore.PkField = gridRow.Name;
                            long referencingTableID = fkMore.FKsRow.ParentID;
                            TreeNode referencingNode = this.FindTableNode(referencingTableID);
                            DBSchemaDataSet.TablesRow referencingTable = dataSet._Tables.FindByID(referencingTableID);
                            this.RefreshTableNodes(referencingTable, referencingNode);
                        }
                        foreach (DBSchemaDataSet.FKsRow ownFk in (DBSchemaDataSet.FKsRow[]) dataSet.FKs.Select(string.Format("ParentID={0} and Field='{1}'", table.ID, premodifiedColumnName), string.Empty, DataViewRowState.CurrentRows)) {
                            ownFk.Field = gridRow.Name;
                        }
                        foreach (DataRow moreRow in dataSet.FKMore.Select(string.Format("Parent.ParentID={0} and FkField='{1}'", table.ID, premodifiedColumnName), string.Empty, DataViewRowState.CurrentRows)) {
                            DBSchemaDataSet.FKMoreRow fkMore = (DBSchemaDataSet.FKMoreRow) moreRow;
                            fkMore.FkField = gridRow.Name;
                        }
                        foreach (DBSchemaDataSet.UniqueConstraintsRow ukRow in uniqueConstraintsRows) {
                            foreach (DBSchemaDataSet.UniqueConstraintColumnsRow ukColumn in ukRow.GetUniqueConstraintColumnsRows()) {
                                if (string.Compare(ukColumn.Name, oldName) == 0) {
                                    ukColumn.Name = gridRow.Name;
                                }
                            }
                        }
                        // and so are the table's index columns
                        foreach (DBSchemaDataSet.IndexesRow ixRow in table.GetIndexesRows()) {
                            foreach (DBSchemaDataSet.IndexColumnsRow ixColumn in ixRow.GetIndexColumnsRows()) {
                                if (string.Compare(ixColumn.Name, oldName) == 0) {
                                    ixColumn.Name = gridRow.Name;
                                }
                            }
                        }
                    }
                }
            }
            changes = (ColumnsDataSet.ColumnsDataTable) columns.Columns.GetChanges(DataRowState.Added);
            if ((changes != null) && (changes.Count > 0)) {
                rowChanges += changes.Count;
                foreach (ColumnsDataSet.ColumnsRow gridRow in changes.Rows) {
                    // New columns are added with -1 for their numeric metadata and 1 or -1 for
                    // PKIndex. Their final AttNumber and key position come from the renumbering
                    // below.
                    string dataTypeString = DataTypesHelper.FormatDataType(gridRow.DataTypeID, gridRow.IsPrecisionNull() ? -1 : gridRow.Precision, gridRow.IsScaleNull() ? -1 : gridRow.Scale, false, this.providerType);
                    bool nullable = gridRow.IsIsNullableNull() || gridRow.IsNullable;
                    bool isPK = !gridRow.IsIsPKNull() && gridRow.IsPK;
                    dataSet.TableColumns.AddTableColumnsRow(table, gridRow.Sequence, gridRow.Name, dataTypeString, !nullable, gridRow.IsDefaultValueNull() ? string.Empty : gridRow.DefaultValue, gridRow.IsCommentNull() ? string.Empty : gridRow.Comment, -1, isPK ? 1 : -1, -1, false, -1L, -1L, string.Empty);
                }
            }
            // Renumbers the remaining columns in AttNumber order so positions run 1..n without
            // gaps, and gives key columns positions 1..k in that same order. For example,
            // AttNumbers 1, 3, 4 with keys on the last two become 1, 2, 3, with PKIndex 1 and 2.
            if (rowChanges > 0) {
                int pkIndex = 1;
                int sequence = 1;
                string filterExpression = "ParentID=" + table.ID.ToString();
                string sort = "AttNumber";
                foreach (DataRow columnRow in dataSet.TableColumns.Select(filterExpression, sort, DataViewRowState.CurrentRows)) {
                    DBSchemaDataSet.TableColumnsRow column = (DBSchemaDataSet.TableColumnsRow) columnRow;
                    column.AttNumber = sequence++;
                    if (column.PKIndex > -1) {
                        column.PKIndex = pkIndex++;
                    }
                }
                // pkIndex is greater than 1 exactly when at least one key column remains. A table
                // that has just gained a key but has no key name gets a default one, e.g.
                // "PK_Orders".
                if ((pkIndex > 1) && string.IsNullOrEmpty(table.PkName)) {
                    table.PkName = string.Format("PK_{0}", table.Name);
                }
                // The selected node may sit below the table node, so the table node is found by
                // walking up before its subentities and script are refreshed.
                TreeNode parentNode = this.GetParentNode(node, NodeKind.Table);
                this.RefreshTableNodes(table, parentNode);
                this.RefreshDDL(parentNode, table);
                this.lastModifiedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Rebuilds the subentity nodes under a table node. It does nothing when the node is null,
        /// for example when no tree node was found for a referencing table. The schema helper is
        /// disposed after use.
        /// </summary>
        private void RefreshTableNodes(DBSchemaDataSet.TablesRow table, TreeNode tableNode) {
            if (tableNode != null) {
                using (ISchemaHelper helper = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(this.providerType)) {
                    this.PopulateTableSubentities(table, helper, tableNode);
                }
            }
        }

        private void pmnuTableEdit_Click(object sender, EventArgs e) {
            // External tables have their own column editor, so this handler passes them on to it
            // and stops.
            if (this.GetObjectRow(this.trvObjects.SelectedNode) is DBSchemaDataSet.ExtTablesRow) {
                this.pmnuExtTableEditColumns_Click(sender, e);
                return;
            }
            ColumnsDataSet set = this.GenerateColumnsDataset();
            if (set != null) {
                using (frmEditColumns columns = new frmEditColumns(set)) {
                    // Changes are applied only when the dialog returns OK and reports a
                    // modification.
                    if ((columns.ShowDialog(this.MdiParent) == DialogResult.OK) && columns.IsModified) {
                        // Constraint checking is turned off while rows are deleted, renamed and
                        // added, so intermediate states are not rejected. Turning it back on in
                        // finally also happens when applying fails, and it rechecks the whole
                        // DataSet.
                        this.ds.EnforceConstraints = false;
                        try {
                            this.ApplyColumnsChanges(set);
                        }
                        finally {
                            this.ds.EnforceConstraints = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the whole schema DataSet as XML into a temporary file and emails it under the
        /// current file name, or Noname.nhs when there is none. Failures are logged and shown to
        /// the user, and the temporary file is deleted on every path.
        /// </summary>
        private void EmailNHS(bool compress) {
            string temporaryFileName = Path.GetTempFileName();
            try {
                string fileName = this.fileName;
                if (string.IsNullOrEmpty(fileName)) {
                    fileName = "Noname.nhs";
                }
                this.ds.WriteXml(temporaryFileName);
                SimpleMAPI.EmailFile(this, temporaryFileName, fileName, compress);
            }
            catch (Exception exception) {
                Nordemex.MPP.Common.Utilities.Log.error(exception);
                MessageBox.Show(this.MdiParent, string.Format("Unable to send an email.\r\n\r\nError message: {0}", exception.Message), "Error sending an email", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally {
                FileUtils.DeleteFileSilent(temporaryFileName);
            }
        }

        /// <summary>
        /// Generates the full DDL script into a temporary file and emails it with a .sql extension,
        /// or as Noname.sql when there is no file name.
        /// </summary>
        private void EmailDDL(bool compress) {
            string temporaryFileName = Path.GetTempFileName();
            try {
                string fileName = Path.ChangeExtension(this.fileName, ".sql");
                if (string.IsNullOrEmpty(fileName)) {
                    fileName = "Noname.sql";
                }
                // Current data entities are gathered first because the DDL generator works from
                // this database description and the form's selection lists, not from the tree.
                Nordemex.MPP.Common.SchemaEntities.DatabaseInfo dbInfo = this.UpdateDataEntities();
                bool modified = false;
                List<string> options = new List<string>();
                using (ISchemaHelper helper = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(this.providerType)) {
                    // The foreign-entity comment callback is attached only when foreign entities
                    // exist, matching how RefreshDDL passes it.
                    if (this.foreignEntities != null) {
                        helper.ScriptCreated += new EntityScriptCreatedDelegate(this.EntityScriptCreated);
                    }
                    helper.CreateDDL(temporaryFileName, dbInfo, false, this.UseQuotedIdentifiers, this.ShowSchema, this.tables, this.views, this.extTables, this.sequences, this.dictionaries, this.matViews, this.sps, this.scalarFunctions, this.tableFunctions, this.udfs, this.udas, this.windowFunctions, this.synonyms, this.columns, this.pKeys, this.fKeys, this.uKeys, this.indexes, this.viewIndexes, this.checks, this.triggers, this.viewTriggers, this.viewDefinitions, this.extTableOptions, this.matViewDefinitions, this.spsDefinitions, this.scalarFunctionDefinitions, this.tableFunctionDefinitions, this.udfDefinitions, this.udaDefinitions, this.windowFunctionDefinitions, options, ref modified, this.ds.IsLowerCaseSystem, this.ds.IsCaseSensitiveSystem);
                }
                SimpleMAPI.EmailFile(this, temporaryFileName, fileName, compress);
            }
            catch (Exception exception) {
                Nordemex.MPP.Common.Utilities.Log.error(exception);
                MessageBox.Show(this.MdiParent, string.Format("Unable to send an email.\r\n\r\nError message: {0}", exception.Message), "Error sending an email", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally {
                FileUtils.DeleteFileSilent(temporaryFileName);
            }
        }

        /// <summary>
        /// The four email menu items differ only in what they send (the schema file or the
        /// generated DDL) and in whether the attachment is compressed.
        /// </summary>
        private void mnuFileSendEmail_Click(object sender, EventArgs e) {
            this.EmailNHS(false);
        }

        private void mnuFileCompressAndSendEmail_Click(object sender, EventArgs e) {
            this.EmailNHS(true);
        }

        private void mnuFileGenerateAndSend_Click(object sender, EventArgs e) {
            this.EmailDDL(false);
        }

        private void mnuFileGenerateAndSendCompressed_Click(object sender, EventArgs e) {
            this.EmailDDL(true);
        }

        /// <summary>
        /// Both table menu items share one routine: true selects the distribution change and false
        /// the organize-on change.
        /// </summary>
        private void pmnuTableDistribution_Click(object sender, EventArgs e) {
            this.ChangeDistributionOrOrganize(true);
        }

        private void pmnuTableOrganzieOn_Click(object sender, EventArgs e) {
            this.ChangeDistributionOrOrganize(false);
        }
    }
}
