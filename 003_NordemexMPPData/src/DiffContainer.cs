using System;
using System.Collections.Generic;
using System.Data;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Data
{
    /// <summary>
    /// Class for compare tables results conteinter
    /// </summary>
    public class DiffContainer
    {
        /// <summary>
        /// Left snapshot; every Assign*Info method reads rows from Row1 against this dataset unless
        /// secondFirst swaps the two sides.
        /// </summary>
        private readonly DBSchemaDataSet ds1;
        private readonly DBSchemaDataSet ds2;
        /// <summary>
        /// Holds at most one pair, and AddDiff stores here any pair whose rows match none of the
        /// typed kinds, so a later unmatched pair overwrites an earlier one.
        /// </summary>
        private DiffRowPair dbs;
        private List<DiffRowPair> tables = new List<DiffRowPair>();
        private List<DiffRowPair> views = new List<DiffRowPair>();
        private List<DiffRowPair> matViews = new List<DiffRowPair>();
        private List<DiffRowPair> extTables = new List<DiffRowPair>();
        private List<DiffRowPair> sequences = new List<DiffRowPair>();
        private List<DiffRowPair> sps = new List<DiffRowPair>();
        private List<DiffRowPair> scalarFunctions = new List<DiffRowPair>();
        private List<DiffRowPair> tableFunctions = new List<DiffRowPair>();
        private List<DiffRowPair> dicts = new List<DiffRowPair>();
        private List<DiffRowPair> synonyms = new List<DiffRowPair>();
        private List<DiffRowPair> functions = new List<DiffRowPair>();
        private List<DiffRowPair> aggregates = new List<DiffRowPair>();
        private List<DiffRowPair> windowFunctions = new List<DiffRowPair>();
        
        

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="ds1">Left dataset</param>
        /// <param name="ds2">Right dataset</param>
        public DiffContainer(DBSchemaDataSet ds1, DBSchemaDataSet ds2)
        {
            this.ds1 = ds1;
            this.ds2 = ds2;
        }

        /// <summary>
        /// Copy Contructor
        /// </summary>
        /// <param name="source"></param>
        /// <param name="copyDiffPairs"></param>
        public DiffContainer(DiffContainer source, bool copyDiffPairs)
        {
            this.ds1 = source.ds1;
            this.ds2 = source.ds2;
            // When false, the new container starts empty but still compares the same two datasets.
            if (copyDiffPairs)
            {
                this.dbs = source.dbs;
                this.tables = new List<DiffRowPair>(source.tables);
                this.views = new List<DiffRowPair>(source.views);
                this.matViews = new List<DiffRowPair>(source.matViews);
                this.extTables = new List<DiffRowPair>(source.extTables);
                sequences = new List<DiffRowPair>(source.sequences);
                sps = new List<DiffRowPair>(source.sps);
                scalarFunctions = new List<DiffRowPair>(source.scalarFunctions);
                tableFunctions = new List<DiffRowPair>(source.tableFunctions);
                dicts = new List<DiffRowPair>(source.dicts);
                synonyms = new List<DiffRowPair>(source.synonyms);
                functions = new List<DiffRowPair>(source.functions);
                aggregates = new List<DiffRowPair>(source.aggregates);
                windowFunctions = new List<DiffRowPair>(source.windowFunctions);
            }
        }
        /// <summary>
        /// Tests whether the input row is Database record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Database row false otherwise</returns>
        public bool IsDBRow(DataRow row) 
        {
            // The null test is redundant with the type test, since "is" is false for null, but it
            // keeps the intent explicit.
            return row != null && row is DBSchemaDataSet.DatabasesRow;
        }

        /// <summary>
        /// Tests whether the input row is Table record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Table row false otherwise</returns>
        public bool IsTableRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.TablesRow;
        }

        /// <summary>
        /// Tables count
        /// </summary>
        public int TableCount 
        {
            get 
            {
                return tables.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is View record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is View row false otherwise</returns>
        public bool IsViewRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.ViewsRow;
        }
        
        /// <summary>
        /// Views count
        /// </summary>
        public int ViewCount 
        {
            get 
            {
                return views.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Materialized view record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Materialized view row false otherwise</returns>
        public bool IsMaterializedViewRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.MaterializedViewsRow;
        }

        /// <summary>
        /// Materialized views count
        /// </summary>
        public int MaterializedViewCount 
        {
            get 
            {
                return matViews.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is able to be External table record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is External table row false otherwise</returns>
        public bool IsExtTableRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.ExtTablesRow;
        }

        /// <summary>
        /// External tables count
        /// </summary>
        public int ExtTableCount
        {
            get 
            {
                return extTables.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Sequence record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Sequence row false otherwise</returns>
        public bool IsSequenceRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.SequencesRow;
        }

        /// <summary>
        /// Sequences count
        /// </summary>
        public int SequenceCount 
        {
            get 
            {
                return sequences.Count; 
            }
        }

        /// <summary>
        /// Tests whether the input row is Stored procedure record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Stored procedure row false otherwise</returns>
        public bool IsSPRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.SPsRow;
        }

        /// <summary>
        /// Stored procedures count
        /// </summary>
        public int SPCount 
        {
            get 
            {
                return sps.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Scalar function record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Scalar function row false otherwise</returns>
        public bool IsScalarFunctionRow(DataRow row)
        {
            return row != null && row is DBSchemaDataSet.ScalarFunctionsRow;
        }

        /// <summary>
        /// Scalar functions count
        /// </summary>
        public int ScalarFunctionCount 
        {
            get 
            {
                return scalarFunctions.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Table function record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Table function row false otherwise</returns>
        public bool IsTableFunctionRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.TableFunctionsRow;
        }

        /// <summary>
        /// Table functions count
        /// </summary>
        public int TableFunctionCount 
        {
            get 
            {
                return tableFunctions.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Dictionary record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Dictionary row false otherwise</returns>
        public bool IsDictionaryRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.DictionariesRow;
        }

        /// <summary>
        /// Dictionaries count 
        /// </summary>
        public int DictionaryCount 
        {
            get 
            {
                return dicts.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Synonym record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Synonym row false otherwise</returns>
        public bool IsSynonymRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.SynonymsRow;
        }

        /// <summary>
        /// Synonyms count
        /// </summary>
        public int SynonymCount 
        {
            get 
            {
                return synonyms.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Function record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Function row false otherwise</returns>
        public bool IsFunctionRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.FunctionsRow;
        }

        /// <summary>
        /// Functions count
        /// </summary>
        public int FunctionCount 
        {
            get 
            {
                return functions.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Aggregate record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Aggregate row false otherwise</returns>
        public bool IsAggregateRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.AggregatesRow;
        }

        /// <summary>
        /// Aggregates count
        /// </summary>
        public int AggregateCount 
        {
            get 
            {
                return aggregates.Count;
            }
        }

        /// <summary>
        /// Tests whether the input row is Window function record or not
        /// </summary>
        /// <param name="row">Input datarow or null</param>
        /// <returns>True if the row is Window function row false otherwise</returns>
        public bool IsWindowFunctionRow(DataRow row) 
        {
            return row != null && row is DBSchemaDataSet.WindowFunctionsRow;
        }

        /// <summary>
        /// Window functions count
        /// </summary>
        public int WindowFunctionCount 
        {
            get 
            {
                return windowFunctions.Count;
            }
        }

        /// <summary>
        /// Add new different datarows
        /// </summary>
        /// <param name="row1">Datarow from left table(could be null)</param>
        /// <param name="row2">Datarow from right table(could be null)</param>
        public void AddDiff(DataRow row1, DataRow row2) 
        {
            // Either row may be null. A null side means the object exists in only one snapshot,
            // and the other row alone decides the kind.
            DiffRowPair tmp = new DiffRowPair(row1, row2);

            // The first matching kind wins, so the order of these checks decides where a pair goes
            // when its two rows have different types. For example, a TablesRow on the left with a
            // ViewsRow on the right lands in tables.
            if (IsTableRow(row1) || IsTableRow(row2)) 
            {
                tables.Add(tmp);
            }
            else if (IsViewRow(row1) || IsViewRow(row2)) 
            {
                views.Add(tmp);
            }
            else if (IsMaterializedViewRow(row1) || IsMaterializedViewRow(row2)) 
            {
                matViews.Add(tmp);
            }
            else if (IsExtTableRow(row1) || IsExtTableRow(row2)) 
            {
                extTables.Add(tmp);
            }
            else if (IsSequenceRow(row1) || IsSequenceRow(row2)) 
            {
                sequences.Add(tmp);
            }
            else if (IsSPRow(row1) || IsSPRow(row2)) 
            {
                sps.Add(tmp);
            }
            else if (IsDictionaryRow(row1) || IsDictionaryRow(row2)) 
            {
                dicts.Add(tmp);
            }
            else if (IsSynonymRow(row1) || IsSynonymRow(row2)) 
            {
                synonyms.Add(tmp);
            }
            else if (IsScalarFunctionRow(row1) || IsScalarFunctionRow(row2))
            {
                scalarFunctions.Add(tmp);
            }
            else if (IsTableFunctionRow(row1) || IsTableFunctionRow(row2)) 
            {
                tableFunctions.Add(tmp);
            }
            else if (IsFunctionRow(row1) || IsFunctionRow(row2)) 
            {
                functions.Add(tmp);
            }
            else if (IsAggregateRow(row1) || IsAggregateRow(row2)) 
            {
                aggregates.Add(tmp);
            }
            else if (IsWindowFunctionRow(row1) || IsWindowFunctionRow(row2)) 
            {
                windowFunctions.Add(tmp);
            }
            else 
            {
                this.dbs = new DiffRowPair(row1, row2);
            }
        }

        /// <summary>
        /// Tests if the DBs differ
        /// </summary>
        public bool DBsDiffer 
        {
            get 
            {
                // A pair with one null side does not count as differing databases, though GetDBs
                // still returns it and IsEmpty treats it as non-empty.
                return this.dbs != null && this.dbs.Row1 != null && this.dbs.Row2 != null;
            }
        }

        /// <summary>
        /// Gets Database rows
        /// </summary>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetDBs(bool secondFirst, out DBSchemaDataSet.DatabasesRow row1, out DBSchemaDataSet.DatabasesRow row2) 
        {
            // Both outputs stay null when no database pair was recorded.
            row1 = row2 = null;
            if (this.dbs != null) 
            {
                // The casts throw InvalidCastException if the fallback in AddDiff stored rows that
                // are not DatabasesRow. A null side casts to null without error.
                row1 = secondFirst ? (DBSchemaDataSet.DatabasesRow)this.dbs.Row2 : (DBSchemaDataSet.DatabasesRow)this.dbs.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.DatabasesRow)this.dbs.Row1 : (DBSchemaDataSet.DatabasesRow)this.dbs.Row2;
            }
        }

        /// <summary>
        /// Returns null instead of throwing for an out-of-range index. For example, with 3 entries,
        /// indexes 0 to 2 return pairs, while 3 or -1 return null.
        /// </summary>
        private DiffRowPair GetEntitiesDiff(int index, List<DiffRowPair> list)
        {
            if (index < list.Count && index >= 0)
            {
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// Get Table rows
        /// </summary>
        /// <param name="index">Table index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetTables(int index, bool secondFirst, out DBSchemaDataSet.TablesRow row1, out DBSchemaDataSet.TablesRow row2) 
        {
            // Outputs are reset first, so an invalid index yields two nulls rather than leaving
            // the caller's variables unassigned.
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, tables);
            if (tmp != null) 
            {
                // With secondFirst the sides swap, so row1 always refers to the side the caller
                // treats as first. Either output can be null when the object exists on one side
                // only.
                row1 = secondFirst ? (DBSchemaDataSet.TablesRow)tmp.Row2 : (DBSchemaDataSet.TablesRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.TablesRow)tmp.Row1 : (DBSchemaDataSet.TablesRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get View rows
        /// </summary>
        /// <param name="index">View index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetViews(int index, bool secondFirst, out DBSchemaDataSet.ViewsRow row1, out DBSchemaDataSet.ViewsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, views);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.ViewsRow)tmp.Row2 : (DBSchemaDataSet.ViewsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.ViewsRow)tmp.Row1 : (DBSchemaDataSet.ViewsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Materialized View rows
        /// </summary>
        /// <param name="index">Materialized View index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetMaterializedViews(int index, bool secondFirst, out DBSchemaDataSet.MaterializedViewsRow row1, out DBSchemaDataSet.MaterializedViewsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, matViews);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.MaterializedViewsRow)tmp.Row2 : (DBSchemaDataSet.MaterializedViewsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.MaterializedViewsRow)tmp.Row1 : (DBSchemaDataSet.MaterializedViewsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get External Table rows
        /// </summary>
        /// <param name="index">External Table index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetExtTables(int index, bool secondFirst, out DBSchemaDataSet.ExtTablesRow row1, out DBSchemaDataSet.ExtTablesRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, extTables);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.ExtTablesRow)tmp.Row2 : (DBSchemaDataSet.ExtTablesRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.ExtTablesRow)tmp.Row1 : (DBSchemaDataSet.ExtTablesRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Sequence rows
        /// </summary>
        /// <param name="index">Sequence index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetSequences(int index, bool secondFirst, out DBSchemaDataSet.SequencesRow row1, out DBSchemaDataSet.SequencesRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, sequences);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.SequencesRow)tmp.Row2 : (DBSchemaDataSet.SequencesRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.SequencesRow)tmp.Row1 : (DBSchemaDataSet.SequencesRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Stored Procedure rows
        /// </summary>
        /// <param name="index">Stored Procedure index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetSPs(int index, bool secondFirst, out DBSchemaDataSet.SPsRow row1, out DBSchemaDataSet.SPsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, sps);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.SPsRow)tmp.Row2 : (DBSchemaDataSet.SPsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.SPsRow)tmp.Row1 : (DBSchemaDataSet.SPsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Scalar Function rows
        /// </summary>
        /// <param name="index">Scalar Function index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetScalarFunctions(int index, bool secondFirst, out DBSchemaDataSet.ScalarFunctionsRow row1, out DBSchemaDataSet.ScalarFunctionsRow row2)
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, scalarFunctions);
            if (tmp != null)
            {
                row1 = secondFirst ? (DBSchemaDataSet.ScalarFunctionsRow)tmp.Row2 : (DBSchemaDataSet.ScalarFunctionsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.ScalarFunctionsRow)tmp.Row1 : (DBSchemaDataSet.ScalarFunctionsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Table Function rows
        /// </summary>
        /// <param name="index">Table Function index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetTableFunctions(int index, bool secondFirst, out DBSchemaDataSet.TableFunctionsRow row1, out DBSchemaDataSet.TableFunctionsRow row2)
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, tableFunctions);
            if (tmp != null)
            {
                row1 = secondFirst ? (DBSchemaDataSet.TableFunctionsRow)tmp.Row2 : (DBSchemaDataSet.TableFunctionsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.TableFunctionsRow)tmp.Row1 : (DBSchemaDataSet.TableFunctionsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Dictionary rows
        /// </summary>
        /// <param name="index">Dictionary index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetDictionaries(int index, bool secondFirst, out DBSchemaDataSet.DictionariesRow row1, out DBSchemaDataSet.DictionariesRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, dicts);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.DictionariesRow)tmp.Row2 : (DBSchemaDataSet.DictionariesRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.DictionariesRow)tmp.Row1 : (DBSchemaDataSet.DictionariesRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Synonym rows
        /// </summary>
        /// <param name="index">Synonym index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetSynonyms(int index, bool secondFirst, out DBSchemaDataSet.SynonymsRow row1, out DBSchemaDataSet.SynonymsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, synonyms);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.SynonymsRow)tmp.Row2 : (DBSchemaDataSet.SynonymsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.SynonymsRow)tmp.Row1 : (DBSchemaDataSet.SynonymsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Function rows
        /// </summary>
        /// <param name="index">Function index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetFunctions(int index, bool secondFirst, out DBSchemaDataSet.FunctionsRow row1, out DBSchemaDataSet.FunctionsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, functions);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.FunctionsRow)tmp.Row2 : (DBSchemaDataSet.FunctionsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.FunctionsRow)tmp.Row1 : (DBSchemaDataSet.FunctionsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Aggregate rows
        /// </summary>
        /// <param name="index">Aggregate index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetAggregates(int index, bool secondFirst, out DBSchemaDataSet.AggregatesRow row1, out DBSchemaDataSet.AggregatesRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, aggregates);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.AggregatesRow)tmp.Row2 : (DBSchemaDataSet.AggregatesRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.AggregatesRow)tmp.Row1 : (DBSchemaDataSet.AggregatesRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Get Window Function rows
        /// </summary>
        /// <param name="index">Window Function index</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="row1">First row</param>
        /// <param name="row2">Second row</param>
        public void GetWindowFunctions(int index, bool secondFirst, out DBSchemaDataSet.WindowFunctionsRow row1, out DBSchemaDataSet.WindowFunctionsRow row2) 
        {
            row1 = row2 = null;
            DiffRowPair tmp = GetEntitiesDiff(index, windowFunctions);
            if (tmp != null) 
            {
                row1 = secondFirst ? (DBSchemaDataSet.WindowFunctionsRow)tmp.Row2 : (DBSchemaDataSet.WindowFunctionsRow)tmp.Row1;
                row2 = secondFirst ? (DBSchemaDataSet.WindowFunctionsRow)tmp.Row1 : (DBSchemaDataSet.WindowFunctionsRow)tmp.Row2;
            }
        }

        /// <summary>
        /// Assign table info for table index
        /// </summary>
        /// <param name="index">Index of Table</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcTable">Result source table row</param>
        /// <param name="srcColumns">Result source columns rows</param>
        /// <param name="srcPKeys">Result source pkeys rows</param>
        /// <param name="srcFKeys">Result source fkeys rows</param>
        /// <param name="srcUKeys">Result source ukeys rows</param>
        /// <param name="srcIndexes">Result source indexes rows</param>
        /// <param name="srcCheckConstraints">Result source check constraints rows</param>
        /// <param name="srcTriggers">Result source triggers rows</param>
        /// <param name="dstTable">Result destination table row</param>
        /// <param name="dstColumns">Result destination columns rows</param>
        /// <param name="dstPKeys">Result destination pkeys rows</param>
        /// <param name="dstFKeys">Result destination fkeys rows</param>
        /// <param name="dstUKeys">Result destination ukeys rows</param>
        /// <param name="dstIndexes">Result destination indexes rows</param>
        /// <param name="dstCheckConstraints">Result destination check constraints rows</param>
        /// <param name="dstTriggers">Result destination triggers rows</param>
        public void AssignTablesInfo(int index, bool secondFirst, 
            out DBObjectInfo srcTable, out List<ColumnInfo> srcColumns, out List<PKColumnInfo> srcPKeys, 
            out List<FKInfo> srcFKeys, out List<UKColumnsInfo> srcUKeys, out List<IndexInfo> srcIndexes, 
            out List<CheckConstraintInfo> srcCheckConstraints, out List<TriggerInfo> srcTriggers, 
            out DBObjectInfo dstTable, out List<ColumnInfo> dstColumns, out List<PKColumnInfo> dstPKeys, 
            out List<FKInfo> dstFKeys, out List<UKColumnsInfo> dstUKeys, out List<IndexInfo> dstIndexes, 
            out List<CheckConstraintInfo> dstCheckConstraints, out List<TriggerInfo> dstTriggers) 
        {
            // Every output starts null. A side whose row is null, or an index out of range, leaves
            // that side's outputs null.
            srcTable = dstTable = null;
            srcColumns = dstColumns = null;
            srcPKeys = dstPKeys = null;
            srcFKeys = dstFKeys = null;
            srcUKeys = dstUKeys = null;
            srcIndexes = dstIndexes = null;
            srcCheckConstraints = dstCheckConstraints = null;
            srcTriggers = dstTriggers = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, tables);
            if (tmp != null) 
            {
                // The dataset and the row are swapped together so that each row's ID is looked up
                // in the snapshot it came from. Swapping only one of them would resolve the ID
                // against the wrong schema.
                DBSchemaDataSet t1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet t2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                // The ID column is converted to long whatever its stored numeric type. A DBNull
                // value makes Convert.ToInt64 throw InvalidCastException.
                if (r1 != null)
                    t1.AssignTableInfo(Convert.ToInt64(r1["ID"]), out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcCheckConstraints, out srcTriggers);
                // Filled independently of the source side, so a table present on only one side
                // gets one populated set of outputs.
                if (r2 != null)
                    t2.AssignTableInfo(Convert.ToInt64(r2["ID"]), out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes, out dstCheckConstraints, out dstTriggers);
            }
        }

        /// <summary>
        /// Assign views info for views index
        /// </summary>
        /// <param name="index">Index of View</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcView">Source view record</param>
        /// <param name="srcDefinition">Source view definition</param>
        /// <param name="dstView">Destination view record</param>
        /// <param name="dstDefinition">Destination view definition</param>
        public void AssignViewsInfo(int index, bool secondFirst,
            out DBObjectInfo srcView, out ViewInfo srcDefinition, out List<IndexInfo> srcIndexes, out List<TriggerInfo> srcTriggers,
            out DBObjectInfo dstView, out ViewInfo dstDefinition, out List<IndexInfo> dstIndexes, out List<TriggerInfo> dstTriggers) 
        {
            // Unset sides stay null, including the index and trigger lists.
            srcView = dstView = null;
            srcDefinition = dstDefinition = null;
            srcIndexes = dstIndexes = null;
            srcTriggers = dstTriggers = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, views);
            if (tmp != null) 
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds_2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds_1.AssignViewInfo(Convert.ToInt64(r1["ID"]), 
                        out srcView, out srcDefinition, out srcIndexes, out srcTriggers);
                if (r2 != null)
                    ds_2.AssignViewInfo(Convert.ToInt64(r2["ID"]), 
                        out dstView, out dstDefinition, out dstIndexes, out dstTriggers);
            }
        }

        /// <summary>
        /// Assign materialized views info for materialized views index
        /// </summary>
        /// <param name="index">Index of Materialized View</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcView">Source view record</param>
        /// <param name="srcDefinition">Source view definition</param>
        /// <param name="dstView">Destination view record</param>
        /// <param name="dstDefinition">Destination view definition</param>
        public void AssignMaterializedViewsInfo(int index, bool secondFirst,
            out DBObjectInfo srcView, out ViewInfo srcDefinition, out DBObjectInfo dstView, out ViewInfo dstDefinition) 
        {
            srcView = dstView = null;
            srcDefinition = dstDefinition = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, matViews);
            if (tmp != null) 
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds_2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds_1.AssignMaterializedViewInfo(Convert.ToInt64(r1["ID"]), 
                        out srcView, out srcDefinition);
                if (r2 != null)
                    ds_2.AssignMaterializedViewInfo(Convert.ToInt64(r2["ID"]), 
                        out dstView, out dstDefinition);
            }
        }

        /// <summary>
        /// Assign external tables info for external tables index
        /// </summary>
        /// <param name="index">Index of External Table</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcTable">Source table record</param>
        /// <param name="srcColumns">Soucre table columns</param>
        /// <param name="srcInfo">Source table info</param>
        /// <param name="dstTable">Destination table record</param>
        /// <param name="dstColumns">Destination table columns</param>
        /// <param name="dstInfo">Destination table info</param>
        public void AssignExternalTablesInfo(int index, bool secondFirst,
            out DBObjectInfo srcTable, out List<ColumnInfo> srcColumns, out ExtTableInfo srcInfo, 
            out DBObjectInfo dstTable, out List<ColumnInfo> dstColumns, out ExtTableInfo dstInfo) 
        {
            // All outputs start null. Note that AssignExtTableInfo takes the info argument before
            // the columns argument, the reverse of this method's parameter order.
            srcTable = dstTable = null;
            srcInfo = dstInfo = null;
            srcColumns = dstColumns = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, extTables);
            if (tmp != null) 
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds_2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds_1.AssignExtTableInfo(Convert.ToInt64(r1["ID"]), out srcTable, out srcInfo, out srcColumns);
                if (r2 != null)
                    ds_2.AssignExtTableInfo(Convert.ToInt64(r2["ID"]), out dstTable, out dstInfo, out dstColumns);
            }
        }

        /// <summary>
        /// Assign sequence info for sequence index
        /// </summary>
        /// <param name="index">Index of Sequence</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcSecuence">Source Sequence record</param>
        /// <param name="dstSecuence">Destination Sequence record</param>
        public void AssignSequencesInfo(int index, bool secondFirst,
            out SequenceInfo srcSecuence, out SequenceInfo dstSecuence)
        {
            srcSecuence = dstSecuence = null;

            DiffRowPair tmp = GetEntitiesDiff(index, sequences);
            if (tmp != null)
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds_2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds_1.AssignSequenceInfo(Convert.ToInt64(r1["ID"]), out srcSecuence);
                if (r2 != null)
                    ds_2.AssignSequenceInfo(Convert.ToInt64(r2["ID"]), out dstSecuence);
            }
        }

        /// <summary>
        /// Assign routine info for routine index
        /// </summary>
        /// <param name="index">Index of Stored Procedure</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcProcedure">Source Procedure record</param>
        /// <param name="dstProcedure">Destination Procedure record</param>
        public void AssignStoredProceduresInfo(int index, bool secondFirst,
            out ProcedureInfo srcProcedure, out ProcedureInfo dstProcedure)
        {
            srcProcedure = dstProcedure = null;

            DiffRowPair tmp = GetEntitiesDiff(index, sps);
            if (tmp != null) 
            {
                // These locals shadow the ds1 and ds2 fields, so within this block ds1 may already
                // be the right snapshot when secondFirst is true.
                DBSchemaDataSet ds1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds1.AssignSPInfo(Convert.ToInt64(r1["ID"]), out srcProcedure);
                if (r2 != null)
                    ds2.AssignSPInfo(Convert.ToInt64(r2["ID"]), out dstProcedure);
            }
        }


        /// <summary>
        /// Assign scalar function info for routine index
        /// </summary>
        /// <param name="index">Index of Scalar Function</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcProcedure">Source Scalar Function record</param>
        /// <param name="dstProcedure">Destination Scalar Function record</param>
        public void AssignScalarFunctionsInfo(int index, bool secondFirst,
            out ProcedureInfo srcProcedure, out ProcedureInfo dstProcedure)
        {
            srcProcedure = dstProcedure = null;

            DiffRowPair tmp = GetEntitiesDiff(index, scalarFunctions);
            if (tmp != null)
            {
                // These locals shadow the ds1 and ds2 fields, and after a swap they refer to the
                // opposite snapshots.
                DBSchemaDataSet ds1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds1.AssignScalarFunctionInfo(Convert.ToInt64(r1["ID"]), out srcProcedure);
                if (r2 != null)
                    ds2.AssignScalarFunctionInfo(Convert.ToInt64(r2["ID"]), out dstProcedure);
            }
        }

        /// <summary>
        /// Assign table function info for routine index
        /// </summary>
        /// <param name="index">Index of Table Function</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcProcedure">Source Table Function record</param>
        /// <param name="dstProcedure">Destination Table Function record</param>
        public void AssignTableFunctionsInfo(int index, bool secondFirst,
            out ProcedureInfo srcProcedure, out ProcedureInfo dstProcedure)
        {
            srcProcedure = dstProcedure = null;

            DiffRowPair tmp = GetEntitiesDiff(index, tableFunctions);
            if (tmp != null) 
            {
                // These locals shadow the ds1 and ds2 fields, and after a swap they refer to the
                // opposite snapshots.
                DBSchemaDataSet ds1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds1.AssignTableFunctionInfo(Convert.ToInt64(r1["ID"]), out srcProcedure);
                if (r2 != null)
                    ds2.AssignTableFunctionInfo(Convert.ToInt64(r2["ID"]), out dstProcedure);
            }
        }

        /// <summary>
        /// Assign dictionary info for dictionary index
        /// </summary>
        /// <param name="index">Index of Dictionary</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="srcDictionary">Source Dictionary record</param>
        /// <param name="dstDictionary">Destination Dictionary record</param>
        public void AssignDictionariesInfo(int index, bool secondFirst,
            out DictionaryInfo srcDictionary, out DictionaryInfo dstDictionary)
        {
            srcDictionary = dstDictionary = null;

            DiffRowPair tmp = GetEntitiesDiff(index, dicts);
            if (tmp != null)
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = secondFirst ? this.ds2 : this.ds1;
                DBSchemaDataSet ds_2 = secondFirst ? this.ds1 : this.ds2;
                DataRow r1 = secondFirst ? tmp.Row2 : tmp.Row1;
                DataRow r2 = secondFirst ? tmp.Row1 : tmp.Row2;
                if (r1 != null)
                    ds_1.AssignDictionaryInfo(Convert.ToInt64(r1["ID"]), out srcDictionary);
                if (r2 != null)
                    ds_2.AssignDictionaryInfo(Convert.ToInt64(r2["ID"]), out dstDictionary);
            }
        }

        /// <summary>
        /// Assign synonym info for synonym index
        /// </summary>
        /// <param name="index">Index of Synonym</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="src">Source Synonym record</param>
        /// <param name="dst">Destination Synonym record</param>
        public void AssignSynonymsInfo(int index, bool secondFirst,
            out SynonymInfo src, out SynonymInfo dst) 
        {
            src = dst = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, synonyms);
            if (tmp != null) 
            {
                // Dataset and row are swapped as a pair, so each ID is resolved in its own
                // snapshot.
                DBSchemaDataSet ds_1 = secondFirst ? this.ds2 : this.ds1;
                DBSchemaDataSet ds_2 = secondFirst ? this.ds1 : this.ds2;
                DataRow r1 = secondFirst ? tmp.Row2 : tmp.Row1;
                DataRow r2 = secondFirst ? tmp.Row1 : tmp.Row2;
                if (r1 != null) 
                    ds_1.AssignSynonymInfo(Convert.ToInt64(r1["ID"]), out src);
                if (r2 != null) 
                    ds_2.AssignSynonymInfo(Convert.ToInt64(r2["ID"]), out dst);
            }
        }

        /// <summary>
        /// Assign function info for function index
        /// </summary>
        /// <param name="index">Index of Function</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="src">Source Function record</param>
        /// <param name="dst">Destination Function record</param>
        public void AssignFunctionsInfo(int index, bool secondFirst, 
            out UDFInfo src, out UDFInfo dst) 
        {
            src = dst = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, functions);
            if (tmp != null) 
            {
                // These locals shadow the ds1 and ds2 fields, and after a swap they refer to the
                // opposite snapshots.
                DBSchemaDataSet ds1 = secondFirst ? this.ds2 : this.ds1;
                DBSchemaDataSet ds2 = secondFirst ? this.ds1 : this.ds2;
                DataRow r1 = secondFirst ? tmp.Row2 : tmp.Row1;
                DataRow r2 = secondFirst ? tmp.Row1 : tmp.Row2;
                if (r1 != null)
                    ds1.AssignFunctionInfo(Convert.ToInt64(r1["ID"]), out src);
                if (r2 != null)
                    ds2.AssignFunctionInfo(Convert.ToInt64(r2["ID"]), out dst);
            }
        }

        /// <summary>
        /// Assign aggregate info for aggregate index
        /// </summary>
        /// <param name="index">Index of Aggregate</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="src">Source Aggregate record</param>
        /// <param name="dst">Destination Aggregate record</param>
        public void AssignAggregatesInfo(int index, bool secondFirst, 
            out AggregateInfo src, out AggregateInfo dst) 
        {
            src = dst = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, aggregates);
            if (tmp != null) 
            {
                // These locals shadow the ds1 and ds2 fields, and after a swap they refer to the
                // opposite snapshots.
                DBSchemaDataSet ds1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds2 = secondFirst ? this.ds1 : this.ds2;
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds1.AssignAggregateInfo(Convert.ToInt64(r1["ID"]), out src);
                if (r2 != null)
                    ds2.AssignAggregateInfo(Convert.ToInt64(r2["ID"]), out dst);
            }
        }

        /// <summary>
        /// Assign window function info for aggregate index
        /// </summary>
        /// <param name="index">Index of Window Function</param>
        /// <param name="secondFirst">Id true you want get rows was goes from dataset2 and dataset1 otherwise</param>
        /// <param name="src">Source Window Function record</param>
        /// <param name="dst">Destination Window Function record</param>
        public void AssignWindowFunctionsInfo(int index, bool secondFirst, 
            out UDFInfo src, out UDFInfo dst) 
        {
            src = dst = null;
            
            DiffRowPair tmp = GetEntitiesDiff(index, windowFunctions);
            if (tmp != null) 
            {
                // These locals shadow the ds1 and ds2 fields, and after a swap they refer to the
                // opposite snapshots.
                DBSchemaDataSet ds1 = (secondFirst ? this.ds2 : this.ds1);
                DBSchemaDataSet ds2 = (secondFirst ? this.ds1 : this.ds2);
                DataRow r1 = (secondFirst ? tmp.Row2 : tmp.Row1);
                DataRow r2 = (secondFirst ? tmp.Row1 : tmp.Row2);
                if (r1 != null)
                    ds1.AssignWindowFunctionInfo(Convert.ToInt64(r1["ID"]), out src);
                if (r2 != null)
                    ds2.AssignWindowFunctionInfo(Convert.ToInt64(r2["ID"]), out dst);
            }
        }

        /// <summary>
        /// Matches a pair by reference identity, using object ==, on either side. Only the first
        /// matching pair in the list is removed.
        /// </summary>
        private bool RemoveEntities(List<DiffRowPair> list, Object o)
        {
            if (list != null)
            {
                foreach (var v in list)
                {
                    if (v.Row1 == o || v.Row2 == o)
                    {
                        // Removing inside the foreach is allowed only because the method returns
                        // immediately afterwards. Continuing the loop after Remove would throw
                        // InvalidOperationException.
                        list.Remove(v);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Remove entities by object(row,container) 
        /// <remarks>A level of object(database,table etc.) is choosed base on the input object(database,table,etc.)</remarks>
        /// </summary>
        /// <param name="o">Object(row) which should been removed</param>
        /// <returns>True if an object has been removed false otherwise </returns>
        public bool RemoveEntities(Object o)
        {
            // The database pair is checked first. A match there clears it and reports true without
            // touching any list.
            bool isRemoved = true;
            if (dbs != null && (dbs.Row1 == o || dbs.Row2 == o))
            {
                dbs = null;
            }
            else
            {
                // The && chain short-circuits, so lists are searched in this order and the search
                // stops at the first list that removes a pair. A row present in two lists is
                // removed from the first one only.
                if (!RemoveEntities(tables, o) && !RemoveEntities(views, o) &&
                    !RemoveEntities(matViews, o) && !RemoveEntities(extTables, o) &&
                    !RemoveEntities(sequences, o) && !RemoveEntities(sps, o) &&
                    !RemoveEntities(dicts, o) && !RemoveEntities(synonyms, o) &&
                    !RemoveEntities(scalarFunctions, o) && !RemoveEntities(tableFunctions, o) &&
                    !RemoveEntities(functions, o) && !RemoveEntities(aggregates, o) && 
                    !RemoveEntities(windowFunctions, o))
                {
                    // Reached only when no list held a pair that referenced o.
                    isRemoved = false;
                }
            }
            return isRemoved;
        }

        /// <summary>
        /// Clears diff lists
        /// </summary>
        public void Clear()
        {
            // Resets the database pair too, so afterwards IsEmpty is true and DBsDiffer is false.
            // The datasets are kept, so the container can be refilled against the same snapshots.
            dbs = null;
            tables.Clear();
            views.Clear();
            matViews.Clear();
            extTables.Clear();
            sequences.Clear();
            sps.Clear();
            scalarFunctions.Clear();
            tableFunctions.Clear();
            dicts.Clear();
            synonyms.Clear();
            functions.Clear();
            aggregates.Clear();
            windowFunctions.Clear();
        }

        /// <summary>
        /// Tests whether container is empty or not
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A stored database pair makes the container non-empty even when one of its sides
                // is null, which differs from DBsDiffer.
                return dbs == null && 
                    (tables == null || tables.Count == 0) &&
                    (views == null || views.Count == 0) &&
                    (matViews == null || matViews.Count == 0) &&
                    (extTables == null || extTables.Count == 0) && 
                    (sequences == null || sequences.Count == 0) &&
                    (sps == null || sps.Count == 0) && 
                    (scalarFunctions == null || scalarFunctions.Count == 0) &&
                    (tableFunctions == null || tableFunctions.Count == 0) &&
                    (dicts == null || dicts.Count == 0) && 
                    (synonyms == null || synonyms.Count == 0) &&
                    (functions == null || functions.Count == 0) && 
                    (aggregates == null || aggregates.Count == 0) &&
                    (windowFunctions == null || windowFunctions.Count == 0);
            }
        }

        /// <summary>
        /// A pair of rows, one from each snapshot, for the same object. A null side means the
        /// object is missing from that snapshot. Both properties are settable, so a pair shared
        /// through the copy constructor can change under both containers.
        /// </summary>
        private class DiffRowPair
        {
            public DataRow Row1 { get; set; }
            public DataRow Row2 { get; set; }

            public DiffRowPair(DataRow row1, DataRow row2)
            {
                this.Row1 = row1;
                this.Row2 = row2;
            }
        }
    }
}
