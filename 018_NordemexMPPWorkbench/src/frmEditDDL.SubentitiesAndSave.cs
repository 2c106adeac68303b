/*
 * Builds the tree-view branches under a table node from the schema dataset, then handles saving
 * the dataset and generating a DDL script. PopulateColumns clears every child of the table node
 * and rebuilds the column, distribution and organization groups. The other Populate methods find
 * or create their own group node and clear only that group, so they must run after PopulateColumns
 * or their groups are lost. UpdateDataEntities moves the dataset into the form's entity
 * collections and rebuilds the routine lookups, and mnuGenerateSQL_Click hands those collections
 * to the schema helper. GetObjectRow and GetParentKind walk up from a node to find the object or
 * group it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
	public partial class frmEditDDL : System.Windows.Forms.Form
	{
		private void PopulateColumns(DBSchemaDataSet.TablesRow table, TreeNode tableNode, ISchemaHelper schemaHelper)
		{
			// Read before the children are cleared, because the state is needed after the rebuild
			// to expand the whole subtree again.
			bool Expanded = tableNode.IsExpanded;

			// Removes every group under the table, not only Columns, so any References, Indexes or
			// other groups added earlier are dropped here too.
			tableNode.Nodes.Clear();
			// CurrentRows leaves out deleted rows, and sorting by AttNumber puts the columns in
			// their table order.
			DataRow[] columns = ds.TableColumns.Select(String.Format("ParentID={0}", table.ID), "AttNumber", DataViewRowState.CurrentRows);
			if (columns != null)
			{
				TreeNode columnsNode = new TreeNode("Columns");
				columnsNode.Tag = NodeKind.TableColumns;
				columnsNode.ImageIndex = columnsNode.SelectedImageIndex = 0;
				tableNode.Nodes.Add(columnsNode);

				TreeNode densityColumnsNode = null;
				TreeNode organizeOnColumnsNode = null;

				// The distribution group is added only when the server supports it, and its label
				// comes from the schema helper rather than fixed text.
				if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.DistributionKey))
				{
					densityColumnsNode = new TreeNode(schemaHelper.DistributeOnName);
					densityColumnsNode.Tag = NodeKind.DistributeOn;
					densityColumnsNode.ImageIndex = densityColumnsNode.SelectedImageIndex = 0;
					tableNode.Nodes.Add(densityColumnsNode);
				}

				if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.OrganizationKey))
				{
					organizeOnColumnsNode = new TreeNode("Organize On");
					organizeOnColumnsNode.Tag = NodeKind.OrganizeOn;
					organizeOnColumnsNode.ImageIndex = organizeOnColumnsNode.SelectedImageIndex = 0;
					tableNode.Nodes.Add(organizeOnColumnsNode);
				}

				// Both maps are keyed by the column's position within the key, so the key columns
				// can be listed in position order after the loop.
				Dictionary<long, string> distribColumns = new Dictionary<long, string>();
				Dictionary<long, string> organizeColumns = new Dictionary<long, string>();

				foreach (DataRow columnRow in columns)
				{
					DBSchemaDataSet.TableColumnsRow columnRow2 = (DBSchemaDataSet.TableColumnsRow) columnRow;

					// NOT NULL is shown only when IsNotNull holds a value and that value is true;
					// a null value counts as nullable.
					string notNull = columnRow2.IsIsNotNullNull() || !columnRow2.IsNotNull
						? string.Empty
						: "NOT NULL";

					// A column "id" of type "integer" that is not null with default 0 becomes "id
					// (integer NOT NULL DEFAULT 0)", with the name as returned by
					// GetQuotedIdentifier; the optional parts supply their own leading space, so
					// absent parts leave no gaps.
					string text = string.Format(
						"{0} ({1}{2}{3})",
						new object[]
							{
								SqlUtils.GetQuotedIdentifier(columnRow2.Name, UseQuotedIdentifiers, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem),
								columnRow2.Type,
								notNull.Length == 0
									? string.Empty
									: (" " + notNull),
								columnRow2.IsDefaultValueNull() || columnRow2.DefaultValue.Length == 0
									? string.Empty
									: (" DEFAULT " + columnRow2.DefaultValue)
							});

					TreeNode columnNode = new TreeNode(text);
					columnNode.Tag = NodeKind.TableColumn;
					// Image 5 marks a column with a non-negative PKIndex; a null or negative
					// PKIndex gives image 3.
					columnNode.ImageIndex = columnNode.SelectedImageIndex = (columnRow2.IsPKIndexNull() || columnRow2.PKIndex < 0)
						? 3
						: 5;
					// A tooltip is set only when a description holds a value and is not empty.
					if (!columnRow2.IsDescriptionNull() && !string.IsNullOrEmpty(columnRow2.Description))
					{
						columnNode.ToolTipText = columnRow2.Description;
					}
					columnsNode.Nodes.Add(columnNode);

					if (notNull.Length > 0)
					{
						// NOT NULL columns are drawn bold, using a new font based on the tree's
						// own font.
						columnNode.NodeFont = new System.Drawing.Font(trvObjects.Font, FontStyle.Bold);
						columnNode.Text += string.Empty;
					}
					// Any DistribOnIndex of 0 or more colors the column magenta, but only
					// positions above 0 are recorded for the key list.
					if (!columnRow2.IsDistribOnIndexNull() && columnRow2.DistribOnIndex > -1)
					{
						if (columnRow2.DistribOnIndex > 0)
						{
							distribColumns[columnRow2.DistribOnIndex] = columnRow2.Name;
						}
						columnNode.ForeColor = Color.Magenta;
					}
					if (!columnRow2.IsOrganizeOnIndexNull() && columnRow2.OrganizeOnIndex > -1)
					{
						// Unlike distribution, every OrganizeOnIndex of 0 or more is recorded,
						// including 0.
						organizeColumns[columnRow2.OrganizeOnIndex] = columnRow2.Name;
					}
				}

				if (densityColumnsNode != null)
				{
					// Reads positions 1 through Count, so the recorded positions must run
					// consecutively from 1; a missing position makes the dictionary indexer throw
					// KeyNotFoundException. With positions 1 and 2 holding "region" and "id", the
					// children are "region" then "id".
					for (int i = 1; i <= distribColumns.Count; i++)
					{
						TreeNode columnNode = new TreeNode(distribColumns[i]);
						columnNode.ImageIndex = columnNode.SelectedImageIndex = 3;
						columnNode.Tag = NodeKind.DistributeOnKey;
						densityColumnsNode.Nodes.Add(columnNode);
					}
					// With no key columns listed, a single placeholder child shows the helper's
					// DistributeOnRandom text in angle brackets, so the group is never empty.
					if (densityColumnsNode.Nodes.Count == 0)
					{
						TreeNode columnNode = new TreeNode(string.Format("< {0} >", schemaHelper.DistributeOnRandom));
						columnNode.ImageIndex = columnNode.SelectedImageIndex = 3;
						columnNode.Tag = NodeKind.DistributeOnKey;
						densityColumnsNode.Nodes.Add(columnNode);
					}
				}
				if (organizeOnColumnsNode != null)
				{
					for (int i = 1; i <= organizeColumns.Count; i++)
					{
						TreeNode columnNode = new TreeNode(organizeColumns[i]);
						columnNode.ImageIndex = columnNode.SelectedImageIndex = 3;
						columnNode.Tag = NodeKind.OrganizeOnKey;
						organizeOnColumnsNode.Nodes.Add(columnNode);
					}
					// An organize group with no key columns gets a "< none >" child.
					if (organizeOnColumnsNode.Nodes.Count == 0)
					{
						TreeNode columnNode = new TreeNode("< none >");
						columnNode.ImageIndex = columnNode.SelectedImageIndex = 3;
						columnNode.Tag = NodeKind.OrganizeOnKey;
						organizeOnColumnsNode.Nodes.Add(columnNode);
					}
				}
			}
			// Only the table node's saved state is used, and ExpandAll opens every rebuilt group
			// under it.
			if (Expanded)
			{
				tableNode.ExpandAll();
			}
		}

		/// <summary>
		/// Rebuilds an external table's columns the same way as PopulateColumns, but with no key
		/// groups, no primary-key image and no tooltip; every column uses image 3.
		/// </summary>
		private void PopulateExtColumns(DBSchemaDataSet.ExtTablesRow table, TreeNode tableNode)
		{
			bool expanded = tableNode.IsExpanded;

			// Clears all children of the external table node before they are rebuilt.
			tableNode.Nodes.Clear();
			DataRow[] columns = ds.ExtTableColumns.Select(String.Format("ParentID={0}", table.ID), "AttNumber", DataViewRowState.CurrentRows);
			if (columns != null)
			{
				TreeNode columnsNode = new TreeNode("Columns");
				columnsNode.Tag = NodeKind.TableColumns;
				columnsNode.ImageIndex = columnsNode.SelectedImageIndex = 0;
				tableNode.Nodes.Add(columnsNode);

				foreach (DataRow columnRow in columns)
				{
					DBSchemaDataSet.ExtTableColumnsRow columnRow2 = (DBSchemaDataSet.ExtTableColumnsRow) columnRow;

					string notNull = columnRow2.IsIsNotNullNull() || !columnRow2.IsNotNull
						? string.Empty
						: "NOT NULL";

					string text = string.Format(
						"{0} ({1}{2}{3})",
						new object[]
							{
								SqlUtils.GetQuotedIdentifier(columnRow2.Name, UseQuotedIdentifiers, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem),
								columnRow2.Type,
								notNull.Length == 0
									? string.Empty
									: (" " + notNull),
								columnRow2.IsDefaultValueNull() || columnRow2.DefaultValue.Length == 0
									? string.Empty
									: (" DEFAULT " + columnRow2.DefaultValue)
							});

					TreeNode columnNode = new TreeNode(text);
					columnNode.Tag = NodeKind.TableColumn;
					columnNode.ImageIndex = columnNode.SelectedImageIndex = 3;
					columnsNode.Nodes.Add(columnNode);

					if (notNull.Length > 0)
					{
						columnNode.NodeFont = new System.Drawing.Font(trvObjects.Font, FontStyle.Bold);
						columnNode.Text += string.Empty;
					}
				}
			}
			if (expanded)
			{
				tableNode.ExpandAll();
			}
		}

		/// <summary>
		/// Shows the table's foreign keys in a References group, which is reused if present and
		/// created if not.
		/// </summary>
		private void PopulateReferences(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			// Does nothing when the server lacks foreign keys or either argument is null.
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.ForeignKeys) && table != null && tableNode != null)
			{
				TreeNode keysNode = GetChildNode(tableNode, NodeKind.TableKeys);
				if (keysNode == null)
				{
					keysNode = new TreeNode("References");
					keysNode.Tag = NodeKind.TableKeys;
					keysNode.ImageIndex = keysNode.SelectedImageIndex = 0;
					// The New-entry menu is attached only outside read-only mode, and the same
					// rule applies to each key node below.
					if (!readOnlyMode)
					{
						keysNode.ContextMenuStrip = pmnuNewEntry;
					}
					tableNode.Nodes.Add(keysNode);
				}
				// Only this group is cleared, so groups built by the other Populate methods are
				// kept.
				keysNode.Nodes.Clear();

				// Rows are read from the dataset that owns the table row, not from the form's ds
				// field.
				DataRow[] fkeys = ((DBSchemaDataSet)table.Table.DataSet).FKs.Select(String.Format("ParentID={0}", table.ID), "Name", DataViewRowState.CurrentRows);

				if (fkeys != null)
				{
					foreach (DataRow fkeyRow in fkeys)
					{
						DBSchemaDataSet.FKsRow fkeyRow2 = (DBSchemaDataSet.FKsRow)fkeyRow;

						string cols = string.Empty;
						string cols2 = string.Empty;
						// Fills both column-list strings: cols2 is shown right after the key name,
						// and cols goes inside the parentheses after the referenced table.
						ds.GetFKColumnListStrings(fkeyRow2, ref cols, ref cols2);

						// For example "fk_cust - (cust_id) refs public.customers(id) on update
						// CASCADE on delete RESTRICT"; the "owner." prefix appears only when
						// ShowSchema is set.
						string text = string.Format("{0} - ({1}) refs {2}{3}({4}) on update {5} on delete {6}",
							fkeyRow2.Name,
							cols2,
							this.ShowSchema ? fkeyRow2.PkOwner + "." : string.Empty,
							fkeyRow2.PkTable,
							cols,
							fkeyRow2.OnUpdate,
							fkeyRow2.OnDelete);

						TreeNode fkeyNode = new TreeNode(text);
						// The tag holds the FKsRow, so code that reads the node later can reach
						// the key's row.
						fkeyNode.Tag = fkeyRow2;
						fkeyNode.ImageIndex = fkeyNode.SelectedImageIndex = 5;
						if (!readOnlyMode)
						{
							fkeyNode.ContextMenuStrip = pmnuFK;
						}
						keysNode.Nodes.Add(fkeyNode);
					}
				}
			}
		}

		/// <summary>
		/// Shows unique constraints in a reused or newly created Unique Keys group; it runs only
		/// when the server supports unique constraints and both arguments are non-null.
		/// </summary>
		private void PopulateUniqueKeys(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.UniqueConstraint) && table != null && tableNode != null)
			{
				TreeNode uniqueKeysNode = GetChildNode(tableNode, NodeKind.TableUniqueKeys);
				if (uniqueKeysNode == null)
				{
					uniqueKeysNode = new TreeNode("Unique Keys");
					uniqueKeysNode.Tag = NodeKind.TableUniqueKeys;
					uniqueKeysNode.ImageIndex = uniqueKeysNode.SelectedImageIndex = 0;
					if (!readOnlyMode)
					{
						uniqueKeysNode.ContextMenuStrip = pmnuNewEntry;
					}
					tableNode.Nodes.Add(uniqueKeysNode);
				}
				uniqueKeysNode.Nodes.Clear();

				DataRow[] uniqueKeys = ((DBSchemaDataSet)table.Table.DataSet).UniqueConstraints.Select(String.Format("ParentID={0}", table.ID), "Name", DataViewRowState.CurrentRows);

				if (uniqueKeys != null)
				{
					foreach (DataRow ukeyRow in uniqueKeys)
					{
						DBSchemaDataSet.UniqueConstraintsRow ukeyRow2 = (DBSchemaDataSet.UniqueConstraintsRow)ukeyRow;
						// The constraint's columns are read by its ID and ordered by Sequence; a
						// constraint with no column rows gets no node.
						DataRow[] columns = ((DBSchemaDataSet)table.Table.DataSet).UniqueConstraintColumns.Select(String.Format("ParentID={0}", ukeyRow2.ID), "Sequence", DataViewRowState.CurrentRows);
						if (columns != null && columns.Length > 0)
						{
							System.Text.StringBuilder text = new System.Text.StringBuilder();
							text.AppendFormat("{0} (", ukeyRow2.Name);
							// Each column except the last is followed by ", " and the last by ")",
							// so columns email and tenant_id on uk_email give "uk_email (email,
							// tenant_id)".
							for (int i = 0; i < columns.Length; i++)
							{
								DBSchemaDataSet.UniqueConstraintColumnsRow columnRow = (DBSchemaDataSet.UniqueConstraintColumnsRow)columns[i];
								text.AppendFormat("{0}{1}", columnRow.Name, i < columns.Length - 1 ? ", " : ")");
							}

							TreeNode ukeyNode = new TreeNode(text.ToString());
							ukeyNode.Tag = ukeyRow2;
							ukeyNode.ImageIndex = ukeyNode.SelectedImageIndex = 5;
							if (!readOnlyMode)
							{
								ukeyNode.ContextMenuStrip = pmnuUK;
							}
							uniqueKeysNode.Nodes.Add(ukeyNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows check constraints as "name (definition)"; neither the group nor the check nodes
		/// get a context menu.
		/// </summary>
		private void PopulateCheckConstraints(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.CheckConstraints) && table != null && tableNode != null)
			{
				TreeNode checksNode = GetChildNode(tableNode, NodeKind.TableChecks);
				if (checksNode == null)
				{
					checksNode = new TreeNode("Check Constraints");
					checksNode.Tag = NodeKind.TableChecks;
					checksNode.ImageIndex = checksNode.SelectedImageIndex = 0;
					tableNode.Nodes.Add(checksNode);
				}
				checksNode.Nodes.Clear();

				DataRow[] checks = ((DBSchemaDataSet)table.Table.DataSet).Checks.Select(String.Format("ParentID={0}", table.ID), "Name", DataViewRowState.CurrentRows);

				if (checks != null)
				{
					foreach (DataRow checkRow in checks)
					{
						DBSchemaDataSet.ChecksRow checkRow2 = (DBSchemaDataSet.ChecksRow)checkRow;

						string text = string.Format("{0} ({1})", checkRow2.Name, checkRow2.Definition);

						TreeNode checkNode = new TreeNode(text);
						checkNode.Tag = checkRow2;
						// Like columns, the tooltip is set only when a description holds a value
						// and is not empty.
						if (!checkRow2.IsDescriptionNull() && !string.IsNullOrEmpty(checkRow2.Description))
						{
							checkNode.ToolTipText = checkRow2.Description;
						}
						checkNode.ImageIndex = checkNode.SelectedImageIndex = 2;
						checksNode.Nodes.Add(checkNode);
					}
				}
			}
		}

		/// <summary>
		/// Lists indexes with their columns in Sequence order, in the same format as unique keys;
		/// an index with no column rows is skipped, and index nodes get no context menu.
		/// </summary>
		private void PopulateIndexes(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.TableIndexes) && table != null && tableNode != null)
			{
				TreeNode indexesNode = GetChildNode(tableNode, NodeKind.TableIndexes);
				if (indexesNode == null)
				{
					indexesNode = new TreeNode("Indexes");
					indexesNode.Tag = NodeKind.TableIndexes;
					indexesNode.ImageIndex = indexesNode.SelectedImageIndex = 0;
					if (!readOnlyMode)
					{
						indexesNode.ContextMenuStrip = pmnuNewEntry;
					}
					tableNode.Nodes.Add(indexesNode);
				}
				indexesNode.Nodes.Clear();

				DataRow[] indexes = ((DBSchemaDataSet)table.Table.DataSet).Indexes.Select(String.Format("ParentID={0}", table.ID), "Name", DataViewRowState.CurrentRows);

				if (indexes != null)
				{
					foreach (DataRow indexRow in indexes)
					{
						DBSchemaDataSet.IndexesRow indexRow2 = (DBSchemaDataSet.IndexesRow)indexRow;
						DataRow[] columns = ((DBSchemaDataSet)table.Table.DataSet).IndexColumns.Select(String.Format("ParentID={0}", indexRow2.ID), "Sequence", DataViewRowState.CurrentRows);
						if (columns != null && columns.Length > 0)
						{
							System.Text.StringBuilder text = new System.Text.StringBuilder();
							text.AppendFormat("{0} (", indexRow2.Name);
							for (int i = 0; i < columns.Length; i++)
							{
								DBSchemaDataSet.IndexColumnsRow columnRow = (DBSchemaDataSet.IndexColumnsRow)columns[i];
								text.AppendFormat("{0}{1}", columnRow.Name, i < columns.Length - 1 ? ", " : ")");
							}

							TreeNode indexNode = new TreeNode(text.ToString());
							indexNode.Tag = indexRow2;
							indexNode.ImageIndex = indexNode.SelectedImageIndex = 5;
							indexesNode.Nodes.Add(indexNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists triggers under a reused or newly created Triggers group; it runs only when the
		/// server supports triggers and both arguments are non-null.
		/// </summary>
		private void PopulateTriggers(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.Triggers) && table != null && tableNode != null)
			{
				TreeNode triggersNode = GetChildNode(tableNode, NodeKind.TableTriggers);
				if (triggersNode == null)
				{
					triggersNode = new TreeNode("Triggers");
					triggersNode.Tag = NodeKind.TableTriggers;
					triggersNode.ImageIndex = triggersNode.SelectedImageIndex = 0;
					if (!readOnlyMode)
					{
						triggersNode.ContextMenuStrip = pmnuNewEntry;
					}
					tableNode.Nodes.Add(triggersNode);
				}
				triggersNode.Nodes.Clear();

				DataRow[] triggers = ((DBSchemaDataSet) table.Table.DataSet).Triggers.Select(String.Format("ParentID={0}", table.ID), "Name", DataViewRowState.CurrentRows);

				if (triggers != null)
				{
					foreach (DataRow triggerRow in triggers)
					{
						DBSchemaDataSet.TriggersRow triggerRow2 = (DBSchemaDataSet.TriggersRow) triggerRow;

						// A null IsForEachRow is treated as false, so no FOR EACH ROW suffix is
						// shown.
						bool isRow = !triggerRow2.IsIsForEachRowNull() && triggerRow2.IsForEachRow;
						// Actions is stored comma-separated; with When "BEFORE" and Actions
						// "INSERT,UPDATE" on a row trigger the text reads "trg_audit (BEFORE
						// INSERT OR UPDATE FOR EACH ROW)", where the name comes from
						// GetDisplayEntityName.
						string text = string.Format(
							"{0} ({1} {2}{3})",
							GetDisplayEntityName(triggerRow2),
							triggerRow2.When,
							triggerRow2.Actions.Replace(",", " OR "),
							isRow ? " FOR EACH ROW" : string.Empty);

						TreeNode triggerNode = new TreeNode(text);
						triggerNode.Tag = triggerRow2;
						triggerNode.ImageIndex = triggerNode.SelectedImageIndex = 4;
						triggersNode.Nodes.Add(triggerNode);
					}
				}
			}
		}

		private void PopulateTablePartitions(
			DBSchemaDataSet.TablesRow table,
			TreeNode tableNode,
			ISchemaHelper schemaHelper)
		{
			if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.TablePartitioning) && table != null && tableNode != null)
			{
				TreeNode partitionsNode = GetChildNode(tableNode, NodeKind.TablePartitions);
				if (partitionsNode == null)
				{
					partitionsNode = new TreeNode("Partitions");
					partitionsNode.Tag = NodeKind.TablePartitions;
					partitionsNode.ImageIndex = partitionsNode.SelectedImageIndex = 0;
					tableNode.Nodes.Add(partitionsNode);
				}
				partitionsNode.Nodes.Clear();
				// Only Level 0 partitions are selected here; deeper levels are reached by the
				// recursion in PopulatePartitionRules.
				DataRow[] partitions = ((DBSchemaDataSet)table.Table.DataSet).TablePartitions.Select(String.Format("ParentID={0} and Level=0", table.ID), "Level", DataViewRowState.CurrentRows);

				PopulatePartitionRules(partitions, partitionsNode);
			}
		}

		/// <summary>
		/// Adds one node per partition, then recursively adds its subpartitions, then its rules, so
		/// under each partition node the subpartitions come before the rule nodes.
		/// </summary>
		private void PopulatePartitionRules(DataRow[] partitions, TreeNode parentNode)
		{
			if (partitions != null)
			{
				foreach (DataRow partitionRow in partitions)
				{
					DBSchemaDataSet.TablePartitionsRow partitionRow2 = (DBSchemaDataSet.TablePartitionsRow)partitionRow;
					DBSchemaDataSet.PartitionRulesRow[] rules = partitionRow2.GetPartitionRulesRows();

					// The stored integer is cast to PartitionType, and its enum name starts the
					// label, as in "Range for (created_at)".
					PartitionType ptype = (PartitionType)partitionRow2.PartitionType;

					// The Columns string is split into a list by StringUtils and joined again with
					// ", " for display.
					var columnsList = StringUtils.StringToList(partitionRow2.Columns);

					string text = string.Format("{0} for ({1})", ptype, string.Join(", ", columnsList.ToArray()));

					TreeNode partitionNode = new TreeNode(text);
					partitionNode.Tag = partitionRow2;
					partitionNode.ImageIndex = partitionNode.SelectedImageIndex = 0;

					parentNode.Nodes.Add(partitionNode);

					DataRow[] subpartitions = partitionRow2.GetTablePartitionsRows();

					// Recursion ends when a partition has no child partition rows.
					PopulatePartitionRules(subpartitions, partitionNode);

					if (rules != null && rules.Length > 0)
					{
						for (int i = 0; i < rules.Length; i++)
						{
							TreeNode ruleNode = null;

							DBSchemaDataSet.PartitionRulesRow rule = rules[i];
							// A rule flagged as default is labeled with its partition name
							// whatever the partition type.
							if (!rule.IsIsDefaultNull() && rule.IsDefault)
							{
								ruleNode = new TreeNode(string.Format("Default: {0}", rule.PartitionName));
							}
							else
							{
								// Non-default rules get text only for List and Range; ruleNode
								// must be set by this point for the lines below.
								switch (ptype)
								{
									case PartitionType.List:
										ruleNode = new TreeNode(string.Format("Values: {0}", rule.Values));
										break;

									case PartitionType.Range:
										// For example "From 0 to 1000 interval 100", using the
										// rule's RangeStart, RangeEnd and Interval values as
										// stored.
										ruleNode = new TreeNode(string.Format("From {0} to {1} interval {2}", rule.RangeStart, rule.RangeEnd, rule.Interval));
										break;
								}
							}

							ruleNode.Tag = rule;
							ruleNode.ImageIndex = ruleNode.SelectedImageIndex = 2;

							partitionNode.Nodes.Add(ruleNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Passes every entity collection to ds.AssignToDataEntities, then rebuilds the ID-keyed
		/// lookups for stored procedures, scalar and table functions, UDFs, UDAs and window
		/// functions from those collections.
		/// </summary>
		private DatabaseInfo UpdateDataEntities()
		{
			var databaseInfo = ds.AssignToDataEntities(tables, views, matViews, extTables, sequences, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, dictionaries, synonyms, columns, 
				pKeys, fKeys, viewDefinitions, matViewDefinitions, extTableOptions, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers);

			// Each lookup is cleared first so no entry remains from an earlier run; if two entries
			// share an ID, the later one wins.
			spsDefinitions.Clear();
			foreach (var sp in sps)
			{
				spsDefinitions[sp.ID] = sp;
			}

			scalarFunctionDefinitions.Clear();
			foreach (var sp in scalarFunctions)
			{
				scalarFunctionDefinitions[sp.ID] = sp;
			}

			tableFunctionDefinitions.Clear();
			foreach (var sp in tableFunctions)
			{
				tableFunctionDefinitions[sp.ID] = sp;
			}
			udfDefinitions.Clear();
			foreach (var udf in udfs)
			{
				udfDefinitions[udf.ID] = udf;
			}
			udaDefinitions.Clear();
			foreach (var uda in udas)
			{
				udaDefinitions[uda.ID] = uda;
			}
			windowFunctionDefinitions.Clear();
			foreach (var wf in windowFunctions)
			{
				windowFunctionDefinitions[wf.ID] = wf;
			}

			return databaseInfo;
		}
		private void mnuGenerateSQL_Click(object sender, System.EventArgs e)
		{
			// Nothing happens unless a target file is chosen in the dialog.
			if (dlgSaveSQL.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// Refreshes the collections from the dataset first, so the script reflects the
					// current edits.
					var databaseInfo = UpdateDataEntities();

					bool cancelRequested = false;
					var warningsList = new List<string>();
					// The helper is built for the form's provider type and disposed when the using
					// block ends, even if CreateDDL throws.
					using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(providerType))
					{
						// Script-created notifications are subscribed only when foreignEntities is
						// set.
						if (foreignEntities != null)
						{
							schemaHelper.ScriptCreated += EntityScriptCreated;
						}


						schemaHelper.CreateDDL(
							dlgSaveSQL.FileName,
							databaseInfo,
							false,
							UseQuotedIdentifiers,
							ShowSchema,
							tables,
							views,
							extTables,
							sequences,
							dictionaries,
							matViews,
							sps,
							scalarFunctions,
							tableFunctions,
							udfs,
							udas,
							windowFunctions,
							synonyms,
							columns,
							pKeys,
							fKeys,
							uKeys,
							indexes,
							viewIndexes,
							checks,
							triggers,
							viewTriggers,
							viewDefinitions,
							extTableOptions,
							matViewDefinitions,
							spsDefinitions,
							scalarFunctionDefinitions,
							tableFunctionDefinitions,
							udfDefinitions,
							udaDefinitions,
							windowFunctionDefinitions,
							warningsList,
							ref cancelRequested,
							ds.IsLowerCaseSystem,
							ds.IsCaseSensitiveSystem);
					}

					// Warnings collected during generation are shown in one message, one warning
					// per line.
					if (warningsList.Count > 0)
					{
						MessageBox.Show(
						this.TopLevelControl,
						string.Format("There were warnings while generating the script.\r\n\r\n{0}", string.Join(Environment.NewLine, warningsList.ToArray())),
						@"Warning",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					}
				}
				catch (Exception ex)
				{
					// Any failure in refreshing or generating is logged and reported, and the
					// dialog is not shown again.
					Utilities.Log.error(ex);
					MessageBox.Show(
						this.MdiParent,
						string.Format("An error has occured while generating or saving DDL script.\r\n\r\nError: {0}", ex.Message),
						"Generate DDL Failed",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// With no current file name, saving goes through Save As, which asks for a path.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				mnuSaveAs.PerformClick();
			}
			else
			{
				DoSaveFile(fileName);
			}
		}

		/// <summary>
		/// Writes the dataset as XML, records the new file name, and only then accepts changes. If
		/// WriteXml throws, the name stays as it was and pending changes are kept, so the data is
		/// still marked as changed.
		/// </summary>
		private void DoSaveFile(string fn)
		{
			try
			{
				ds.WriteXml(fn);
				FileName = fn;
				ds.AcceptChanges();
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					this.MdiParent,
					string.Format("An error has occured while saving DDL script.\r\n\r\nError: {0}", ex.Message),
					"Save File Failed",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Saves only when the dialog returns OK, and the chosen path becomes the current file name
		/// through DoSaveFile.
		/// </summary>
		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			if (dlgSave.ShowDialog(this) == DialogResult.OK)
			{
				DoSaveFile(dlgSave.FileName);
			}
		}

		/// <summary>
		/// Walks from the node up through its parents and returns the first tag that is a row of
		/// one of the listed object types, or null when none is found. A node tagged with another
		/// row type, such as the FKsRow from PopulateReferences, is passed over and the walk
		/// continues upward.
		/// </summary>
		private DataRow GetObjectRow(TreeNode node)
		{
			TreeNode tn = node;
			while (tn != null)
			{
				if (tn.Tag != null && tn.Tag is DataRow)
				{
					DataRow dr = (DataRow)tn.Tag;
					if (dr is DBSchemaDataSet.DatabasesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.TablesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.ViewsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.MaterializedViewsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.ExtTablesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.SequencesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.SPsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.ScalarFunctionsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.TableFunctionsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.DictionariesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.SynonymsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.FunctionsRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.AggregatesRow)
					{
						return dr;
					}
					else if (dr is DBSchemaDataSet.WindowFunctionsRow)
					{
						return dr;
					}
				}

				tn = tn.Parent;
			}

			return null;
		}

		/// <summary>
		/// Starts at the node itself and climbs until GetNodeKind returns something other than
		/// None; if no node up to the root has a kind, the result is None.
		/// </summary>
		private NodeKind GetParentKind(TreeNode node)
		{
			TreeNode tn = node;
			NodeKind result = NodeKind.None;
			while (result == NodeKind.None && tn != null)
			{
				result = GetNodeKind(tn);
				tn = tn.Parent;
			}
			return result;
		}
	}
}
