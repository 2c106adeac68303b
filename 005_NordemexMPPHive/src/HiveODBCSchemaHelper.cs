/*
 * Supplies Hive schema metadata on top of the OLE DB/ODBC helper. It lists databases with "show
 * databases", reports no schemas and reads columns through the ODBC metadata classes. GetDatabases
 * numbers each database and registers it in the shared object cache. The all-tables branch of
 * GetColumns then matches tables against that cache, so columns are returned only for tables the
 * cache already holds. GetTopNSelect builds a preview query with LIMIT rather than TOP.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Hive
{
    public class HiveODBCSchemaHelper : OleDbODBCSchemaHelper
    {
        /// <summary>
        /// First ID handed out by GetDatabases. If the server returns "default" and then a second
        /// database, they get IDs 1 and 2.
        /// </summary>
        protected long DefaultDatabaseID = 1;
        
        public HiveODBCSchemaHelper()
        {
        }

        public override string OrganizeOnName
        {
            get
            {
                return "Sorted by";
            }
        }

        public override Nordemex.MPP.Common.ServerFeatures Features
        {
            get
            {
                return ServerFeatures.CaseInsensitiveServer | ServerFeatures.SupportsViews | ServerFeatures.NoOwnership | ServerFeatures.NoExecutionPlan;
            }
        }

        public override string SystemDBName { get { return "default"; } }

        public override List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            var res = new List<DatabaseInfo>();
            using (IDataReader rdr = DataProvider.ExecuteReader("show databases"))
            {
                // Each call restarts numbering here, so an ID depends only on the row's position
                // in the result set.
                long dbId = DefaultDatabaseID;

                while (rdr.Read())
                {
                    string name = DatabaseUtils.GetString(rdr, 0, string.Empty);
                    var dbInfo = new DatabaseInfo(dbId++, string.Empty, string.Empty, name, string.Empty, string.Empty, string.Empty);

                    res.Add(dbInfo);
                    // Registering every database in the cache is what lets later lookups resolve a
                    // database to its ID.
                    objectCache.AddDatabase(dbInfo, true);
                }
            }

            return res;
        }

        public override List<SchemaInfo> GetSchemas(long databaseID)
        {            
            // No schemas are reported. In GetColumns the ODBC table's Schema value is resolved as
            // a database name instead.
            return new List<SchemaInfo> { };
        }

        public override Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, Nordemex.MPP.Common.VersionInfo version)
        {
            // The result maps object IDs to column lists. It stays empty when there is no
            // provider, the object is unknown or no metadata comes back.
            var res = new Dictionary<long, List<ColumnInfo>>();

            if (DataProvider != null)
            {
                var metaData = new OleDbODBCMetaData(DataProvider.Connection as System.Data.Common.DbConnection);                                              

                // A positive objectID loads one object's columns. Zero or a negative value loads
                // columns for every table the ODBC metadata lists.
                if (objectID > 0)
                {
                    var dbObjInfo = GetObjectFromObjectID(objectID);
                    if (dbObjInfo != null)
                    {
                        // The catalog is fixed as "HIVE", and the object's Schema and Name select
                        // the table.
                        var columns = metaData.GetColumnsTable("HIVE", dbObjInfo.Schema, dbObjInfo.Name);

                        if (columns != null)
                        {
                            var cols = new List<ColumnInfo>();
                            // Ordinals are 1-based and follow the order the metadata returns the
                            // columns, so the third column gets 3.
                            int ordidx = 1;
                            foreach (var column in columns)
                            {
                                var colInfo = new ColumnInfo(column.Name, column.Type, !column.Nullable, column.DefaultValue, column.Description, column.DistribIndex, ordidx++, column.OrganizeIndex, false, 0, 0);
                                cols.Add(colInfo);
                            }
                            res[objectID] = cols;
                        }
                    }
                }
                else
                {
                    var tables = metaData.Tables;
                    if (tables != null)
                    {
                        foreach (var table in from t in tables orderby t.Name select t)
                        {
                            string schema = table.Schema;
                            // Tables whose database cannot be resolved, or that the cache does not
                            // hold, are skipped silently.
                            var dbInfo = LookupDB(schema);
                            if (dbInfo != null)
                            {
                                // Owner and schema are passed empty, matching the NoOwnership
                                // feature flag.
                                var dbObjInfo = objectCache.FindDBObject(dbInfo.ID, string.Empty, string.Empty, table.Name);
                                if (dbObjInfo != null)
                                {
                                    var colList = new List<ColumnInfo>();
                                    int ordidx = 1;

                                    foreach (var column in (table as OleDbODBCTable).Columns)
                                    {
                                        var colInfo = new ColumnInfo(column.Name, column.Type, !column.Nullable, column.DefaultValue, column.Description, column.DistribIndex, ordidx++, column.OrganizeIndex, false, 0, 0);
                                        colList.Add(colInfo);
                                    }
                                    res[dbObjInfo.ID] = colList;
                                }
                            }
                        }
                    }
                }
            }

            return res;
        }

        public override string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
        {
            // The placeholders are {0} qualified name, {1} row limit, {2} column list and {3}
            // optional DISTINCT. With top 10, empty columns and distinct false, the query is
            // "SELECT * FROM <name> LIMIT 10;".
            string qryFormat = "SELECT {3}{2} FROM {0} LIMIT {1};";

            return string.Format(qryFormat, SqlUtils.GetDBAndEntityName(string.Empty, db, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer),
                top, string.IsNullOrEmpty(columns) ? "*" : columns, distinct ? "DISTINCT " : string.Empty);
        }
    }
}
