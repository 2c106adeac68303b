/*
 * Handles entity-level editing in the DDL editor's object tree. This covers keyboard shortcuts,
 * inline rename, delete, description and body edits, Netezza distribution/organize changes and
 * external table column edits. Most actions take the DataRow behind the selected node through
 * GetObjectRow, change the typed DBSchemaDataSet in memory, refresh the affected tree nodes and
 * DDL text, and stamp lastModifiedTime. Rename and delete cascade by name to FK, dictionary and
 * synonym rows that refer to the entity, so those rows keep pointing at something that exists.
 * Keyboard handlers mostly route through menu items with PerformClick, so the menu Click handlers
 * hold the logic.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Net;
using System.Data;
using System.Collections.Generic;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditDDL : System.Windows.Forms.Form
    {
        /// <summary>
        /// The distribution flag picks which index the dialog edits: true for DistribOnIndex, false
        /// for OrganizeOnIndex. The dialog works on ColumnInfo objects built from the dataset, and
        /// on OK their values are copied back into the table's column rows.
        /// </summary>
        private void ChangeDistributionOrOrganize(bool distribution)
        {
            DataRow tag = GetObjectRow(trvObjects.SelectedNode);
            // Only a table row proceeds; any other selected object makes the method do nothing.
            if (tag != null && tag is DBSchemaDataSet.TablesRow)
            {
                DBSchemaDataSet.TablesRow tableRow = tag as DBSchemaDataSet.TablesRow;
                DBSchemaDataSet set = tableRow.Table.DataSet as DBSchemaDataSet;
                DBObjectInfo dbobj = null;
                List<ColumnInfo> cols = null; 
                List<PKColumnInfo> pkcols = null;
                List<FKInfo> fks = null;
                List<UKColumnsInfo> ukcols = null;
                List<IndexInfo> indexes = null;
                List<CheckConstraintInfo> checkConstraints = null;
                List<TriggerInfo> triggers = null;
                // AssignTableInfo fills every out list from the table's ID; the dialog below
                // receives cols.
                set.AssignTableInfo(tableRow.ID, out dbobj, out cols, out pkcols, out fks, out ukcols, out indexes, out checkConstraints, out triggers);
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(providerType))
                {
                    string tablename = GetDisplayEntityName(tableRow);
                    using (Netezza.frmChangeDistribution reorg = new Netezza.frmChangeDistribution(tablename, cols, distribution, helper))
                    {
                        if (reorg.ShowDialog(this) == DialogResult.OK)
                        {
                            // Each ColumnInfo.Tag must be the TableColumnsRow it was built from;
                            // if it is not, the as-cast yields null and the assignment throws.
                            foreach (ColumnInfo column in cols)
                            {
                                if (distribution)
                                {
                                    (column.Tag as DBSchemaDataSet.TableColumnsRow).DistribOnIndex = column.DistribOnIndex;
                                }
                                else
                                {
                                    (column.Tag as DBSchemaDataSet.TableColumnsRow).OrganizeOnIndex = column.OrganizeOnIndex;
                                }
                            }
                            
                            // Climbs to the table node, so the refresh also works when a column or
                            // other child node is selected.
                            TreeNode tableNode = GetParentNode(trvObjects.SelectedNode, NodeKind.Table);
                            RefreshTableNodes(tableRow, tableNode);
                            RefreshDDL(tableNode, tableRow);
                            lastModifiedTime = DateTime.Now;
                        }
                    }
                }
            }
        }

		private void pmnuTableDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void trvObjects_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F5 (Bind) runs even in read-only mode; every other shortcut is blocked by
			// readOnlyMode.
			switch(e.KeyCode)
			{
				case Keys.F5:
					Bind();
					break;
				case Keys.F2:
					// Starting the edit still passes through trvObjects_BeforeLabelEdit, which
					// rejects kinds that cannot be renamed.
					if(trvObjects.SelectedNode != null && !readOnlyMode)
						trvObjects.SelectedNode.BeginEdit();
					break;
				case Keys.Delete:
                    if (!readOnlyMode)
                    {
                        // Delete reaches DeleteEntity only for the listed entity kinds. FK and UK
                        // go through their menu items, and any other kind, such as Function or
                        // Index, is ignored.
                        NodeKind nodeKind = GetNodeKind(trvObjects.SelectedNode);
                        switch (nodeKind)
                        {
                            case NodeKind.Table:
							case NodeKind.SP:
                            case NodeKind.Sequence:
							case NodeKind.ExtTable:
                            case NodeKind.View:
							case NodeKind.MaterializedView:
                            case NodeKind.Synonym:
							case NodeKind.Dictionary:
                                DeleteEntity(trvObjects.SelectedNode);
                                break;
							case NodeKind.FK:
								pmnuFKDelete.PerformClick();
								break;
							case NodeKind.UK:
								pmnuUKDelete.PerformClick();
								break;
                        }
                    }
					break;
				case Keys.Enter:
					// Only Ctrl+Enter opens the editor; a plain Enter does nothing here.
					if(!readOnlyMode && e.Control)
						EditEntity(GetNodeKind(trvObjects.SelectedNode));
					break;
				case Keys.Insert:
					if(!readOnlyMode)
						pmnuNewEntryCreate.PerformClick();
					break;
			} // end switch e.KeyCode
		} // end trvObjects_KeyDown

		/// <summary>
		/// Dispatches to the matching menu item's Click handler; kinds not listed do nothing.
		/// </summary>
		private void EditEntity(NodeKind kind)
		{
			switch(kind)
			{
				case NodeKind.Table:
					pmnuTableEdit.PerformClick();
					break;
				case NodeKind.ExtTable:
					pmnuExtTableEditColumns.PerformClick();
					break;
                case NodeKind.View:
					pmnuViewEdit.PerformClick();
					break;
                case NodeKind.MaterializedView:
                    pmnuMatViewEdit.PerformClick();
                    break;
				case NodeKind.Sequence:
					pmnuSequenceEdit.PerformClick();
					break;
				case NodeKind.SP:
					pmnuSPEdit.PerformClick();
					break;
				case NodeKind.FK:
					pmnuFKEdit.PerformClick();
					break;
				case NodeKind.UK:
					pmnuUKEdit.PerformClick();
					break;
				case NodeKind.Synonym:
					pmnuSynonymEdit.PerformClick();
					break;
				case NodeKind.Dictionary:
					pmnuDictionaryEdit.PerformClick();
					break;
			} // end switch
		} // end EditEntity

		private void trvObjects_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
            e.CancelEdit = readOnlyMode;

            if (!e.CancelEdit)
            {
                NodeKind kind = GetNodeKind(e.Node);
                // Whitelist of renamable kinds. Function, Aggregate, Library, Trigger and Index
                // can be renamed here even though the Delete key ignores them, while FK, UK and
                // Dictionary cannot be renamed inline.
                e.CancelEdit = !(
                       kind == NodeKind.Table 
                    || kind == NodeKind.SP 
                    || kind == NodeKind.Sequence 
                    || kind == NodeKind.View
                    || kind == NodeKind.MaterializedView
                    || kind == NodeKind.ExtTable
                    || kind == NodeKind.Synonym
                    || kind == NodeKind.Function
                    || kind == NodeKind.Aggregate
                    || kind == NodeKind.Library
                    || kind == NodeKind.Trigger
                    || kind == NodeKind.Index);
            }
		}

        /// <summary>
        /// Counts live rows in table whose Name matches name, excluding the row with exceptID so an
        /// object never collides with itself. Both names are normalized with GetQualifiedName using
        /// the system's case rules, then compared case-insensitively. If either is reported as
        /// mixed case, an exact comparison is required instead. For example, two names differing
        /// only in case count as a match only when neither is mixed case.
        /// </summary>
        private int GetNamedObjectCount(DataTable table, string name, long exceptID)
        {
            int count = 0;
            name = SqlUtils.GetQualifiedName(String.Empty, name, false, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem);
            bool nameCaseSensitive = SqlUtils.IsMixedCase(name);
            foreach (DataRow row in table.Rows)
            {
                // Reading fields of a Deleted row through the default version throws, and deleted
                // objects should not block a name anyway.
                if(row.RowState == DataRowState.Deleted)
                    continue;
                string currName = SqlUtils.GetQualifiedName(String.Empty, (string)row["Name"], false, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem);
                bool sameName = String.Compare(currName, name, true) == 0;
                if (sameName)
                {
                    if (SqlUtils.IsMixedCase(currName) || nameCaseSensitive)
                        sameName = String.Compare(currName, name, false) == 0;
                    if (sameName)
                    {
                        long id = (long)row["ID"];
                        if (id != exceptID)
                            count++;
                    }
                }
            }
            return count;
        }

		/// <summary>
		/// A null Label means the edit was cancelled or left unchanged, so nothing is done.
		/// </summary>
		private void trvObjects_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
            if (e.Label != null)
            {
                string qual1 = String.Empty, qual2 = String.Empty, name = String.Empty;
                // The label may carry up to two qualifiers; qual2 is treated as the owner and
                // qual1 is not used.
                SqlUtils.SplitIdentifier(e.Label, out qual1, out qual2, out name);
				// An absent owner is allowed; only a present owner must be a valid identifier.
				bool validQuals = String.IsNullOrEmpty(qual2) || SqlUtils.IsValidIdentifier(qual2); 
                if (!validQuals || !SqlUtils.IsValidIdentifier(name))
				{
					e.CancelEdit = true;
					MessageBox.Show(MdiParent, String.Format("`{0}` is not a valid SQL identifier.", e.Label), "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

                NodeKind type = GetNodeKind(e.Node);
                DataRow dataRow = e.Node.Tag as DataRow;

                string origName = dataRow["Name"].ToString();
                string origOwner = dataRow["Owner"].ToString();

				long id = (long)dataRow["ID"];

				// check a case of rename; name check 
				// does not work with syscase
				// in this case we must check name
				// case sensitive
				bool canRename = true;
                // The comparison is ordinal and case-sensitive, so a case-only change also runs
                // the uniqueness check.
                if(String.Compare(origName, name) != 0)
				{
					switch(type)
					{
						case NodeKind.Table:
						case NodeKind.Sequence:
						case NodeKind.View:
                        case NodeKind.MaterializedView:
						case NodeKind.ExtTable:
							// Tables, views, materialized views, external tables, sequences and
							// synonyms are checked as one namespace. Renaming an SP or synonym
							// skips this check entirely.
							if (GetNamedObjectCount(ds._Tables, name, id) > 0 || 
                            GetNamedObjectCount(ds.Views, name, id) > 0 ||
                            GetNamedObjectCount(ds.MaterializedViews, name, id) > 0 ||
							GetNamedObjectCount(ds.ExtTables, name, id) > 0 ||
							GetNamedObjectCount(ds.Sequences, name, id) > 0 ||
							GetNamedObjectCount(ds.Synonyms, name, id) > 0)
							{
								canRename = false;
								e.CancelEdit = true;
								MessageBox.Show(MdiParent, String.Format("There is another object `{0}` in this database.", e.Label), "Name Not Unique", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							break;
					} // end switch
				}
				if (canRename)
				{
					// The SP signature begins with the procedure name, so only that prefix is
					// swapped. For example, origName "calc" with signature "calc(INTEGER)" renamed
					// to "compute" gives "compute(INTEGER)".
					if (type == NodeKind.SP)
					{
						DBSchemaDataSet.SPsRow row = (DBSchemaDataSet.SPsRow)dataRow;
						string signature = row.Signature;
						signature = name + signature.Remove(0, origName.Length);
						row.Signature = signature;
					}
					dataRow["Name"] = name;
					if (!String.IsNullOrEmpty(qual2))
						dataRow["Owner"] = qual2;
					// DDL is regenerated from the row after Name and Owner are updated, so the new
					// name appears in the script.
					RefreshDDL(e.Node, e.Node.Tag as DataRow);

					// Cancelling stops the TreeView from applying the raw label, which may include
					// qualifiers; the node shows the formatted display name instead.
					e.CancelEdit = true;
					e.Node.Text = GetDisplayEntityName(dataRow);

                    // Asks the tree to re-sort the parent's children so the renamed node moves to
                    // its sorted position; e.Node.Parent must not be null.
                    Utilities.Tree_PostSortChildrenMessage(trvObjects.Handle, e.Node.Parent.Handle, false);

                    // on rename of Table/SP/SEQ/VIEW we should adjust FKs and Dictionaries
					switch(type)
					{
						case NodeKind.Table:
							// Cascades only when the name changed, or when an owner was given and
							// it differs from the original owner.
							if ((String.Compare(origName, name) != 0) 
								|| (!String.IsNullOrEmpty(qual2) && String.Compare(origOwner, qual2) != 0))
							{
								// Single quotes are doubled so the name can sit inside a
								// DataTable.Select filter literal. FKs are matched by PkTable name
								// only, not by owner.
								string qtdname = SqlUtils.DoubleStringQuotes(origName);
								DBSchemaDataSet.FKsRow[] fks = (DBSchemaDataSet.FKsRow[])ds.FKs.Select("PkTable='" + qtdname + "'", String.Empty, DataViewRowState.CurrentRows);
								foreach(DBSchemaDataSet.FKsRow fk in fks)
								{
									fk.PkTable = name;
									if (!String.IsNullOrEmpty(qual2))
										fk.PkOwner = qual2;
									// Each FK belongs to the referencing table (ParentID), and
									// that table's node is rebuilt to show the new target name.
									long tableID = fk.ParentID;
									TreeNode tableNode = FindTableNode(tableID);
									DBSchemaDataSet.TablesRow table = ds._Tables.FindByID(tableID);
									RefreshTableNodes(table, tableNode);
								}
								// Dictionaries named after the table follow the rename, and their
								// tree node text is updated if the node exists.
								DBSchemaDataSet.DictionariesRow[] dictionaries = (DBSchemaDataSet.DictionariesRow[])ds.Dictionaries.Select("Name='" + qtdname + "'", String.Empty, DataViewRowState.CurrentRows);
								foreach(DBSchemaDataSet.DictionariesRow dict in dictionaries)
								{
									dict.Name = name;
									if (!String.IsNullOrEmpty(qual2))
										dict.Owner = qual2;
									TreeNode dictNode = FindDictionaryNode(dict.ID);
									if(dictNode != null)
										dictNode.Text = GetDisplayEntityName(dict);
								}
							}
							break;
					}
					// rename any synonyms with reference to this object
					if ((String.Compare(origName, name) != 0) 
						|| (!String.IsNullOrEmpty(qual2) && String.Compare(origOwner, qual2) != 0))
					{
						// Synonyms are matched on both the original name and the original owner,
						// for every renamed kind, not only tables.
						string origNameDouble = SqlUtils.DoubleStringQuotes(origName);
						string origOwnerDouble = SqlUtils.DoubleStringQuotes(origOwner);
						DBSchemaDataSet.SynonymsRow[] ss = (DBSchemaDataSet.SynonymsRow[])ds.Synonyms.Select(
							"RefName='" + origNameDouble + "' and RefOwner='" + origOwnerDouble + "'", String.Empty, DataViewRowState.CurrentRows);
						foreach(DBSchemaDataSet.SynonymsRow s in ss)
						{
							s.RefName = name;
							if (!String.IsNullOrEmpty(qual2))
								s.RefOwner = qual2;
                        }
					}
				}
            }
		}

		/// <summary>
		/// Only a Yes answer deletes; No and Cancel both leave the schema unchanged. Dependants are
		/// removed before the entity itself.
		/// </summary>
		private void DeleteEntity(TreeNode node)
		{
			DataRow row = GetObjectRow(node);
			if(row == null)
				return;
            string origOwner = row["Owner"].ToString();
			string origName = row["Name"].ToString();
			if(MessageBox.Show(MdiParent, String.Format("Are you sure want to delete the entity `{0}` from this schema?", GetDisplayEntityName(row)), "Confirm delete entity", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// 1. delete all FK constrainst in tables with no care about dependent objects
				if (row is DBSchemaDataSet.TablesRow)
				{
					// The same name-only PkTable match as in rename, so FKs pointing at the table
					// from any owner are deleted.
					DBSchemaDataSet.FKsRow[] fks = (DBSchemaDataSet.FKsRow[])ds.FKs.Select("PkTable='" + SqlUtils.DoubleStringQuotes(origName) + "'", String.Empty, DataViewRowState.CurrentRows);
					foreach(DBSchemaDataSet.FKsRow fk in fks)
					{
						// ParentID and the table node are read before fk.Delete(), because a
						// deleted row's current values can no longer be read.
						long id = fk.ParentID;
						TreeNode node2 = FindTableNode(id);

						fk.Delete();

						DBSchemaDataSet.TablesRow row2 = ds._Tables.FindByID(id);
						RefreshTableNodes(row2, node2);
					}
					DBSchemaDataSet.DictionariesRow[] dictionaries = (DBSchemaDataSet.DictionariesRow[])ds.Dictionaries.Select("Name='" + SqlUtils.DoubleStringQuotes(origName) + "'", String.Empty, DataViewRowState.CurrentRows);
					foreach(DBSchemaDataSet.DictionariesRow dict in dictionaries)
					{
						// Each dictionary's node is removed from the tree before its row is
						// deleted, since FindDictionaryNode looks it up by the row's ID.
						TreeNode node2 = FindDictionaryNode(dict.ID);
						if(node2 != null)
							node2.Remove();
						dict.Delete();
					}
				}

				// 2. delete all reference synonums
				DBSchemaDataSet.SynonymsRow[] syns = (DBSchemaDataSet.SynonymsRow[])ds.Synonyms.Select(
						"RefName='" + SqlUtils.DoubleStringQuotes(origName) + "' and RefOwner='" + SqlUtils.DoubleStringQuotes(origOwner) + "'", 
						String.Empty, DataViewRowState.CurrentRows);
				// This synonym cascade applies to every deleted entity kind, matching on both name
				// and owner.
				foreach(DBSchemaDataSet.SynonymsRow s in syns)
				{
					TreeNode node2 = FindSynonymNode(s.ID);
					if(node2 != null)
						node2.Remove();
					s.Delete();
				}

				// GetParentNode with the entity's own kind finds its node from any selected child.
				// Removing that node also drops its subtree.
				row.Delete();
				NodeKind parentKind = GetParentKind(node);
				TreeNode parentNode = GetParentNode(node, parentKind);
				parentNode.Remove();

				lastModifiedTime = DateTime.Now;

            }
		}

		/// <summary>
		/// Dispatches to the matching create menu item; kinds not listed do nothing.
		/// </summary>
		private void CreateNewEntity(NodeKind kind)
		{
			switch(kind)
			{
				case NodeKind.Table:
					pmnuTableCreate.PerformClick();
					break;
				case NodeKind.ExtTable:
					pmnuExtTableCreate.PerformClick();
					break;
				case NodeKind.View:
					pmnuViewCreate.PerformClick();
					break;
                case NodeKind.MaterializedView:
                    pmnuMatViewCreate.PerformClick();
                    break;
				case NodeKind.Sequence:
					pmnuSequenceCreate.PerformClick();
					break;
				case NodeKind.SP:
					pmnuSPCreate.PerformClick();
					break;
				case NodeKind.UK:
					pmnuUKCreate.PerformClick();
					break;
				case NodeKind.FK:
					pmnuFKCreate.PerformClick();
					break;
				case NodeKind.Synonym:
					pmnuSynonymCreate.PerformClick();
					break;
				case NodeKind.Dictionary:
					pmnuDictionaryCreate.PerformClick();
					break;
			} // end switch
		} // end CreateNewEntity

///////// editing actions for entities

		private void pmnuViewEdit_Click(object sender, System.EventArgs e)
		{
			EditEntityDefinition();
		}

		/// <summary>
		/// Shared by the view, materialized view and SP edit commands. frmEditEntityBody receives
		/// the row with the current quoting, schema and case settings. On OK the DDL is rebuilt
		/// from dataRow.
		/// </summary>
		private void EditEntityDefinition()
		{
			DataRow dataRow = GetObjectRow(trvObjects.SelectedNode);
			if(dataRow != null)
			{
				using(frmEditEntityBody fed = new frmEditEntityBody(dataRow, ShowSchema, UseQuotedIdentifiers, providerType, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem))
				{
					if(fed.ShowDialog(MdiParent) == DialogResult.OK)
					{
						RefreshDDL(GetParentNode(trvObjects.SelectedNode, GetParentKind(trvObjects.SelectedNode)), dataRow);

						lastModifiedTime = DateTime.Now;
					}
				}
			}
		}

		private void pmnuViewDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuMatViewEdit_Click(object sender, System.EventArgs e)
		{
			EditEntityDefinition();
		}

		private void pmnuMatViewDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuExtTableDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuSequenceDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuSPDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuDictionaryDelete_Click(object sender, System.EventArgs e)
		{
			DeleteEntity(trvObjects.SelectedNode);
		}

		private void pmnuSPEdit_Click(object sender, System.EventArgs e)
		{
			EditEntityDefinition();
		}

		private void pmnuTableEditDescription_Click(object sender, System.EventArgs e)
		{
			DataRow dataRow = GetObjectRow(trvObjects.SelectedNode);
			if (dataRow != null)
			{
				// A null Description is treated as empty, so comparing it to the dialog result is
				// never a null comparison.
				string description = dataRow.IsNull("Description") ? String.Empty : (string)dataRow["Description"];
				CommentableObjects type = CommentableObjects.Table;
				NodeKind kind = GetParentKind(trvObjects.SelectedNode);
				using (frmEditDescription fed = new frmEditDescription(null, type, (string)dataRow["Name"], description))
				{
					if (fed.ShowDialog(MdiParent) == DialogResult.OK)
					{
						// An unchanged description after OK does not touch the row or
						// lastModifiedTime.
						if (String.Compare(description, fed.Description) != 0)
						{
							dataRow["Description"] = fed.Description;
							RefreshDDL(GetParentNode(trvObjects.SelectedNode, GetParentKind(trvObjects.SelectedNode)), dataRow);
							lastModifiedTime = DateTime.Now;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the grid edits from frmEditColumns back to the selected external table's
		/// columns, in the order deletes, modifications, inserts. Each ColumnsDataSet row carries
		/// in its OriginalRow column the dataset row it stands for.
		/// </summary>
		private void ApplyExtTableColumnsChanges(ColumnsDataSet columns)
		{
			int rowChanges = 0;
			TreeNode selectedNode = trvObjects.SelectedNode;
			DBSchemaDataSet.ExtTablesRow row = (DBSchemaDataSet.ExtTablesRow)GetObjectRow(selectedNode);
			DBSchemaDataSet set = row.Table.DataSet as DBSchemaDataSet;
            // apply deletes
			ColumnsDataSet.ColumnsDataTable dt = (ColumnsDataSet.ColumnsDataTable)columns.Columns.GetChanges(DataRowState.Deleted);
			if (dt != null && dt.Count > 0)
			{
				rowChanges += dt.Count;
				foreach (DataRow drow in dt.Rows)
				{
                    // deleted rows are in state "Detached" not "Deleted"
                    // It is hack, because we cannot access row "Deleted" even for original rows
                    DBSchemaDataSet.ExtTableColumnsRow trow = (DBSchemaDataSet.ExtTableColumnsRow)drow["OriginalRow", DataRowVersion.Original];
					// The Original version is read because a deleted row's current values cannot
					// be accessed.
					set.ExtTableColumns.RemoveExtTableColumnsRow(trow);
				}
			}
            // apply modifications
			dt = (ColumnsDataSet.ColumnsDataTable)columns.Columns.GetChanges(DataRowState.Modified);
			if (dt != null && dt.Count > 0)
			{
				rowChanges += dt.Count;
				foreach (ColumnsDataSet.ColumnsRow crow in dt.Rows)
				{
					// A null precision or scale is passed as -1 when the type text is built for
					// the provider.
					string type = DataTypesHelper.FormatDataType(
						crow.DataTypeID,
						crow.IsPrecisionNull() ? -1 : crow.Precision,
						crow.IsScaleNull() ? -1 : crow.Scale,
						false,
						providerType);
					// A null IsNullable counts as nullable; the dataset stores the inverse as
					// IsNotNull.
					bool nullable = crow.IsIsNullableNull() ? true : crow.IsNullable;
					// Modified rows write straight into the referenced ExtTableColumnsRow,
					// including renames and moves to a new Sequence.
					DBSchemaDataSet.ExtTableColumnsRow trow = (DBSchemaDataSet.ExtTableColumnsRow)crow["OriginalRow", DataRowVersion.Original];
					trow.Name = crow.Name;
					trow.AttNumber = crow.Sequence;
					trow.Type = type;
					trow.IsNotNull = !nullable;
					trow.DefaultValue = crow.IsDefaultValueNull() ? String.Empty : crow.DefaultValue;
				}
			}
			// apply insert
			dt = (ColumnsDataSet.ColumnsDataTable)columns.Columns.GetChanges(DataRowState.Added);
			if (dt != null && dt.Count > 0)
			{
				rowChanges += dt.Count;
				foreach (ColumnsDataSet.ColumnsRow crow in dt.Rows)
				{
					string type = DataTypesHelper.FormatDataType(
						crow.DataTypeID,
						crow.IsPrecisionNull() ? -1 : crow.Precision,
						crow.IsScaleNull() ? -1 : crow.Scale,
						false,
						providerType);
					bool nullable = crow.IsIsNullableNull() ? true : crow.IsNullable;
					// New columns take Sequence as their provisional AttNumber; the renumbering
					// below settles the final order.
					set.ExtTableColumns.AddExtTableColumnsRow(row, crow.Sequence, 
						crow.Name, type, !nullable, crow.IsDefaultValueNull() ? String.Empty : crow.DefaultValue);
				}
			}
			// refresh DDLs
			if (rowChanges > 0)
			{
				// After any change, the current columns are renumbered 1..n in AttNumber order to
				// close gaps from deletes. For example, remaining numbers 1, 3, 4 become 1, 2, 3.
				int idx = 1;
				string filter = "ParentID=" + row.ID.ToString();
				string sort = "AttNumber";
				DataRow[] rows = set.ExtTableColumns.Select(filter, sort, DataViewRowState.CurrentRows);
				foreach (DataRow drow in rows)
				{
					DBSchemaDataSet.ExtTableColumnsRow trow = (DBSchemaDataSet.ExtTableColumnsRow)drow;
					trow.AttNumber = idx++;
				}
				// The column grid may be opened from a child node, so the table node is located
				// before nodes and DDL are refreshed.
				TreeNode tableNode = GetParentNode(selectedNode, NodeKind.Table);
				RefreshExtTableNodes(row, tableNode);
				RefreshDDL(tableNode, row);
				lastModifiedTime = DateTime.Now;
			}
		}

		private void RefreshExtTableNodes(DBSchemaDataSet.ExtTablesRow table, TreeNode tableNode)
		{
			// With no tree node for the table, nothing is repopulated.
			if (tableNode != null)
				PopulateExtColumns(table, tableNode);
		}

		private void pmnuExtTableEditColumns_Click(object sender, System.EventArgs e)
		{
			// This local ds is the column grid's dataset and hides the form's schema ds inside
			// this handler. A null result means there is nothing to edit.
			ColumnsDataSet ds = GenerateColumnsDataset();
			if (ds != null)
			{
				using (frmEditColumns fec = new frmEditColumns(ds))
				{
					// Changes are applied only when the dialog returns OK and reports
					// modifications, so an untouched OK leaves the schema and lastModifiedTime
					// alone.
					if (fec.ShowDialog(MdiParent) == DialogResult.OK && fec.IsModified)
					{
						ApplyExtTableColumnsChanges(ds);
					}
				}
			}
		}
    }
}
