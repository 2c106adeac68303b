/*
 * Builds the key, distribution, organize-on, constraint and index branches of two side-by-side
 * schema comparison trees, one tree for each schema. Each Fill method takes the source and
 * destination parent rows, where either may be null when the object exists on one side only, and
 * reads child rows from that row's own DBSchemaDataSet. It adds a frame node under both tree nodes
 * with AddTreeNodes, then pairs the children and adds a node for each pair, marking differing
 * pairs with SetupNodesAppearance. Each method reports through its out flag whether anything under
 * the frame differs, and highlights the frame when it does. Column lists are paired by position;
 * constraints and indexes are paired through DoubleDataEnumerable. All of them read the None,
 * Missing and IgnoreComments members of the form.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Workbench.Utility;
using Nordemex.MPP.Data;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
	public partial class frmCompareSchema : Form
	{
		#region private helpers

		/// <summary>
		/// Compares the ordered distribution column lists of two tables. A null parent gives an
		/// empty list that is not flagged random. So if the source is absent and the destination is
		/// random, the flags differ, the loop runs zero times, and only the highlighted frame with
		/// no children appears.
		/// </summary>
		private void FillDistribColumns(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool distribsDiffer)
		{
			distribsDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			// It's possible to have no columns at all partition-d on the source (random distribution),
			// in this case instead of list of names let's put random distribution in the tree node text;
			bool randomDistribution1 = false;
			bool randomDistribution2 = false;
			if (parent1 != null)
			{
				// Only columns whose DistribOnIndex is above -1 are taken, sorted by that index,
				// so rows1[i] is the i-th distribution column; an empty result means the table is
				// distributed at random.
				rows1 = (parent1.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent1.ID + " and DistribOnIndex>-1", "DistribOnIndex");
				randomDistribution1 = (rows1.Length == 0);
			}
			if (parent2 != null)
			{
				rows2 = (parent2.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent2.ID + " and DistribOnIndex>-1", "DistribOnIndex");
				randomDistribution2 = (rows2.Length == 0);
			}
			// If only one of those is selected we can life without looking through names - show distribs are different!
			distribsDiffer = !(randomDistribution1 == randomDistribution2);
			TreeNode distribFrame1 = null;
			TreeNode distribFrame2 = null;
			AddTreeNodes(node1, node2, schemaHelper1.DistributeOnName, schemaHelper2.DistributeOnName, null, null, out distribFrame1, out distribFrame2);
			TreeNode distribNode1 = null;
			TreeNode distribNode2 = null;
			if (randomDistribution1 && randomDistribution2)
			{
				// both are random, clearly no difference!
				AddTreeNodes(distribFrame1, distribFrame2, "< " + schemaHelper1.DistributeOnRandom + " >", "< " + schemaHelper2.DistributeOnRandom + " >", null, null, out distribNode1, out distribNode2);
				// no check needed here - obviously the same thing;
			}
			else
			{
				// Columns are paired by position, not by name, so lists (A, B) and (B, A) differ
				// at both positions; past the end of the shorter list that side gets a null row.
				for (int i = 0; i < Math.Max(rows1.Length, rows2.Length); i++)
				{
					DBSchemaDataSet.TableColumnsRow row1 = (i < rows1.Length) ? (rows1[i] as DBSchemaDataSet.TableColumnsRow) : null;
					DBSchemaDataSet.TableColumnsRow row2 = (i < rows2.Length) ? (rows2[i] as DBSchemaDataSet.TableColumnsRow) : null;
					string strForNull1 = None;
					string strForNull2 = None;
					// Only the first slot of a random side shows the random label. A random source
					// against a two-column destination therefore reads random and then None in the
					// source tree.
					if (i == 0)
					{
						if (randomDistribution1)
						{
							strForNull1 = "< " + schemaHelper1.DistributeOnRandom + " >";
						}
						if (randomDistribution2)
						{
							strForNull2 = "< " + schemaHelper2.DistributeOnRandom + " >";
						}
					}
					AddTreeNodes(distribFrame1, distribFrame2, (row1 == null) ? strForNull1 : row1.Name, (row2 == null) ? strForNull2 : row2.Name, row1, row2, out distribNode1, out distribNode2);
					// A column on one side only is marked with false and always counts as a
					// difference. A pair present on both sides is marked with true only when the
					// names differ, ignoring case.
					if (row1 == null)
					{
						SetupNodesAppearance(distribNode1, distribNode2, false);
						distribsDiffer = true;
					}
					else if (row2 == null)
					{
						SetupNodesAppearance(distribNode1, distribNode2, false);
						distribsDiffer = true;
					}
					else
					{
						bool differ = false;
						differ = string.Compare(row1.Name, row2.Name, true) != 0;
						distribsDiffer |= differ;
						if (differ) SetupNodesAppearance(distribNode1, distribNode2, true);
					}
				}
			}
			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			if (distribsDiffer) SetupNodesAppearance(distribFrame1, distribFrame2, true);
		}

		/// <summary>
		/// Uses the same positional comparison as FillDistribColumns, applied to OrganizeOnIndex;
		/// an empty organize-on list is shown as &lt; none &gt; instead of a random label.
		/// </summary>
		private void FillOrganizeOnColumns(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool organizeOnDiffer)
		{
			organizeOnDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			bool organizeOnNone1 = false;
			bool organizeOnNone2 = false;
			if (parent1 != null)
			{
				rows1 = (parent1.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent1.ID + " and OrganizeOnIndex>-1", "OrganizeOnIndex");
				organizeOnNone1 = (rows1.Length == 0);
			}
			if (parent2 != null)
			{
				rows2 = (parent2.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent2.ID + " and OrganizeOnIndex>-1", "OrganizeOnIndex");
				organizeOnNone2 = (rows2.Length == 0);
			}
			// If only one of those is selected we can life without looking through names - show indexes are different!
			organizeOnDiffer = !(organizeOnNone1 == organizeOnNone2);

			TreeNode organizeOnFrame1 = null;
			TreeNode organizeOnFrame2 = null;
			AddTreeNodes(node1, node2, schemaHelper1.OrganizeOnName, schemaHelper2.OrganizeOnName, null, null, out organizeOnFrame1, out organizeOnFrame2);
			TreeNode columnNode1 = null;
			TreeNode columnNode2 = null;
			if (organizeOnNone1 && organizeOnNone2)
			{
				// both are <none>, clearly no difference!
				AddTreeNodes(organizeOnFrame1, organizeOnFrame2, "< none >", "< none >", null, null, out columnNode1, out columnNode2);
				// no check needed here - obviously the same thing;
			}
			else
			{
				// Example: a source organized on (X) and a destination on (X, Y) give a matching
				// first pair, then a pair of None against Y, which sets organizeOnDiffer and
				// highlights the frame.
				for (int i = 0; i < Math.Max(rows1.Length, rows2.Length); i++)
				{
					DBSchemaDataSet.TableColumnsRow row1 = (i < rows1.Length) ? (rows1[i] as DBSchemaDataSet.TableColumnsRow) : null;
					DBSchemaDataSet.TableColumnsRow row2 = (i < rows2.Length) ? (rows2[i] as DBSchemaDataSet.TableColumnsRow) : null;
					string strForNull1 = None;
					string strForNull2 = None;
					if (i == 0)
					{
						if (organizeOnNone1) strForNull1 = "< none >";
						if (organizeOnNone2) strForNull2 = "< none >";
					}
					AddTreeNodes(organizeOnFrame1, organizeOnFrame2, (row1 == null) ? strForNull1 : row1.Name, (row2 == null) ? strForNull2 : row2.Name, row1, row2, out columnNode1, out columnNode2);
					if (row1 == null)
					{
						SetupNodesAppearance(columnNode1, columnNode2, false);
						organizeOnDiffer = true;
					}
					else if (row2 == null)
					{
						SetupNodesAppearance(columnNode1, columnNode2, false);
						organizeOnDiffer = true;
					}
					else
					{
						bool differ = false;
						differ = string.Compare(row1.Name, row2.Name, true) != 0;
						organizeOnDiffer |= differ;
						if (differ) SetupNodesAppearance(columnNode1, columnNode2, true);
					}
				}
			}

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			if (organizeOnDiffer) SetupNodesAppearance(organizeOnFrame1, organizeOnFrame2, true);
		}

		/// <summary>
		/// Compares primary keys in this order: the positional PKIndex column list, then the key's
		/// tablespace, storage options and description. All of these results are merged into
		/// pksDiffer before the Primary Key frame is highlighted.
		/// </summary>
		private void FillPKColumns(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool pksDiffer)
		{
			pksDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			if (parent1 != null) rows1 = (parent1.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent1.ID + " and PKIndex>-1", "PKIndex");
			if (parent2 != null) rows2 = (parent2.Table.DataSet as DBSchemaDataSet).TableColumns.Select("ParentID=" + parent2.ID + " and PKIndex>-1", "PKIndex");
			TreeNode pkFrame1 = null;
			TreeNode pkFrame2 = null;
			AddTreeNodes(node1, node2, "Primary Key", "Primary Key", null, null, out pkFrame1, out pkFrame2);
			TreeNode pkNode1 = null;
			TreeNode pkNode2 = null;
			// There is no special case for empty lists here. Two tables without primary keys
			// produce no column nodes and no difference from this loop.
			for (int i = 0; i < Math.Max(rows1.Length, rows2.Length); i++)
			{
				DBSchemaDataSet.TableColumnsRow row1 = (i < rows1.Length) ? (rows1[i] as DBSchemaDataSet.TableColumnsRow) : null;
				DBSchemaDataSet.TableColumnsRow row2 = (i < rows2.Length) ? (rows2[i] as DBSchemaDataSet.TableColumnsRow) : null;
				AddTreeNodes(pkFrame1, pkFrame2, (row1 == null) ? None : row1.Name, (row2 == null) ? None : row2.Name, row1, row2, out pkNode1, out pkNode2);
				if (row1 == null)
				{
					SetupNodesAppearance(pkNode1, pkNode2, false);
					pksDiffer = true;
				}
				else if (row2 == null)
				{
					SetupNodesAppearance(pkNode1, pkNode2, false);
					pksDiffer = true;
				}
				else
				{
					bool differ = false;
					differ = string.Compare(row1.Name, row2.Name, true) != 0;
					pksDiffer |= differ;
					if (differ) SetupNodesAppearance(pkNode1, pkNode2, true);
				}
			}

			bool extDiffer = false;
			// A missing table supplies an empty tablespace string here and an empty options
			// dictionary below, so the helpers always receive both sides.
			string tablespace1 = (parent1 == null) ? string.Empty : parent1.PkTableSpace;
			string tablespace2 = (parent2 == null) ? string.Empty : parent2.PkTableSpace;
			FillTableSpace(pkFrame1, pkFrame2, tablespace1, tablespace2, out extDiffer);
			pksDiffer |= extDiffer;

			extDiffer = false;
			// PkOptions is stored as one string; StringUtils.StringToDictionary turns it into a
			// key/value dictionary, which is the form FillStorageParams compares.
			Dictionary<string, string> paramsSource = (parent1 == null) ? new Dictionary<string, string>() : StringUtils.StringToDictionary(parent1.PkOptions);
			Dictionary<string, string> paramsDestination = (parent2 == null) ? new Dictionary<string, string>() : StringUtils.StringToDictionary(parent2.PkOptions);
			FillStorageParams(pkFrame1, pkFrame2, paramsSource, paramsDestination, out extDiffer);
			pksDiffer |= extDiffer;

			// The description node is added only when either side's server supports comments on
			// primary key constraints and comments are not ignored; its result goes straight into
			// pksDiffer by reference.
			if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Constraint_PRIMARYKEY) ||
				ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Constraint_PRIMARYKEY))
				if (!IgnoreComments) AddNodeAndAttribute(pkFrame1, pkFrame2, parent1, parent2, "PkDescription", "Description", string.Empty, None, false, false, true, ref pksDiffer);

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			// this "if" will cover also case when differ by just storages
			if (pksDiffer) SetupNodesAppearance(pkFrame1, pkFrame2, true);
		}

		/// <summary>
		/// Compares foreign keys, read for each table sorted by name and paired by
		/// DoubleDataEnumerable. A null Row1 or Row2 is handled as a key present on one side only
		/// and is shown with the Missing label.
		/// </summary>
		private void FillFKs(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool fksDiffer)
		{
			fksDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			if (parent1 != null) rows1 = (parent1.Table.DataSet as DBSchemaDataSet).FKs.Select("ParentID=" + parent1.ID, "Name");
			if (parent2 != null) rows2 = (parent2.Table.DataSet as DBSchemaDataSet).FKs.Select("ParentID=" + parent2.ID, "Name");
			TreeNode fkFrame1 = null;
			TreeNode fkFrame2 = null;
			AddTreeNodes(node1, node2, "Foreign Keys", "Foreign Keys", null, null, out fkFrame1, out fkFrame2);
			foreach (DoubleDataEnumerator.DataRows rows in new DoubleDataEnumerable(rows1, rows2))
			{
				DataRow row1 = rows.Row1;
				DataRow row2 = rows.Row2;
				TreeNode fkNode1 = null;
				TreeNode fkNode2 = null;
				AddTreeNodes(fkFrame1, fkFrame2, (row1 == null) ? Missing : rows.Name1, (row2 == null) ? Missing : rows.Name2, row1, row2, out fkNode1, out fkNode2);
				bool differ = false;
				// Presence and EntitiesDiffer decide this marking of the key node. The attribute
				// nodes below can still change differ through their ref argument, and that final
				// value is what feeds fksDiffer.
				if (row1 == null) { differ = true; SetupNodesAppearance(fkNode1, fkNode2, false); }
				else if (row2 == null) { differ = true; SetupNodesAppearance(fkNode1, fkNode2, false); }
				else
				{
					differ = EntitiesDiffer(row1, row2);
					if (differ) SetupNodesAppearance(fkNode1, fkNode2, true);
				}
				// Each attribute is compared as text. Convert.ToString turns a DBNull value into
				// an empty string, and a missing row shows None.
				AddAttributeNodes((row1 == null) ? None : Convert.ToString(row1["PkOwner"]), (row2 == null) ? None : Convert.ToString(row2["PkOwner"]),
					row1, row2, fkNode1, fkNode2, "Parent Table Owner", false, ref differ);

				AddAttributeNodes((row1 == null) ? None : Convert.ToString(row1["PkTable"]), (row2 == null) ? None : Convert.ToString(row2["PkTable"]),
					row1, row2, fkNode1, fkNode2, "Parent Table", false, ref differ);

				// Both column list strings start as None and are overwritten only when the row
				// exists; GetFKColumnListStrings fills the parent-field and field lists through
				// its ref arguments.
				string parentFieldsSource = None;
				string fieldsSource = None;
				if (row1 != null) ds1.GetFKColumnListStrings(row1 as DBSchemaDataSet.FKsRow, ref parentFieldsSource, ref fieldsSource);
				string parentFieldsDestination = None;
				string fieldsDestination = None;
				if (row2 != null) ds1.GetFKColumnListStrings(row2 as DBSchemaDataSet.FKsRow, ref parentFieldsDestination, ref fieldsDestination);
				AddAttributeNodes(parentFieldsSource, parentFieldsDestination, row1, row2, fkNode1, fkNode2, "Parent Field", false, ref differ);
				AddAttributeNodes(fieldsSource, fieldsDestination, row1, row2, fkNode1, fkNode2, "Field", false, ref differ);

				AddAttributeNodes((row1 == null) ? None : Convert.ToString(row1["OnUpdate"]), (row2 == null) ? None : Convert.ToString(row2["OnUpdate"]),
					row1, row2, fkNode1, fkNode2, "On Update", false, ref differ);

				AddAttributeNodes((row1 == null) ? None : Convert.ToString(row1["OnDelete"]), (row2 == null) ? None : Convert.ToString(row2["OnDelete"]),
					row1, row2, fkNode1, fkNode2, "On Delete", false, ref differ);

				// This is folded in before the description check, whose result goes directly into
				// fksDiffer rather than into differ.
				fksDiffer |= differ;
				if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Constraint_FOREIGNKEY) ||
					ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Constraint_FOREIGNKEY))
					if (!IgnoreComments) AddNodeAndAttribute(fkNode1, fkNode2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref fksDiffer);
			}

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			if (fksDiffer) SetupNodesAppearance(fkFrame1, fkFrame2, true);
		}

		/// <summary>
		/// Compares unique constraints paired by DoubleDataEnumerable. Each node label is the
		/// constraint name followed by its field list. Two constraints with the same name but
		/// different fields therefore differ by the label comparison, even when EntitiesDiffer
		/// reports no difference.
		/// </summary>
		private void FillUKs(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool uksDiffer)
		{
			uksDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			if (parent1 != null) rows1 = (parent1.Table.DataSet as DBSchemaDataSet).UniqueConstraints.Select("ParentID=" + parent1.ID, "Name");
			if (parent2 != null) rows2 = (parent2.Table.DataSet as DBSchemaDataSet).UniqueConstraints.Select("ParentID=" + parent2.ID, "Name");
			TreeNode ukFrame1 = null;
			TreeNode ukFrame2 = null;
			AddTreeNodes(node1, node2, "Unique Constraints", "Unique Constraints", null, null, out ukFrame1, out ukFrame2);
			foreach (DoubleDataEnumerator.DataRows rows in new DoubleDataEnumerable(rows1, rows2))
			{
				DataRow row1 = rows.Row1;
				DataRow row2 = rows.Row2;
				string nodeName1 = rows.Name1;
				string nodeName2 = rows.Name2;
				// Example: a constraint named U1 gets the label U1, then a space, then the string
				// from GetUniqueConstraintFieldsString; a missing row shows Missing instead.
				if (row1 != null) nodeName1 = string.Format("{0} {1}", nodeName1, GetUniqueConstraintFieldsString(row1));
				if (row2 != null) nodeName2 = string.Format("{0} {1}", nodeName2, GetUniqueConstraintFieldsString(row2));
				TreeNode ukNode1 = null;
				TreeNode ukNode2 = null;
				AddTreeNodes(ukFrame1, ukFrame2, (row1 == null) ? Missing : nodeName1, (row2 == null) ? Missing : nodeName2, row1, row2, out ukNode1, out ukNode2);
				bool differ = false;
				if (row1 == null) { differ = true; SetupNodesAppearance(ukNode1, ukNode2, false); }
				else if (row2 == null) { differ = true; SetupNodesAppearance(ukNode1, ukNode2, false); }
				else
				{
					differ = EntitiesDiffer(row1, row2) || string.Compare(nodeName1, nodeName2, true) != 0;
					if (differ) SetupNodesAppearance(ukNode1, ukNode2, true);
				}
				uksDiffer |= differ;

				// Tablespace and option differences go into uksDiffer but not into differ, so they
				// highlight the frame without marking this constraint node here.
				bool extDiffer = false;
				string tablespace1 = (row1 == null) ? string.Empty : (row1 as DBSchemaDataSet.UniqueConstraintsRow).TableSpace;
				string tablespace2 = (row2 == null) ? string.Empty : (row2 as DBSchemaDataSet.UniqueConstraintsRow).TableSpace;
				FillTableSpace(ukNode1, ukNode2, tablespace1, tablespace2, out extDiffer);
				uksDiffer |= extDiffer;

				extDiffer = false;
				Dictionary<string, string> paramsSource = (row1 == null) ? new Dictionary<string, string>() : StringUtils.StringToDictionary((row1 as DBSchemaDataSet.UniqueConstraintsRow).Options);
				Dictionary<string, string> paramsDestination = (row2 == null) ? new Dictionary<string, string>() : StringUtils.StringToDictionary((row2 as DBSchemaDataSet.UniqueConstraintsRow).Options);
				FillStorageParams(ukNode1, ukNode2, paramsSource, paramsDestination, out extDiffer);
				uksDiffer |= extDiffer;

				if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Constraint_UNIQUE) ||
					ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Constraint_UNIQUE))
					if (!IgnoreComments) AddNodeAndAttribute(ukNode1, ukNode2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref uksDiffer);
			}

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			// this "if" will cover also case when both differ by just storages
			if (uksDiffer) SetupNodesAppearance(ukFrame1, ukFrame2, true);
		}

		/// <summary>
		/// Compares check constraints paired by DoubleDataEnumerable. The definition is shown as an
		/// attribute node and also as that node's tooltip.
		/// </summary>
		private void FillCheckConstraints(DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool checksDiffer)
		{
			checksDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			if (parent1 != null) rows1 = (parent1.Table.DataSet as DBSchemaDataSet).Checks.Select("ParentID=" + parent1.ID, "Name");
			if (parent2 != null) rows2 = (parent2.Table.DataSet as DBSchemaDataSet).Checks.Select("ParentID=" + parent2.ID, "Name");
			TreeNode checkFrame1 = null;
			TreeNode checkFrame2 = null;
			AddTreeNodes(node1, node2, "Check Constraints", "Check Constraints", null, null, out checkFrame1, out checkFrame2);
			foreach (DoubleDataEnumerator.DataRows rows in new DoubleDataEnumerable(rows1, rows2))
			{
				DataRow row1 = rows.Row1;
				DataRow row2 = rows.Row2;
				TreeNode checkNode1 = null;
				TreeNode checkNode2 = null;
				AddTreeNodes(checkFrame1, checkFrame2, (row1 == null) ? Missing : rows.Name1, (row2 == null) ? Missing : rows.Name2, row1, row2, out checkNode1, out checkNode2);
				bool differ = false;
				AddAttributeNodes((row1 == null) ? None : Convert.ToString(row1["Definition"]), (row2 == null) ? None : Convert.ToString(row2["Definition"]),
					row1, row2, checkNode1, checkNode2, "Definition", true, ref differ);
				// Nodes[0] is taken to be the Definition attribute node just added under the new
				// check node, and its tooltip gets the full definition text.
				if (row1 != null) checkNode1.Nodes[0].ToolTipText = (string)row1["Definition"];
				if (row2 != null) checkNode2.Nodes[0].ToolTipText = (string)row2["Definition"];

				// Presence, or EntitiesDiffer when both rows exist, then decides the node marking
				// and the value folded into checksDiffer.
				if (row1 == null) { differ = true; SetupNodesAppearance(checkNode1, checkNode2, false); }
				else if (row2 == null) { differ = true; SetupNodesAppearance(checkNode1, checkNode2, false); }
				else
				{
					differ = EntitiesDiffer(row1, row2);
					if (differ) SetupNodesAppearance(checkNode1, checkNode2, true);
				}
				checksDiffer |= differ;
				if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Constraint_CHECK) ||
					ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Constraint_CHECK))
					if (!IgnoreComments) AddNodeAndAttribute(checkNode1, checkNode2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref checksDiffer);
			}

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			if (checksDiffer) SetupNodesAppearance(checkFrame1, checkFrame2, true);
		}

		/// <summary>
		/// Takes plain DataRow parents so that a table and other parent kinds can both be compared.
		/// When either parent is a TablesRow, the flag named viewIndexes is true, rows come from
		/// Indexes and the algorithm, tablespace, predicate and storage block runs. Otherwise rows
		/// come from ViewIndexes and that block is skipped.
		/// </summary>
		private void FillIndexes(DataRow parent1, DataRow parent2, TreeNode node1, TreeNode node2,
			ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool indexesDiffer)
		{
			indexesDiffer = false;
			DataRow[] rows1 = new DataRow[0];
			DataRow[] rows2 = new DataRow[0];
			// One TablesRow is enough to set the flag, so a mixed pair reads Indexes on both
			// sides.
			bool viewIndexes = (parent1 != null && parent1 is DBSchemaDataSet.TablesRow) || (parent2 != null && parent2 is DBSchemaDataSet.TablesRow);
			if (parent1 != null)
				rows1 = viewIndexes
					? (parent1.Table.DataSet as DBSchemaDataSet).Indexes.Select("ParentID=" + parent1["ID"], "Name")
					: (parent1.Table.DataSet as DBSchemaDataSet).ViewIndexes.Select("ParentID=" + parent1["ID"], "Name");
			if (parent2 != null)
				rows2 = viewIndexes
					? (parent2.Table.DataSet as DBSchemaDataSet).Indexes.Select("ParentID=" + parent2["ID"], "Name")
					: (parent2.Table.DataSet as DBSchemaDataSet).ViewIndexes.Select("ParentID=" + parent2["ID"], "Name");
			TreeNode indexFrame1 = null;
			TreeNode indexFrame2 = null;
			AddTreeNodes(node1, node2, "Indexes", "Indexes", null, null, out indexFrame1, out indexFrame2);
			foreach (DoubleDataEnumerator.DataRows rows in new DoubleDataEnumerable(rows1, rows2))
			{
				DataRow row1 = rows.Row1;
				DataRow row2 = rows.Row2;
				TreeNode indexNode1 = null;
				TreeNode indexNode2 = null;
				AddTreeNodes(indexFrame1, indexFrame2,
					(row1 == null) ? Missing : rows.Name1,
					(row2 == null) ? Missing : rows.Name2,
					row1, row2, out indexNode1, out indexNode2);
				bool differ = false;
				// FillIndexColumns supplies the starting value of differ, and the later steps
				// build on it through ref arguments and |=.
				FillIndexColumns(row1, row2, indexNode1, indexNode2, schemaHelper1, schemaHelper2, out differ);

				// A missing row or a DBNull flag reads as false. Unique and clustered nodes appear
				// only when the flags differ; for example a unique source index against a missing
				// destination index shows True against None.
				bool isUnique1 = (row1 != null && !row1.IsNull("IsUnique")) ? (bool)row1["IsUnique"] : false;
				bool isUnique2 = (row2 != null && !row2.IsNull("IsUnique")) ? (bool)row2["IsUnique"] : false;

				bool isClustered1 = (row1 != null && !row1.IsNull("IsClustered")) ? (bool)row1["IsClustered"] : false;
				bool isClustered2 = (row2 != null && !row2.IsNull("IsClustered")) ? (bool)row2["IsClustered"] : false;

				if (isUnique1 != isUnique2)
					AddAttributeNodes((row1 == null) ? None : isUnique1.ToString(), (row2 == null) ? None : isUnique2.ToString(), row1, row2, indexNode1, indexNode2, "Unique", true, ref differ);

				if (isClustered1 != isClustered2)
					AddAttributeNodes((row1 == null) ? None : isClustered1.ToString(), (row2 == null) ? None : isClustered2.ToString(), row1, row2, indexNode1, indexNode2, "Clustered", true, ref differ);

				if (viewIndexes)
				{
					// Algorithm, Tablespace, Predicate
					string algorithm1 = (row1 == null || row1.IsNull("Algorithm")) ? string.Empty : (string)row1["Algorithm"];
					// Missing rows and DBNull columns become empty strings, and missing storage
					// options become an empty dictionary, so a null value and an empty value
					// compare as equal.
					string algorithm2 = (row2 == null || row2.IsNull("Algorithm")) ? string.Empty : (string)row2["Algorithm"];

					string tablespace1 = (row1 == null || row1.IsNull("Tablespace")) ? string.Empty : (string)row1["Tablespace"];
					string tablespace2 = (row2 == null || row2.IsNull("Tablespace")) ? string.Empty : (string)row2["Tablespace"];

					string predicate1 = (row1 == null || row1.IsNull("Predicate")) ? string.Empty : (string)row1["Predicate"];
					string predicate2 = (row2 == null || row2.IsNull("Predicate")) ? string.Empty : (string)row2["Predicate"];

					Dictionary<string, string> paramsSource = (row1 == null || row1.IsNull("StorageOptions")) ? new Dictionary<string, string>() : StringUtils.StringToDictionary((string)row1["StorageOptions"]);
					Dictionary<string, string> paramsDestination = (row2 == null || row2.IsNull("StorageOptions")) ? new Dictionary<string, string>() : StringUtils.StringToDictionary((string)row2["StorageOptions"]);

					// Algorithm, tablespace and predicate are compared ignoring case and shown
					// only when they differ, while storage parameters are always passed to
					// FillStorageParams.
					if (string.Compare(algorithm1, algorithm2, true) != 0)
						AddAttributeNodes((row1 == null) ? None : algorithm1, (row2 == null) ? None : algorithm2, row1, row2, indexNode1, indexNode2, "Algorithm", true, ref differ);

					if (string.Compare(tablespace1, tablespace2, true) != 0)
						AddAttributeNodes((row1 == null) ? None : tablespace1, (row2 == null) ? None : tablespace2, row1, row2, indexNode1, indexNode2, "Tablespace", true, ref differ);

					if (string.Compare(predicate1, predicate2, true) != 0)
						AddAttributeNodes((row1 == null) ? None : predicate1, (row2 == null) ? None : predicate2, row1, row2, indexNode1, indexNode2, "Predicate", true, ref differ);

					bool extDiffer = false;
					FillStorageParams(indexNode1, indexNode2, paramsSource, paramsDestination, out extDiffer);
					differ |= extDiffer;
				}
				// Unlike the other Fill methods, differ is OR-ed with EntitiesDiffer here, so the
				// column and attribute results set above are kept.
				if (row1 == null) { differ = true; SetupNodesAppearance(indexNode1, indexNode2, false); }
				else if (row2 == null) { differ = true; SetupNodesAppearance(indexNode1, indexNode2, false); }
				else
				{
					differ |= EntitiesDiffer(row1, row2);
					if (differ) SetupNodesAppearance(indexNode1, indexNode2, true);
				}
				indexesDiffer |= differ;

				// The commentable object kind follows the same flag: Partition_INDEX when it is
				// true, TableObjects_INDEX otherwise.
				CommentableObjects commentableObjectPartition = viewIndexes ? CommentableObjects.Partition_INDEX : CommentableObjects.TableObjects_INDEX;
				if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, commentableObjectPartition) ||
					ServerFeatureEvaluator.CanCommentOn(schemaHelper2, commentableObjectPartition))
					if (!IgnoreComments) AddNodeAndAttribute(indexNode1, indexNode2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref indexesDiffer);
			}

			// If node has any children nodes with different names to show - let's highlight the whole thing that entity differs; 
			// this "if" will cover also case when both indexes counts are different
			if (indexesDiffer) SetupNodesAppearance(indexFrame1, indexFrame2, true);
		}

		#endregion
	}
}
