/*
 * Compares two schema data sets (ds1 and ds2) side by side and fills two parallel trees from them,
 * one tree per schema. FillAllObjects starts a fresh DiffContainer, compares the database-level
 * attributes, and then passes each object category to FillObjects as two row arrays sorted by
 * Name. FillColumns and FillIndexColumns handle the child rows under a table or an index. They
 * pair rows by position, format a label for each side and highlight mismatches through
 * SetupNodesAppearance. The methods share the form's ds1, ds2, diff, connection strings, tree
 * nodes and the IgnoreOwner, IgnoreComments and ShowDiffOnly flags, so diff must be rebuilt before
 * any node is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win.UltraWinTree;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
	public partial class frmCompareSchema : Form
	{
		/// <summary>
		/// Rebuilds the whole comparison from scratch. It clears the trees, compares the database
		/// row, fills each category that either server supports, and tells the user when nothing
		/// differed.
		/// </summary>
		private void FillAllObjects()
		{
			// The wait cursor is reset in the finally block, so it is restored even if loading or
			// comparing throws.
			Cursor = Cursors.WaitCursor;
			try
			{
				// Old child nodes are removed first so that repeated calls do not stack duplicate
				// results under the category nodes.
				ClearTreeChildren();
				// A new container replaces any earlier results. Its IsEmpty state at the end
				// decides whether the "schemas are equal" message appears.
				diff = new DiffContainer(ds1, ds2);
				// Passed by ref to every attribute call below, so it becomes true if any one
				// database attribute differs.
				bool differ = false;
				// Only the first Databases row of each set is compared, so each data set must hold
				// at least one database row or this indexing throws.
				AddAttributeNodes("Name", ds1.Databases[0], ds2.Databases[0], DBNode1, DBNode2, string.Empty, false, ref differ);
				if (!IgnoreOwner)
				{
					AddAttributeNodes("Owner", ds1.Databases[0], ds2.Databases[0], DBNode1, DBNode2, string.Empty, false, ref differ);
				}
				AddAttributeNodesIfNotEmpty("Collation", ds1.Databases[0], ds2.Databases[0],
									DBNode1, DBNode2, string.Empty, None, false, ref differ);
				// Charset is compared only when at least one side has a value, so two null
				// charsets add no node at all.
				if (!ds1.Databases[0].IsCharsetNull() || !ds2.Databases[0].IsCharsetNull())
				{
					AddAttributeNodesIfNotEmpty("Charset", ds1.Databases[0], ds2.Databases[0],
									DBNode1, DBNode2, string.Empty, None, false, ref differ);
				}
				if (!IgnoreComments)
				{
					AddAttributeNodesIfNotEmpty("Description", ds1.Databases[0], ds2.Databases[0],
									DBNode1, DBNode2, string.Empty, None, false, ref differ);
				}

				DBNode1.Expand();
				DBNode2.Expand();
				// If an attribute differs, the database pair is recorded. Otherwise, in diff-only
				// mode, the equal attribute nodes are dereferenced and then removed so that only
				// differences remain visible.
				if (differ)
				{
                    diff.AddDiff(ds1.Databases[0], ds2.Databases[0]);
				}
				else if (ShowDiffOnly)
				{
					DereferenceNodes(DBNode1, false);
					DereferenceNodes(DBNode2, false);
					DBNode1.Nodes.Clear();
					DBNode2.Nodes.Clear();
				}

				// These IDs act as the ParentID filter for every category select below.
				long dbID1 = ds1.Databases[0].ID;
				long dbID2 = ds2.Databases[0].ID;
                // One helper per provider type lets the two schemas come from different servers. A
                // category is filled when either helper reports support for it, so an object that
                // only one server can have still shows up as missing on the other side.
                using (ISchemaHelper schemaHelper1 = Utilities.CreateSchemaHelper(ds1.ProviderType))
                using (ISchemaHelper schemaHelper2 = Utilities.CreateSchemaHelper(ds2.ProviderType))
                {
                //Tables
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Tables) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Tables))
                    {
				// Select filters to this database's rows and sorts them by Name, which gives
				// FillObjects two arrays in a comparable order.
				DataRow[] tables1 = ds1._Tables.Select("ParentID=" + dbID1, "Name");
				DataRow[] tables2 = ds2._Tables.Select("ParentID=" + dbID2, "Name");

					FillObjects(tables1, tables2, TablesNode1, TablesNode2,
						schemaHelper1, schemaHelper2);
				}
				//Views
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Views) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Views))
                    {
                DataRow[] views1 = ds1.Views.Select("ParentID=" + dbID1, "Name");
                DataRow[] views2 = ds2.Views.Select("ParentID=" + dbID2, "Name");

					FillObjects(views1, views2, ViewsNode1, ViewsNode2,
						schemaHelper1, schemaHelper2);
				}
				//Materialized Views
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.MaterializedViews) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.MaterializedViews))
                    {
                DataRow[] mviews1 = ds1.MaterializedViews.Select("ParentID=" + dbID1, "Name");
                DataRow[] mviews2 = ds2.MaterializedViews.Select("ParentID=" + dbID2, "Name");

					FillObjects(mviews1, mviews2, MaterializedViewsNode1, MaterializedViewsNode2,
						schemaHelper1, schemaHelper2);
				}
				//External Tables
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.ExternalTables) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.ExternalTables))
                    {
                DataRow[] ext1 = ds1.ExtTables.Select("ParentID=" + dbID1, "Name");
                DataRow[] ext2 = ds2.ExtTables.Select("ParentID=" + dbID2, "Name");

					FillObjects(ext1, ext2, ExtTablesNode1, ExtTablesNode2,
						schemaHelper1, schemaHelper2);
				}
				//Sequences
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Sequences) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Sequences))
                    {
                DataRow[] sequences1 = ds1.Sequences.Select("ParentID=" + dbID1, "Name");
                DataRow[] sequences2 = ds2.Sequences.Select("ParentID=" + dbID2, "Name");

					FillObjects(sequences1, sequences2, SequencesNode1, SequencesNode2,
						schemaHelper1, schemaHelper2);
				}
				//Stored Procedures
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.StoredProcedures) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.StoredProcedures))
                    {
                DataRow[] sps1 = ds1.SPs.Select("ParentID=" + dbID1, "Name");
                DataRow[] sps2 = ds2.SPs.Select("ParentID=" + dbID2, "Name");

					FillObjects(sps1, sps2, SPSNode1, SPSNode2,
						schemaHelper1, schemaHelper2);
				}
				//Dictionaries
                DataRow[] dics1 = ds1.Dictionaries.Select("ParentID=" + dbID1, "Name");
                DataRow[] dics2 = ds2.Dictionaries.Select("ParentID=" + dbID2, "Name");
                // Dictionary data may be absent from one schema. When only one side has dictionary
                // rows, the code tries to load the missing side's data through that side's live
                // connection.
                if (dics1.Length > 0 || dics2.Length > 0)
				{
					//Only for dictionaries
					//If dictionaries data missed at schema - use connection to get it and update schema
					if (dics1.Length == 0 || dics2.Length == 0)
					{
						//GetDictionariesData
						string connectionString = connectionString2;
						// The defaults assume side 2 lacks dictionaries. noDics holds the rows of
						// the side that has them, while ds and connectionString belong to the side
						// that lacks them. For example, if dics1 has 2 rows and dics2 has 0, the
						// code queries connectionString2 and adds rows to ds2.
						DataRow[] noDics = dics1;
						DBSchemaDataSet ds = ds2;
						// This swaps the roles when side 1 is the empty one: side 2's rows guide
						// the lookup and side 1 receives the data.
						if (dics1.Length == 0)
						{
							connectionString = connectionString1;
							noDics = dics2;
							ds = ds1;
						}
						// New dictionary rows are attached to the first database row of the
						// receiving data set.
						DBSchemaDataSet.DatabasesRow dbRow = ds.Databases[0];
						// With no connection string, nothing is loaded, but the missing side is
						// still re-selected below, which leaves it empty.
						if (!String.IsNullOrEmpty(connectionString))
						{
							if (noDics != null && noDics.Length > 0)
							{
								List<DictionaryInfo> dics = new List<DictionaryInfo>();
								foreach (DataRow row in noDics)
								{
									// Each dictionary from the populated side is looked up by
									// owner and name among the tables of the receiving side.
									DBSchemaDataSet.DictionariesRow dic = (DBSchemaDataSet.DictionariesRow)row;
									// Single quotes are doubled to suit DataTable filter syntax.
									// For example, a name a'b becomes 'a''b' inside the filter
									// expression.
									DataRow[] t = ds._Tables.Select(String.Format("ParentID={0} and Owner='{1}' and Name='{2}'",
									dbRow.ID, dic.Owner.Replace("'", "''"), dic.Name.Replace("'", "''")));

									// A dictionary with no matching table on the receiving side is
									// skipped. When several tables match, only the first is used.
									if (t != null && t.Length > 0)
									{
										DBSchemaDataSet.TablesRow tRow = t[0] as DBSchemaDataSet.TablesRow;
										// The DictionaryInfo uses the receiving side's table ID,
										// owner and schema, so the loaded data belongs to that
										// schema's own table.
										dics.Add(new DictionaryInfo(tRow.ID, tRow.Owner, tRow.Schema, tRow.Name, dbRow.ID));
									}
								}
								// A short-lived helper built from the connection string fetches
								// the data and is disposed right after the call.
								using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connectionString))
								{
									// The server's lower-case and case-sensitivity settings are
									// passed along so that the fetch can match names the way that
									// server does.
									sh.GetDictionariesData(dics, sh.IsLowerCaseServer(), sh.IsCaseSensitiveServer(), null);
								}
								foreach (DictionaryInfo di in dics)
								{
									// Entries that came back without data add no row.
									if (di.Data != null)
									{
										using (TextWriter writer = new StringWriter())
										{
											// WriteSchema embeds the XML schema with the data, so
											// the stored string carries the column definitions
											// along with the values.
											di.Data.WriteXml(writer, XmlWriteMode.WriteSchema);
											ds.Dictionaries.AddDictionariesRow(di.ID, dbRow,
											di.Owner, di.Name, writer.ToString(), di.Schema);
										}
									}
								}
							}
						}
						// This is a reference comparison. If noDics is the dics1 array, side 2 was
						// the receiving side and must be re-selected to pick up the rows just
						// added, and the reverse applies otherwise.
						if (noDics == dics1)
							dics2 = ds2.Dictionaries.Select("ParentID=" + dbID2, "Name");
						else
							dics1 = ds1.Dictionaries.Select("ParentID=" + dbID1, "Name");
					}
				}
				// This runs even when both sides had no dictionaries, in which case both arrays
				// are empty.
				FillObjects(dics1, dics2, DictionariesNode1, DictionariesNode2,
					schemaHelper1, schemaHelper2);

				//Synonyms
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Synonyms) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Synonyms))
                    {
                DataRow[] syns1 = ds1.Synonyms.Select("ParentID=" + dbID1, "Name");
                DataRow[] syns2 = ds2.Synonyms.Select("ParentID=" + dbID2, "Name");

					FillObjects(syns1, syns2, SynonymsNode1, SynonymsNode2,
						schemaHelper1, schemaHelper2);
				}
				//ScalarFunctions
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.ScalarFunctions) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.ScalarFunctions))
                    {
                DataRow[] funcs1 = ds1.ScalarFunctions.Select("ParentID=" + dbID1, "Name");
                DataRow[] funcs2 = ds2.ScalarFunctions.Select("ParentID=" + dbID2, "Name");

					FillObjects(funcs1, funcs2, ScalarFunctionsNode1, ScalarFunctionsNode2,
						schemaHelper1, schemaHelper2);
				}
				//TableFunctions
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.TableFunctions) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.TableFunctions))
                    {
                DataRow[] tFuncs1 = ds1.TableFunctions.Select("ParentID=" + dbID1, "Name");
                DataRow[] tFuncs2 = ds2.TableFunctions.Select("ParentID=" + dbID2, "Name");

					FillObjects(tFuncs1, tFuncs2, TableFunctionsNode1, TableFunctionsNode2,
						schemaHelper1, schemaHelper2);
				}
				//UDFs
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Functions) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Functions))
				{
                DataRow[] udfs1 = ds1.Functions.Select("ParentID=" + dbID1, "Name");
                DataRow[] udfs2 = ds2.Functions.Select("ParentID=" + dbID2, "Name");

					FillObjects(udfs1, udfs2, FunctionsNode1, FunctionsNode2,
						schemaHelper1, schemaHelper2);
				}
				//Aggregates
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.UserDefinedAggregates) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.UserDefinedAggregates))
                    {
                DataRow[] aggrs1 = ds1.Aggregates.Select("ParentID=" + dbID1, "Name");
                DataRow[] aggrs2 = ds2.Aggregates.Select("ParentID=" + dbID2, "Name");

					FillObjects(aggrs1, aggrs2, AggregatesNode1, AggregatesNode2,
						schemaHelper1, schemaHelper2);
				}
				//WindowFunctions
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.WindowFunctions) ||
                        ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.WindowFunctions))
                    {
                DataRow[] winfuncs1 = ds1.WindowFunctions.Select("ParentID=" + dbID1, "Name");
                DataRow[] winfuncs2 = ds2.WindowFunctions.Select("ParentID=" + dbID2, "Name");

					FillObjects(winfuncs1, winfuncs2, WindowFunctionsNode1, WindowFunctionsNode2,
						schemaHelper1, schemaHelper2);
				}

				// The message shows only when no category added a difference to diff.
				if (diff.IsEmpty)
					MessageBox.Show(owner: MdiParent,
						text: "The schemas are equal.",
						caption: "No Differences Found",
						buttons: MessageBoxButtons.OK,
						icon: MessageBoxIcon.Asterisk);
                }

			}
			finally
			{
                // This runs whether or not the comparison succeeded.
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Builds a "Columns" node under each side's object and pairs the columns of two tables or
        /// external tables by position in AttNumber order. columnsDiffer reports whether any pair
        /// is missing or differs.
        /// </summary>
        private void FillColumns(DataRow parent1, DataRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool columnsDiffer)
		{
			columnsDiffer = false;
			// Empty defaults mean that a parent of any other row type, or two null parents, yields
			// only an empty Columns node.
			DataRow[] columns1 = new DataRow[0]; ;
			DataRow[] columns2 = new DataRow[0];
            // The row type is taken from whichever parent is non-null, so a table that exists on
            // only one side still lists its columns against Missing entries.
            if ((parent1 != null && parent1 is DBSchemaDataSet.TablesRow)
                || (parent2 != null && parent2 is DBSchemaDataSet.TablesRow))
            {
				if (parent1 != null)
					columns1 = (parent1.Table.DataSet as DBSchemaDataSet).TableColumns.Select(
						"ParentID=" + (parent1 as DBSchemaDataSet.TablesRow).ID, "AttNumber");
				if (parent2 != null)
					columns2 = (parent2.Table.DataSet as DBSchemaDataSet).TableColumns.Select(
						"ParentID=" + (parent2 as DBSchemaDataSet.TablesRow).ID, "AttNumber");
			}
            else if ((parent1 != null && parent1 is DBSchemaDataSet.ExtTablesRow) || (parent2 != null && parent2 is DBSchemaDataSet.ExtTablesRow))
            {
				if (parent1 != null)
					columns1 = (parent1.Table.DataSet as DBSchemaDataSet).ExtTableColumns.Select(
						"ParentID=" + (parent1 as DBSchemaDataSet.ExtTablesRow).ID, "AttNumber");
				if (parent2 != null)
					columns2 = (parent2.Table.DataSet as DBSchemaDataSet).ExtTableColumns.Select(
						"ParentID=" + (parent2 as DBSchemaDataSet.ExtTablesRow).ID, "AttNumber");
			}

			TreeNode cols1 = null, cols2 = null;
            // The Columns nodes are created before the loop so that every column node can be added
            // under them.
            AddTreeNodes(node1, node2, "Columns", "Columns", parent1, parent2, out cols1, out cols2);
			TreeNode col1 = null, col2 = null;
			// The loop runs to the longer list. With 3 columns against 2, the third iteration
			// gives column2 = null, and the right side shows Missing.
			for (int i = 0; i < Math.Max(columns1.Length, columns2.Length); i++)
			{
				DataRow column1 = i < columns1.Length ? columns1[i] : null;
				DataRow column2 = i < columns2.Length ? columns2[i] : null;

				// Missing is used as the label for an absent side. Its type, default and not-null
				// values fall back to empty or false.
				string column1Name = column1 == null ? Missing : (string)column1["Name"];
				string column2Name = column2 == null ? Missing : (string)column2["Name"];
				bool column1IsNotNull = column1 != null && (bool)column1["IsNotNull"];
				bool column2IsNotNull = column2 != null && (bool)column2["IsNotNull"];
				string column1Type = column1 == null ? string.Empty : (string)column1["Type"];
				string column2Type = column2 == null ? string.Empty : (string)column2["Type"];
				string column1Default = column1 == null ? string.Empty : (string)column1["DefaultValue"];
				string column2Default = column2 == null ? string.Empty : (string)column2["DefaultValue"];
                string specification1 = String.Empty;
                string specification2 = String.Empty;
				string options1 = string.Empty;
				string options2 = string.Empty;
				if (column1 != null)
				{
					string notNull = !column1IsNotNull ? string.Empty : "NOT NULL";
					// The label combines name, type, NOT NULL and default. For example, name id,
					// type int, not null and default 0 give "id (int NOT NULL DEFAULT 0)".
					column1Name = String.Format("{0} ({1}{2}{3})", column1Name,
						column1Type, notNull.Length == 0 ? String.Empty : " " + notNull,
                        column1Default.Length == 0 ? String.Empty : " DEFAULT " + column1Default);
					if (column1 is DBSchemaDataSet.TableColumnsRow)
					{
                        // Only regular table columns carry auto-increment data. A null
                        // AutoIncrement flag counts as false.
                        bool autoIncr = !(column1 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementNull() && (column1 as DBSchemaDataSet.TableColumnsRow).AutoIncrement;
                        if (autoIncr)
                        {
                            // A null seed or step is passed as -1. The side's own helper then
                            // turns the seed and step into its provider's syntax, and the result
                            // is appended to the label if it is non-empty.
                            ColumnInfo colInfo = new ColumnInfo(string.Empty, string.Empty, true, string.Empty, string.Empty, -1, -1, -1,
                                autoIncr, (column1 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementSeedNull() ? -1 : (column1 as DBSchemaDataSet.TableColumnsRow).AutoIncrementSeed,
                                (column1 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementStepNull() ? -1 : (column1 as DBSchemaDataSet.TableColumnsRow).AutoIncrementStep);
                            specification1 = schemaHelper1.GetAutoincrementSpecification(colInfo);
                            if (!String.IsNullOrEmpty(specification1))
                                column1Name += " " + specification1;
                        }
						// Options are read only for regular table columns. External table columns
						// keep empty options.
						options1 = (column1 as DBSchemaDataSet.TableColumnsRow).Options;
					}
				}
				if (column2 != null)
				{
					// The right side is labelled in the same way as the left, using
					// schemaHelper2's syntax for auto-increment.
					string notNull = !column2IsNotNull ? string.Empty : "NOT NULL";
					column2Name = String.Format("{0} ({1}{2}{3})", column2Name,
						column2Type, notNull.Length == 0 ? String.Empty : " " + notNull,
                        column2Default.Length == 0 ? String.Empty : " DEFAULT " + column2Default);
					if (column2 is DBSchemaDataSet.TableColumnsRow)
					{
                        bool autoIncr = !(column2 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementNull() && (column2 as DBSchemaDataSet.TableColumnsRow).AutoIncrement;
                        if (autoIncr)
                        {
                            ColumnInfo colInfo = new ColumnInfo(string.Empty, string.Empty, true, string.Empty, string.Empty, -1, -1, -1,
                                autoIncr, (column2 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementSeedNull() ? -1 : (column2 as DBSchemaDataSet.TableColumnsRow).AutoIncrementSeed,
                                (column2 as DBSchemaDataSet.TableColumnsRow).IsAutoIncrementStepNull() ? -1 : (column2 as DBSchemaDataSet.TableColumnsRow).AutoIncrementStep);
                            specification2 = schemaHelper2.GetAutoincrementSpecification(colInfo);
                            if (!String.IsNullOrEmpty(specification2))
                                column2Name += " " + specification2;
                        }
						options2 = (column2 as DBSchemaDataSet.TableColumnsRow).Options;
					}
				}

                // col1 and col2 receive the new nodes that the appearance calls below style.
                AddTreeNodes(cols1, cols2, column1Name, column2Name, column1, column2, out col1, out col2);
				// An options child node is added when either side has options. A mismatch
				// highlights only the option nodes and does not set columnsDiffer.
				if (!string.IsNullOrEmpty(options1) || !string.IsNullOrEmpty(options2))
				{
					TreeNode option1 = null, option2 = null;
					AddTreeNodes(col1, col2, options1, options2, column1, column2, out option1, out option2);
					if (string.Compare(options1, options2) != 0)
					{
						SetupNodesAppearance(option1, option2, true);
					}
				}

				// A column present on only one side always counts as a difference and is styled
				// with false, unlike the true used for a changed pair.
				if (column1 == null)
				{
					SetupNodesAppearance(col1, col2, false);
					columnsDiffer = true;
				}
				else if (column2 == null)
				{
					SetupNodesAppearance(col1, col2, false);
					columnsDiffer = true;
				}
                else
				{
                    // The row type of column1 picks the comparer. Both sides are expected to hold
                    // the same row type because the parents were matched as one kind.
                    bool differ = false;
                    if (column1 is DBSchemaDataSet.TableColumnsRow)
                    {
                        differ = DBSchemaDataSet.TableColumnsDiffer(column1 as DBSchemaDataSet.TableColumnsRow,
                          column2 as DBSchemaDataSet.TableColumnsRow);
                    }
                    else
                    {
                        differ = DBSchemaDataSet.ExtTableColumnsDiffer(column1 as DBSchemaDataSet.ExtTableColumnsRow,
                          column2 as DBSchemaDataSet.ExtTableColumnsRow);
                    }
                    columnsDiffer = columnsDiffer || differ;
					if (differ)
						SetupNodesAppearance(col1, col2, true);
				}
			}
			// The Columns parent nodes are highlighted when any column pair is missing or differs.
			if (columnsDiffer)
				SetupNodesAppearance(cols1, cols2, true);
		}

		/// <summary>
		/// Builds a "Columns" node under each index or view index and pairs its columns by position
		/// in Sequence order. It uses the same missing and differing rules as FillColumns.
		/// </summary>
		private void FillIndexColumns(DataRow parent1, DataRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool columnsDiffer)
		{
			columnsDiffer = false;
			DataRow[] columns1 = new DataRow[0];
			DataRow[] columns2 = new DataRow[0];
            // The row type is taken from whichever parent is non-null. A parent of any other type
            // leaves both arrays empty.
            if ((parent1 != null && parent1 is DBSchemaDataSet.IndexesRow) || (parent2 != null && parent2 is DBSchemaDataSet.IndexesRow))
            {
				if (parent1 != null)
					columns1 = (parent1.Table.DataSet as DBSchemaDataSet).IndexColumns.Select(
						"ParentID=" + (parent1 as DBSchemaDataSet.IndexesRow).ID, "Sequence");
				if (parent2 != null)
					columns2 = (parent2.Table.DataSet as DBSchemaDataSet).IndexColumns.Select(
						"ParentID=" + (parent2 as DBSchemaDataSet.IndexesRow).ID, "Sequence");
			}
            else if ((parent1 != null && parent1 is DBSchemaDataSet.ViewIndexesRow) || (parent2 != null && parent2 is DBSchemaDataSet.ViewIndexesRow))
            {
				if (parent1 != null)
					columns1 = (parent1.Table.DataSet as DBSchemaDataSet).ViewIndexColumns.Select(
						"ParentID=" + (parent1 as DBSchemaDataSet.ViewIndexesRow).ID, "Sequence");
				if (parent2 != null)
					columns2 = (parent2.Table.DataSet as DBSchemaDataSet).ViewIndexColumns.Select(
						"ParentID=" + (parent2 as DBSchemaDataSet.ViewIndexesRow).ID, "Sequence");
			}

			TreeNode cols1 = null, cols2 = null;
            AddTreeNodes(node1, node2, "Columns", "Columns", parent1, parent2, out cols1, out cols2);
			TreeNode col1 = null, col2 = null;
			// The loop runs to the longer list, so an extra key column on one side is paired with
			// Missing.
			for (int i = 0; i < Math.Max(columns1.Length, columns2.Length); i++)
			{
				DataRow column1 = i < columns1.Length ? columns1[i] : null;
				DataRow column2 = i < columns2.Length ? columns2[i] : null;
				string column1Name = column1 == null ? Missing : (string)column1["Name"];
				string column2Name = column2 == null ? Missing : (string)column2["Name"];
				// A null IsDescending or IsIncluded counts as false, so the column is shown as ASC
				// and not included.
				bool column1IsDescending = column1 != null && !column1.IsNull("IsDescending") && (bool)column1["IsDescending"];
				bool column2IsDescending = column2 != null && !column2.IsNull("IsDescending") && (bool)column2["IsDescending"];

				bool column1IsIncluded = column1 != null && !column1.IsNull("IsIncluded") && (bool)column1["IsIncluded"];
				bool column2IsIncluded = column2 != null && !column2.IsNull("IsIncluded") && (bool)column2["IsIncluded"];

				// The label shows sort direction and inclusion. For example, a descending included
				// column c becomes "c (DESC INCLUDED)".
				if (column1 != null)
					column1Name = String.Format("{0} ({1}{2})", column1Name, column1IsDescending ? "DESC" : "ASC",
                        column1IsIncluded ? " INCLUDED" : String.Empty);
				if (column2 != null)
					column2Name = String.Format("{0} ({1}{2})", column2Name, column2IsDescending ? "DESC" : "ASC",
                        column2IsIncluded ? " INCLUDED" : String.Empty);
                // Index column nodes get tooltips carrying the formatted label. The left node gets
                // one whenever column1 exists, and the right node gets one only when both sides
                // exist.
                AddTreeNodes(cols1, cols2, column1Name, column2Name, column1, column2, out col1, out col2);
				if (column1 == null)
				{
					// A column missing on the left marks the pair as a difference, and no tooltip
					// is set on either node.
					SetupNodesAppearance(col1, col2, false);
					columnsDiffer = true;
				}
				else
				{
                    col1.ToolTipText = column1Name;
					if (column2 == null)
					{
						SetupNodesAppearance(col1, col2, false);
						columnsDiffer = true;
					}
					else
					{
                        col2.ToolTipText = column2Name;
                        
                        bool differ = false;
                        // The row type of column1 chooses between the index and view-index
                        // comparers, with column2 assumed to be the same type.
                        if (column1 is DBSchemaDataSet.IndexColumnsRow)
                        {
                            differ = DBSchemaDataSet.IndexColsDiffer(column1 as DBSchemaDataSet.IndexColumnsRow,
                              column2 as DBSchemaDataSet.IndexColumnsRow);
                        }
                        else
                        {
                            differ = DBSchemaDataSet.ViewIndexColsDiffer(column1 as DBSchemaDataSet.ViewIndexColumnsRow,
                              column2 as DBSchemaDataSet.ViewIndexColumnsRow);
                        }
                        columnsDiffer = columnsDiffer || differ;
						if (differ)
							SetupNodesAppearance(col1, col2, true);
					}
				}
			}
			// This marks the Columns parent nodes when any index column pair is missing or
			// differs.
			if (columnsDiffer)
				SetupNodesAppearance(cols1, cols2, true);
		}
	}
}
