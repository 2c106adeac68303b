/*
 * Supplies Teradata-specific schema queries: AMP enumeration, per-AMP row distribution of a table,
 * and statement execution. It also builds SQL text for TOP-N, value-frequency and duplicate-row
 * queries. GetTableDistribution depends on GetAMPs so that every AMP appears in its result,
 * including AMPs that hold no rows. The select builders return query text only and never touch the
 * database.
 */
namespace Nordemex.MPP.Teradata
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Nordemex.MPP.Common;
    using static Nordemex.MPP.Common.SchemaEntities;
    public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
    {

        #region ISchemaHelper Members

        public List<long> GetAMPs()
        {
            List<long> amps = new List<long>();
            // hashamp() + 1 gives the number of AMPs; with four AMPs the list is 0, 1, 2, 3.
            var ampsCount = Convert.ToInt32(DataProvider.ExecuteScalar("select hashamp() + 1", CommandType.Text));
            for (var i = 0; i < ampsCount; i++)
            {
                amps.Add(i);
            }
            return amps;
        }

        /// <summary>
        /// Hashes each row's primary index columns down to an AMP number and counts rows per AMP.
        /// It throws instead of returning null when no columns are found or the table has no
        /// primary index.
        /// </summary>
        public Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
        {
            supportsDeletedCount = false;
            Dictionary<long, DataSliceCountEntity> ret = null;

            List<ColumnInfo> cols = GetColumnsSingleTable(ref tableID, string.Empty, tableName, this.ServerVersion, NodeKind.Table);

            if (cols != null && cols.Count > 0)
            {
                ret = new Dictionary<long, DataSliceCountEntity>();

                // Only primary index columns have a positive DistribOnIndex, and ordering by it
                // keeps their declared order; for example, b with index 2 and a with index 1 give
                // "a, b".
                var pks = (from c in cols
                           where c.DistribOnIndex > 0
                           orderby c.DistribOnIndex
                           select c.Name);

                // A NoPI table still has columns, but none of them has an index position, so there
                // is nothing to hash.
                if (pks.Count() == 0)
                    throw new ApplicationException("Cannot display row distribution statistics for a NoPI (No Primary Index) table.");

                var pkStr = string.Join(", ", new List<string>(pks).ToArray());

                // Column and table names are inserted verbatim, so tableName must already be a
                // valid, quoted reference. "group by 1" groups on the hashamp expression.
                var query = string.Format(@"
SELECT hashamp(hashbucket(hashrow({0}))), count(*) 
  FROM {1} 
 group by 1"
           , pkStr
           , tableName
           );

                var amps = GetAMPs();

                // The query returns only AMPs that hold rows, so each AMP is first set to zero to
                // keep empty AMPs in the result.
                foreach (var amp in amps)
                    ret[amp] = new DataSliceCountEntity(0, 0);

                using (var rdr = DataProvider.ExecuteReader(query, CommandType.Text, null))
                {
                    while (rdr.Read())
                    {
                        var amp = rdr.GetInt32(0);
                        var c = rdr.GetInt64(1);
                        // The same count fills both constructor arguments, because no separate
                        // deleted count exists here and supportsDeletedCount stays false.
                        ret[amp] = new DataSliceCountEntity(c, c);
                    }
                }
            }
            else
            {
                throw new ApplicationException("Unable to determine the table primary index columns");
            }

            return ret;
        }

        public void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
        {
            // If the definition throws, the comment statement is never run.
            provider.ExecuteNonQuery(definition, CommandType.Text);
            if (!String.IsNullOrEmpty(commentSQL))
            {
                provider.ExecuteNonQuery(commentSQL, CommandType.Text);
            }
        }
        /// <summary>
        /// No exception is ever classed as a warning, so every error is treated as a failure.
        /// </summary>
        public bool IsWarning(Exception e)
        {
            return false;
        }

        public string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
        {
            // With top 10, empty columns and distinct set, this yields "SELECT DISTINCT TOP 10 *
            // FROM <table>;".
            return string.Format(@"SELECT {3}TOP {1} {2} FROM {0};", SqlUtils.GetDBAndEntityName(string.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer), top, string.IsNullOrEmpty(columns) ? "*" : columns, distinct ? "DISTINCT " : string.Empty);
        }

        /// <summary>
        /// Lists the most frequent value combinations of the given columns; an empty list yields
        /// invalid SQL.
        /// </summary>
        public string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string cols = string.Join(", ", columns.ToArray());
            return string.Format(@"SELECT TOP {1} {2}, COUNT(1) as Cnt 
  FROM {0}
 GROUP BY {2}
 ORDER BY COUNT(1) DESC;"
                    , SqlUtils.GetDBAndEntityName(string.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer)
                    , top
                    , cols);
        }

        public string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
        {
            var sb = new StringBuilder();


            var colCount = columns.Count;
            for (var i = 0; i < colCount; i++)
            {
                // Keys must run from 1 to Count; a missing key throws KeyNotFoundException.
                sb.Append(columns[i + 1]);
                if (i < colCount - 1)
                {
                    sb.Append(", ");
                }
            }
            var cols = sb.ToString();

            var table = SqlUtils.GetDBAndEntityName(string.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer);

            var query = string.Format(@"SELECT TOP {2} {0}, COUNT(1) AS Cnt
  FROM {1}
 GROUP BY {0}
HAVING COUNT(1) > 1
 ORDER BY Cnt DESC", cols, table, top);

            // Joins the duplicate groups back to the table so whole rows are returned, for example
            // with the join condition "o.a = t.a AND o.b = t.b". The outer TOP limits rows, not
            // groups.
            if (showWholeRecords)
            {
                sb = new StringBuilder();

                for (var i = 0; i < colCount; i++)
                {
                    sb.AppendFormat("o.{0} = t.{0}", columns[i + 1]);
                    if (i < colCount - 1)
                    {
                        sb.AppendLine().Append("      AND ");
                    }
                }
                var condition = sb.ToString();

                return string.Format(@"select top {0} o.*
  from ({2}) t
  join {1} o on {3}", top, table, query, condition);
            }

            return query;
       }
        #endregion
    }
}
