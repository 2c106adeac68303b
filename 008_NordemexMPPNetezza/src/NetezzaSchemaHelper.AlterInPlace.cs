using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
	public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
	{
		#region Private functions

		/// <summary>
		/// Test If table can be altered in-place.
		/// </summary>
		/// <param name="srcTable">First table.</param>
		/// <param name="srcColumns">First's table columns.</param>
		/// <param name="dstTable">Second table.</param>
		/// <param name="dstColumns">Second's table columns.</param>
		/// <returns>True if parameter tables can be altered in-place, false overvise.</returns>
		private bool CanBeAlteredInPlace(
			DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo,
			DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo)
		{
			return false;
		}

		/// <summary>
		/// Test If sequence can be altered in-place.
		/// </summary>
		/// <param name="srcSequence">First sequence.</param>
		/// <param name="dstSequence">Second sequence.</param>
		/// <returns>True if parameter sequences can be altered in-place, false overvise.</returns>
		private bool CanBeAlteredInPlace(SequenceInfo srcSequence, SequenceInfo dstSequence)
		{
			// Sequences are alterable in place only when their data type names match, ignoring
			// case. Every other property is handled by GetAlterSequenceInPlaceScript.
			if (String.Compare(srcSequence.DataTypeName, dstSequence.DataTypeName, true) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Test If procedure can be altered in-place.
		/// </summary>
		/// <param name="srcProcedure">First procedure.</param>
		/// <param name="dstProcedure">Second procedure.</param>
		/// <returns>True if parameter procedures can be altered in-place, false overvise.</returns>
		private bool CanBeAlteredInPlace(ProcedureInfo srcProcedure, ProcedureInfo dstProcedure)
		{
			// Every listed property must match for an in-place alter: exec-as-owner, name, result,
			// signature and body. Text comparisons ignore case, so a body that differs only in
			// letter case still counts as equal.
			if (srcProcedure.ExecAsOwner != dstProcedure.ExecAsOwner)
			{
				return false;
			}
			if (String.Compare(srcProcedure.Name, dstProcedure.Name, true) != 0)
			{
				return false;
			}
			if (String.Compare(srcProcedure.Result, dstProcedure.Result, true) != 0)
			{
				return false;
			}
			if (String.Compare(srcProcedure.Signature, dstProcedure.Signature, true) != 0)
			{
				return false;
			}
			if (String.Compare(srcProcedure.Body, dstProcedure.Body, true) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Test If synonym can be altered in-place.
		/// </summary>
		/// <param name="srcSynonym">First synonym.</param>
		/// <param name="dstSynonym">Second synonym.</param>
		/// <returns>True if parameter synonyms can be altered in-place, false overvise.</returns>
		private bool CanBeAlteredInPlace(SynonymInfo srcSynonym, SynonymInfo dstSynonym)
		{
			// The referenced database, owner and table are compared case-sensitively, unlike the
			// other checks in this file, so a difference only in letter case prevents an in-place
			// alter.
			if (String.Compare(srcSynonym.RefDB, dstSynonym.RefDB, false) != 0)
			{
				return false;
			}
			if (String.Compare(srcSynonym.RefOwner, dstSynonym.RefOwner, false) != 0)
			{
				return false;
			}
			if (String.Compare(srcSynonym.RefTable, dstSynonym.RefTable, false) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns column from list that has specified name.
		/// </summary>
		/// <param name="name">The name of column.</param>
		/// <param name="columns">List to search along.</param>
		/// <returns>Found column instance or null.</returns>
		private ColumnInfo LookupColumn(string name, List<ColumnInfo> columns)
		{
			if (columns != null)
			{
				foreach (var c in columns)
				{
					// Matching ignores case, and the first match in list order wins. A null list
					// yields null.
					if (String.Compare(c.Name, name, true) == 0)
					{
						return c;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns map of matching columns in the parameter tables.
		/// </summary>
		/// <param name="srcColumns">Columns of the first (source) table.</param>
		/// <param name="dstColumns">Columns of the second (destination) table.</param>
		/// <param name="mappings">Additional column name mappings.</param>
		/// <param name="isLowerCaseSystem">System case.</param>
		/// <param name="isCaseSensitivSsystem">Case sensitivity.</param>
		/// <returns>Map of matching columns in the parameter tables.</returns>
		private Dictionary<string, string> GetIntersectingColumns(List<ColumnInfo> srcColumns, List<ColumnInfo> dstColumns, Dictionary<string, string> mappings, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			var retval = new Dictionary<string, string>();
			// Only destination columns that resolve to a source column get an entry. Destination
			// columns with no match are left out of the map, and so are source columns that no
			// destination column points to.
			foreach (var dstColumn in dstColumns)
			{
				var dstColumnName = dstColumn.Name;
				var srcColumnName = String.Empty;
				//Search column mappings to see what column we should assign a value to
				if (mappings != null && mappings.ContainsKey(dstColumnName))
				{
					srcColumnName = mappings[dstColumnName];
				}
				else
				{
					srcColumnName = dstColumnName;
				}
				var srcColumn = LookupColumn(srcColumnName, srcColumns);
				if (srcColumn != null)
				{
					var srcType = String.Empty;
					//if src column's type is different than destination - may add cast
					if (String.Compare(dstColumn.Type, srcColumn.Type, true) != 0)
					{
						//If types are nor same date/time, or not numerical, or not varchar types - just add cast
						var varchars = DataTypesHelper.IsVarchar(dstColumn.Type) && DataTypesHelper.IsVarchar(srcColumn.Type);
						var temporals = DataTypesHelper.IsTemporalType(dstColumn.Type, DataProvider.ProviderType) && DataTypesHelper.IsTemporalType(srcColumn.Type, DataProvider.ProviderType);
						var nums = DataTypesHelper.IsNumericType(dstColumn.Type) && DataTypesHelper.IsNumericType(srcColumn.Type);
						// Types in the same family (both varchar, both temporal, or both numeric)
						// are passed through without a cast. Any other type mismatch wraps the
						// source column in CAST to the destination type.
						if (!varchars && !temporals && !nums)
						{
							srcType = dstColumn.Type;
						}
					}
					// Empty srcType means either the types match ignoring case, or they belong to
					// the same family, so the bare quoted source column name is used.
					if (srcType.Length == 0)
					{
						retval[dstColumnName] = SqlUtils.GetQuotedIdentifier(srcColumn.Name, false, isLowerCaseSystem, isCaseSensitivSsystem);
					}
					else
					{
						retval[dstColumnName] = String.Format("CAST({0} AS {1})", SqlUtils.GetQuotedIdentifier(srcColumn.Name, false, isLowerCaseSystem, isCaseSensitivSsystem), srcType);
					}
				}
			}
			return retval;
		}

		/// <summary>
		/// Returns foreign key from list that has specified name.
		/// </summary>
		/// <param name="name">The name of foreign key.</param>
		/// <param name="fKeys">List to search along.</param>
		/// <returns>Found foreign key instance or null.</returns>
		private FKInfo LookupFKey(string name, List<FKInfo> fKeys)
		{
			if (fKeys != null)
			{
				foreach (var c in fKeys)
				{
					// Matching on FkName ignores case and returns the first match. A null list
					// yields null.
					if (String.Compare(c.FkName, name, true) == 0)
					{
						return c;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns unique key from list that has specified name.
		/// </summary>
		/// <param name="name">The name of unique key.</param>
		/// <param name="uKeys">List to search along.</param>
		/// <returns>Found unique key instance or null.</returns>
		private UKColumnsInfo LookupUKey(string name, List<UKColumnsInfo> uKeys)
		{
			if (uKeys != null)
			{
				foreach (var c in uKeys)
				{
					// Matching ignores case and returns the first match. A null list yields null.
					if (String.Compare(c.Name, name, true) == 0)
					{
						return c;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcTable">Source table.</param>
		/// <param name="srcColumns">Source table columns.</param>
		/// <param name="dstTable">Destination table.</param>
		/// <param name="dstColumns">Destination table columns.</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterTableInPlaceScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			// Owner change comes first and rename second, and both address the destination by its
			// current qualified name. Column statements below use the source qualified name, which
			// assumes the owner and name changes above have already run.
			if (String.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER TABLE {0} OWNER TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcTable.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcTable.Name, dstTable.Name, true) != 0)
			{
				sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcTable.Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			// Walks columns by position and indexes dstColumns with the same index, so dstColumns
			// must hold at least as many entries as srcColumns. Column c of the source is paired
			// with column c of the destination, never matched by name.
			for (var c = 0; c < srcColumns.Count; ++c)
			{
				// Renames the destination column to the source name first, so the later MODIFY and
				// ALTER COLUMN statements in this pass address the column by its source name.
				if (String.Compare(srcColumns[c].Name, dstColumns[c].Name, true) != 0)
				{
					sb.AppendFormat(
						@"ALTER TABLE {0} RENAME COLUMN {1} TO {2};",
						srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem),
						SqlUtils.GetQuotedIdentifier(dstColumns[c].Name, false, isLowerCaseSystem, isCaseSensitivSsystem),
						SqlUtils.GetQuotedIdentifier(srcColumns[c].Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).
						AppendLine().
						AppendLine();
				}
				if (String.Compare(srcColumns[c].Type, dstColumns[c].Type, true) != 0)
				{
					sb.AppendFormat(
						@"ALTER TABLE {0} MODIFY COLUMN ({1} {2});",
						srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem),
						SqlUtils.GetQuotedIdentifier(srcColumns[c].Name, false, isLowerCaseSystem, isCaseSensitivSsystem),
						srcColumns[c].Type).
						AppendLine().
						AppendLine();
				}
				// Defaults are compared case-sensitively, so a difference only in letter case
				// still emits a statement. A null or empty source default drops the default,
				// anything else sets the source text verbatim.
				if (String.Compare(srcColumns[c].DefaultValue, dstColumns[c].DefaultValue, false) != 0)
				{
					var s = String.Format(
						@"ALTER TABLE {0} ALTER COLUMN {1} ",
						srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem),
						SqlUtils.GetQuotedIdentifier(srcColumns[c].Name, false, isLowerCaseSystem, isCaseSensitivSsystem));
					if (String.IsNullOrEmpty(srcColumns[c].DefaultValue))
					{
						sb.AppendFormat("{0} DROP DEFAULT;", s);
					}
					else
					{
						sb.AppendFormat("{0} SET DEFAULT {1};", s, srcColumns[c].DefaultValue);
					}
					sb.AppendLine().AppendLine();
				}
			}
			if (String.Compare(srcTable.Description, dstTable.Description, false) != 0)
			{
				// The COMMENT target is the unqualified source name from GetName, not the
				// qualified name used by the ALTER statements above.
				sb.AppendFormat("COMMENT ON TABLE {0} IS ", (srcTable as OwnedNamedObject).GetName(false, isLowerCaseSystem, isCaseSensitivSsystem));
				// A null or empty description clears the comment with IS NULL. Otherwise the text
				// is single-quoted, with its quotes doubled by DoubleStringQuotes.
				if (String.IsNullOrEmpty(srcTable.Description))
				{
					sb.Append("NULL");
				}
				else
				{
					sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcTable.Description));
				}
				sb.Append(";").AppendLine().AppendLine();
			}
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcView">Source table.</param>
		/// <param name="srcDefinition">Source view definition.</param>
		/// <param name="dstView">Destination table.</param>
		/// <param name="dstDefinition">Destination view definition.</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterViewInPlaceScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			if (String.Compare(srcView.Schema, dstView.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER VIEW {0} OWNER TO {1};", dstView.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcView.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcView.Name, dstView.Name, true) != 0)
			{
				sb.AppendFormat("ALTER VIEW {0} RENAME TO {1};", dstView.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcView.Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcView.Description, dstView.Description, false) != 0)
			{
				sb.AppendFormat("COMMENT ON VIEW {0} IS ", (srcView as OwnedNamedObject).GetName(false, isLowerCaseSystem, isCaseSensitivSsystem));
				if (String.IsNullOrEmpty(srcView.Description))
				{
					sb.Append("NULL");
				}
				else
				{
					sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcView.Description));
				}
				sb.Append(";").AppendLine().AppendLine();
			}
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcTable">Source table.</param>
		/// <param name="srcColumns">Source table columns.</param>
		/// <param name="srcInfo">Source table info.</param>
		/// <param name="dstTable">Destination table.</param>
		/// <param name="dstColumns">Destination table columns.</param>
		/// <param name="dstInfo">Destination table info</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterExtTableInPlaceScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			// Only the owner and the name are scripted for this object. Columns and the
			// ExtTableInfo parameters are not compared here.
			if (String.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER TABLE {0} OWNER TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcTable.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcTable.Name, dstTable.Name, true) != 0)
			{
				sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcTable.Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcSequence">Source sequence.</param>
		/// <param name="dstSequence">Destination sequence.</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterSequenceInPlaceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			if (String.Compare(srcSequence.Schema, dstSequence.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER SEQUENCE {0} OWNER TO {1};", dstSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcSequence.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcSequence.Name, dstSequence.Name, true) != 0)
			{
				sb.AppendFormat("ALTER SEQUENCE {0} RENAME TO {1};", dstSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcSequence.Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			// The sequence statements address the destination by the source qualified name,
			// which assumes the OWNER and RENAME statements above have already run.
			if (srcSequence.IncrementBy != dstSequence.IncrementBy)
			{
				sb.AppendFormat("ALTER SEQUENCE {0} INCREMENT BY {1};", srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), srcSequence.IncrementBy).AppendLine().AppendLine();
			}
			if (srcSequence.Cycle != dstSequence.Cycle)
			{
				// The source Cycle flag selects CYCLE when true and NO CYCLE when false.
				sb.AppendFormat("ALTER SEQUENCE {0} {1}CYCLE;", srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), srcSequence.Cycle ? String.Empty : "NO ").AppendLine().AppendLine();
			}
			if (srcSequence.MaxValue != dstSequence.MaxValue)
			{
				var maxValue = DataTypesHelper.GetMaxValueForDataType(srcSequence.DataTypeName);
				// A source max equal to the type's maximum is written as NO MAXVALUE with an empty
				// value, otherwise as MAXVALUE n. For example, if GetMaxValueForDataType returns
				// 100 and the source max is 50, this emits "MAXVALUE 50".
				sb.AppendFormat("ALTER SEQUENCE {0} {1}MAXVALUE {2};", srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), maxValue != srcSequence.MaxValue ? String.Empty : "NO ", maxValue == srcSequence.MaxValue ? String.Empty : srcSequence.MaxValue.ToString()).AppendLine().AppendLine();
			}
			if (srcSequence.MinValue != dstSequence.MinValue)
			{
				// A source min of 1 is written as NO MINVALUE, any other value as MINVALUE n. So a
				// source min of 5 emits "MINVALUE 5", and a source min of 1 emits "NO MINVALUE "
				// with nothing after it.
				sb.AppendFormat("ALTER SEQUENCE {0} {1}MINVALUE {2};", srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), srcSequence.MinValue != 1 ? String.Empty : "NO ", srcSequence.MinValue == 1 ? String.Empty : srcSequence.MinValue.ToString()).AppendLine().AppendLine();
			}
			if (String.Compare(srcSequence.Description, dstSequence.Description, false) != 0)
			{
				sb.AppendFormat("COMMENT ON SEQUENCE {0} IS ", (srcSequence as OwnedNamedObject).GetName(false, isLowerCaseSystem, isCaseSensitivSsystem));
				if (String.IsNullOrEmpty(srcSequence.Description))
				{
					sb.Append("NULL");
				}
				else
				{
					sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcSequence.Description));
				}
				sb.Append(";").AppendLine().AppendLine();
			}
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcProcedure">Source sp.</param>
		/// <param name="dstProcedure">Destination sp.</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterSPInPlaceScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			// Only the owner and the comment are altered here. Any other procedure difference
			// makes CanBeAlteredInPlace return false.
			if (String.Compare(srcProcedure.Schema, dstProcedure.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER PROCEDURE {0} OWNER TO {1};", dstProcedure.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcProcedure.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcProcedure.Description, dstProcedure.Description, false) != 0)
			{
				sb.AppendFormat("COMMENT ON PROCEDURE {0} IS ", (srcProcedure as OwnedNamedObject).GetName(false, isLowerCaseSystem, isCaseSensitivSsystem));
				if (String.IsNullOrEmpty(srcProcedure.Description))
				{
					sb.Append("NULL");
				}
				else
				{
					sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcProcedure.Description));
				}
				sb.Append(";").AppendLine().AppendLine();
			}
		}

		/// <summary>
		/// Prepare alter script (that doesnt drop target).
		/// </summary>
		/// <param name="sb">Script to add alter steps to.</param>
		/// <param name="srcSynonym">Source synonym.</param>
		/// <param name="dstSynonym">Destination synonym.</param>
		/// <param name="isLowerCaseSystem">True if the target system is lower case.</param>
		/// <param name="isCaseSensitivSsystem">True if the target system is case sensitiv</param>
		private void GetAlterSynonymInPlaceScript(StringBuilder sb, DBObjectInfo srcSynonym, DBObjectInfo dstSynonym, bool isLowerCaseSystem, bool isCaseSensitivSsystem)
		{
			if (String.Compare(srcSynonym.Schema, dstSynonym.Schema, true) != 0)
			{
				sb.AppendFormat("ALTER SYNONYM {0} OWNER TO {1};", dstSynonym.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcSynonym.Schema, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcSynonym.Name, dstSynonym.Name, true) != 0)
			{
				sb.AppendFormat("ALTER SYNONYM {0} RENAME TO {1};", dstSynonym.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitivSsystem), SqlUtils.GetQuotedIdentifier(srcSynonym.Name, false, isLowerCaseSystem, isCaseSensitivSsystem)).AppendLine().AppendLine();
			}
			if (String.Compare(srcSynonym.Description, dstSynonym.Description, false) != 0)
			{
				sb.AppendFormat("COMMENT ON SYNONYM {0} IS ", (srcSynonym as OwnedNamedObject).GetName(false, isLowerCaseSystem, isCaseSensitivSsystem));
				if (String.IsNullOrEmpty(srcSynonym.Description))
				{
					sb.Append("NULL");
				}
				else
				{
					sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcSynonym.Description));
				}
				sb.Append(";").AppendLine().AppendLine();
			}
		}

		#endregion
	}
}
