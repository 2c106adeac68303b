using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using System.Data;
#if (!SKIP_THRIFT)
using thrift012.org.apache.hadoop.hive.metastore.api;
using Thrift.Transport;
using Thrift.Protocol;
#endif

namespace Nordemex.MPP.Hive
{
    public class HiveThriftSchemaHelper : HiveODBCSchemaHelper
    {
        protected TTransport transport;
        protected TProtocol protocol;

        protected thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Client thrift;
        protected thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Client Thrift
        {
            get
            {
                if (thrift == null)
                {
                    string host = DatabaseUtils.GetConnectionStringHost(this.ConnectionString);
                    ushort portNumber = DatabaseUtils.GetConnectionStringPort(this.ConnectionString);
                    try
                    {
                        transport = new TSocket(host, Convert.ToInt32(portNumber));
                        protocol = new TBinaryProtocol(transport);
                        thrift = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Client(protocol);
                        if (!transport.IsOpen)
                        {
                            transport.Open();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                        thrift.SafeDispose(true);
                        protocol.SafeDispose(true);
                        transport.SafeDispose(true);
                        thrift = null; protocol = null; transport = null;
                        throw;
                    }
                }
                else if (!transport.IsOpen)
                {
                    transport.Open();
                }
                return thrift;
            }
        }

        public override void Dispose()
        {
            thrift.SafeDispose(true);
            protocol.SafeDispose(true);
            transport.SafeDispose(true);
            base.Dispose();
        }
        public override ServerFeatures Features
        {
            get { return ServerFeatures.CommentReference | ServerFeatures.ExternalTables | ServerFeatures.TransientTables | ServerFeatures.Indexes | ServerFeatures.MultiDatabase | ServerFeatures.Views | ServerFeatures.Partitioning; }
        }
        public override List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            List<DatabaseInfo> databases = base.GetDatabases(nameMask, includeEntityCounts, ref dbSizes);

            if (databases != null && databases.Count > 0 && Thrift != null)
            {
                thrift012.org.apache.hadoop.hive.metastore.api.Database entity;
                foreach (DatabaseInfo db in databases)
                {
                    try
                    {
                        entity = Thrift.get_database(db.Name);

                        if (entity != null)
                        {
                            db.Description = entity.Description;
                            db.StorageParams = GetStorageParams(entity);
                        }
                    }
                    catch (NoSuchObjectException ex) { Log.error(ex); }
                }
            }

            return databases;
        }
        protected virtual Dictionary<string, string> GetStorageParams(thrift012.org.apache.hadoop.hive.metastore.api.Database entity)
        {
            Dictionary<string, string> storageParams = new Dictionary<string, string>();

            if (entity != null && entity.Parameters != null && entity.Parameters.Count > 0)
            {
                bool skip;
                foreach (string key in entity.Parameters.Keys)
                {
                    skip = string.Compare(key, "comment", true) == 0 || key.StartsWith("transient_");
                    if (!skip)
                    {
                        storageParams[key] = entity.Parameters[key];
                    }
                }

                if (!string.IsNullOrEmpty(entity.LocationUri))
                {
                    storageParams["Location"] = entity.LocationUri;
                }
            }

            return (storageParams.Count == 0) ? null : storageParams;
        }

        public static string DelimiterToLiteral(string delimiter)
        {
            string literal = delimiter;
            if (delimiter.Length == 1)
            {
                char c = delimiter[0];
                switch (c)
                {
                    case '\r':
                        literal = @"\r"; break;

                    case '\n':
                        literal = @"\n"; break;

                    case '\t':
                        literal = @"\t"; break;

                    case '\b':
                        literal = @"\b"; break;

                    case '\f':
                        literal = @"\f"; break;

                    case '\\':
                        literal = @"\\"; break;

                    case '\'':
                        literal = @"\'"; break;

                    case '\"':
                        literal = @"\"""; break;

                    default:
                        if (c > 127 || c < 32)
                        {
                            literal = @"\" + ((short)c).ToString("000");
                        }

                        break;
                }

            }

            literal = "'" + literal.DoubleStringQuotes() + "'";

            return literal;
        }

        protected virtual Dictionary<string, string> GetStorageParams(thrift012.org.apache.hadoop.hive.metastore.api.Table entity)
        {
            Dictionary<string, string> storageParams = new Dictionary<string, string>();

            if (entity != null && entity.Parameters != null && entity.Parameters.Count > 0)
            {
                bool skip;
                foreach (string key in entity.Parameters.Keys)
                {
                    skip = string.Compare(key, "comment", true) == 0 || key.StartsWith("transient_");
                    if (!skip)
                    {
                        storageParams[key] = entity.Parameters[key];
                    }
                }

                if (!string.IsNullOrEmpty(entity.Sd.Location))
                {
                    storageParams["Location"] = entity.Sd.Location;
                }
                if (!string.IsNullOrEmpty(entity.Sd.InputFormat))
                {
                    storageParams["Input Format"] = entity.Sd.InputFormat;
                }
                if (!string.IsNullOrEmpty(entity.Sd.OutputFormat))
                {
                    storageParams["Output Format"] = entity.Sd.OutputFormat;
                }
                if (entity.Sd.Compressed == true)
                {
                    storageParams["Compressed"] = "True";
                }

                string delimiter;

                if (entity.Sd.SerdeInfo != null)
                {
                    storageParams["SerDe Name"] = entity.Sd.SerdeInfo.Name;
                    storageParams["SerDe Lib"] = entity.Sd.SerdeInfo.SerializationLib;

                    StringBuilder serdeParams = new StringBuilder();
                    if (entity.Sd.SerdeInfo.Parameters != null && entity.Sd.SerdeInfo.Parameters.Count > 0)
                    {
                        foreach (string key in entity.Sd.SerdeInfo.Parameters.Keys)
                        {
                            delimiter = entity.Sd.SerdeInfo.Parameters[key];
                            if (!string.IsNullOrEmpty(delimiter) && delimiter.Length == 1)
                            {
                                delimiter = DelimiterToLiteral(delimiter);
                            }
                            serdeParams.AppendFormat("{0}: {1}", key, delimiter).AppendLine();
                        }
                        storageParams["SerDe Params"] = serdeParams.ToString();
                    }
                }

                if (entity.Sd.NumBuckets > 0)
                {
                    storageParams["Buckets"] = entity.Sd.NumBuckets.ToString();
                }
                if (entity.Sd.BucketCols != null && entity.Sd.BucketCols.Count > 0)
                {
                    storageParams["Bucket Columns"] = string.Join(", ", entity.Sd.BucketCols.ToArray());
                }
            }

            return (storageParams.Count == 0) ? null : storageParams;
        }

        protected virtual Dictionary<string, string> GetStorageParams(thrift012.org.apache.hadoop.hive.metastore.api.Index entity)
        {
            Dictionary<string, string> storageParams = new Dictionary<string, string>();
            if (entity != null && entity.Parameters != null && entity.Parameters.Count > 0)
            {
                bool skip;
                foreach (string key in entity.Parameters.Keys)
                {
                    skip = string.Compare(key, "comment", true) == 0 || key.StartsWith("transient_");
                    if (!skip)
                    {
                        storageParams[key] = entity.Parameters[key];
                    }
                }

                if (!string.IsNullOrEmpty(entity.IndexHandlerClass))
                {
                    storageParams["Handler"] = entity.IndexHandlerClass;
                }
                if (!string.IsNullOrEmpty(entity.IndexTableName))
                {
                    storageParams["Index Table"] = entity.IndexTableName;
                }
                if (!string.IsNullOrEmpty(entity.Sd.Location))
                {
                    storageParams["Location"] = entity.Sd.Location;
                }
                if (!string.IsNullOrEmpty(entity.Sd.InputFormat))
                {
                    storageParams["Input Format"] = entity.Sd.InputFormat;
                }
                if (!string.IsNullOrEmpty(entity.Sd.OutputFormat))
                {
                    storageParams["Output Format"] = entity.Sd.OutputFormat;
                }
                if (entity.Sd.Compressed == true)
                {
                    storageParams["Compressed"] = "True";
                }
            }
            return (storageParams.Count == 0) ? null : storageParams;
        }

        protected virtual List<thrift012.org.apache.hadoop.hive.metastore.api.Table> GetDBObjects(long databaseID, string ownerMask, string nameMask)
        {
            List<thrift012.org.apache.hadoop.hive.metastore.api.Table> dbObjects = null;

            if (Thrift != null)
            {
                DatabaseInfo db = objectCache.GetDatabase(databaseID);
                if (db != null)
                {
                    List<string> tableNames = Thrift.get_all_tables(db.Name);
                    if (tableNames != null && tableNames.Count > 0)
                    {
                        // Apply the name mask
                        if (!string.IsNullOrEmpty(nameMask))
                        {
                            var modNameMask = nameMask.Replace('%', '*');
                            tableNames = tableNames.Where(tn => tn.FitsFileMask(modNameMask, true)).ToList();
                        }

                        if (tableNames != null && tableNames.Count > 0)
                        {
                            dbObjects = Thrift.get_table_objects_by_name(db.Name, tableNames);
                        }
                    }
                }
            }

            return dbObjects;
        }
        protected virtual List<DBObjectInfo> GetDBObjects(long databaseID, string ownerMask, string nameMask, NodeKind objType, bool getColumnCounts, VersionInfo version)
        {
            List<DBObjectInfo> schemaEntities = new List<DBObjectInfo>();

            List<thrift012.org.apache.hadoop.hive.metastore.api.Table> entities = GetDBObjects(databaseID, ownerMask, nameMask);

            if (entities != null)
            {
                long sequence = 0;
                bool match;
                SqlUtils.SqlStatementKind supportedDML = 0;
                foreach (thrift012.org.apache.hadoop.hive.metastore.api.Table entity in entities.OrderBy(t => t.TableName))
                {
                    match = false;
                    switch (objType)
                    {
                        case NodeKind.Database_Table:
                            match = (string.Compare(entity.TableType, "MANAGED_TABLE", true) == 0);
                            supportedDML = (SqlUtils.SqlStatementKind)(SqlUtils.DML_Kind_Select + SqlUtils.DML_Kind_Insert + SqlUtils.DML_Kind_Create); break;

                        case NodeKind.Database_ExternalTable:
                            match = (string.Compare(entity.TableType, "EXTERNAL_TABLE", true) == 0);
                            supportedDML = (SqlUtils.SqlStatementKind)(SqlUtils.DML_Kind_Select + SqlUtils.DML_Kind_Insert + SqlUtils.DML_Kind_Create); break;

                        case NodeKind.Database_View:
                            match = (string.Compare(entity.TableType, "VIRTUAL_VIEW", true) == 0);
                            supportedDML = (SqlUtils.SqlStatementKind)(SqlUtils.DML_Kind_Select + SqlUtils.DML_Kind_Create); break;

                    }

                    if (match)
                    {
                        long id = CalculateObjectID(databaseID, objType, sequence++);

                        string comment = string.Empty;
                        if (entity.Parameters != null)
                        {
                            entity.Parameters.TryGetValue("comment", out comment);
                        }

                        DBObjectInfo schemaEntity = new DBObjectInfo(id, entity.Owner, entity.DbName, entity.TableName, comment);
                        schemaEntity.ColumnCount = ((entity.Sd.Cols == null) ? 0 : entity.Sd.Cols.Count) + ((entity.PartitionKeys == null) ? 0 : entity.PartitionKeys.Count);
                        schemaEntity.OrganizeOnCount = (entity.Sd.SortCols == null) ? 0 : entity.Sd.SortCols.Count;
                        schemaEntity.StorageParams = GetStorageParams(entity);
                        schemaEntity.Properties = entity.Parameters;
                        schemaEntity.SupportedDML = supportedDML;

                        schemaEntity.Partitions = PopulatePartitionInternal(entity);

                        schemaEntities.Add(schemaEntity);
                    }
                }
            }

            return schemaEntities;
        }

        public override List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, ownerMask, nameMask, NodeKind.Database_Table, true, this.ServerVersion);
        }
        public override Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
        {
            Dictionary<long, PartitionInfo> partitions = new Dictionary<long, PartitionInfo>();

            if (tableID > 0)
            {
                DatabaseInfo db = GetDBFromObjectID(tableID);
                if (db != null)
                {
                    DBObjectInfo entity = GetObjectFromObjectID(tableID);
                    if (entity != null && entity.Partitions != null)
                    {
                        // 32767 as shorts are 16 bits. Short will hold signed 16-bit values from -32768 to 32767 inclusive.
                        // This assumption is based on the Thrift api - the get_partitions method signature -  that doesn't
                        // provide another constant or definition for the max here
                        var parts = Thrift.get_partitions(db.Name, entity.Name, Int16.MaxValue);
                        if (parts != null)
                        {
                            PartitionInfo ptt = new PartitionInfo(1, entity.Owner, string.Empty, entity.Name, string.Empty, PartitionType.Range);

                            if (parts.Count == 0)
                            {
                                ptt.Partition.Columns = entity.Partitions.Partition.Columns;
                                if (ptt.Partition.Columns != null)
                                {
                                    ptt.PartitionString = string.Join(", ", ptt.Partition.Columns.ToArray());
                                }
                            }
                            else
                            {
                                int pid = 1;
                                foreach (thrift012.org.apache.hadoop.hive.metastore.api.Partition part in parts)
                                {
                                    ptt.AddList(pid++, pid++, 0, entity.Partitions.Partition.Columns, string.Join(", ", part.Values.ToArray()), string.Empty, false, false, part.Sd.Location, string.Empty, part.Parameters, -1, (short)pid);
                                }
                            }

                            partitions[tableID] = ptt;
                        }
                    }
                }
            }
            else
            {
                DatabaseInfo db = LookupDB(DatabaseUtils.GetConnectionStringDBName(this.ConnectionString));
                if (db != null)
                {
                    List<thrift012.org.apache.hadoop.hive.metastore.api.Table> dbObjects = GetDBObjects(db.ID, string.Empty, string.Empty);
                    if (dbObjects != null && dbObjects.Count > 0)
                    {
                        foreach (var dbObject in dbObjects)
                        {
                            DBObjectInfo dbo = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, dbObject.TableName);
                            if (dbo != null && dbo.Partitions != null)
                            {
                                var parts = Thrift.get_partitions(db.Name, dbo.Name, Int16.MaxValue);
                                if (parts != null && parts.Count > 0)
                                {
                                    PartitionInfo ptt = new PartitionInfo(1, dbo.Owner, string.Empty, dbo.Name, string.Empty, PartitionType.Range);

                                    int pid = 1;
                                    foreach (thrift012.org.apache.hadoop.hive.metastore.api.Partition part in parts)
                                    {
                                        ptt.AddList(pid++, pid++, 0, dbo.Partitions.Partition.Columns, string.Join(", ", part.Values.ToArray()), string.Empty, false, false, part.Sd.Location, string.Empty, part.Parameters, -1, (short)pid);
                                    }

                                    partitions[dbo.ID] = ptt;
                                }
                            }
                        }
                    }
                }
            }

            return partitions;
        }
        private static PartitionInfo PopulatePartitionInternal(thrift012.org.apache.hadoop.hive.metastore.api.Table entity)
        {
            if (entity != null && entity.PartitionKeys != null && entity.PartitionKeys.Count > 0)
            {
                PartitionInfo ptt = new PartitionInfo(1, string.Empty, entity.DbName, entity.TableName, string.Empty, PartitionType.List);
                ptt.AddHash(1, 1, 1, entity.PartitionKeys.Select(p => p.Name).ToList(), string.Empty, false, false, string.Empty, string.Empty, null, -1, 1);

                return ptt;
            }

            return null;
        }

        public override PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
        {
            Dictionary<long, PartitionInfo> partitions = GetTablePartitions(tableID, version);

            if (partitions == null || !partitions.ContainsKey(tableID)) return null;

            return partitions[tableID];
        }
        public override List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, ownerMask, nameMask, NodeKind.Database_ExternalTable, true, this.ServerVersion);
        }
        public override List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, ownerMask, nameMask, NodeKind.Database_View, true, this.ServerVersion);
        }

        protected virtual List<ColumnInfo> GetEntityColumns(thrift012.org.apache.hadoop.hive.metastore.api.Table entity)
        {
            if (entity == null) return null;

            List<ColumnInfo> columns = new List<ColumnInfo>();
            int sequence = 0;

            foreach (FieldSchema entityColumn in entity.Sd.Cols)
            {
                AddColumn(entity, columns, ++sequence, entityColumn);
            }

            // The partition keys are columns of the table as well....
            // They are essentially always the table ending columns
            if (entity.PartitionKeys != null && entity.PartitionKeys.Count > 0)
            {
                foreach (var entityColumn in entity.PartitionKeys)
                {
                    AddColumn(entity, columns, ++sequence, entityColumn);
                }
            }

            return columns;
        }
        private static void AddColumn(thrift012.org.apache.hadoop.hive.metastore.api.Table entity, List<ColumnInfo> columns, int sequence, FieldSchema field)
        {
            int sortPosition = -1;
            if (entity.Sd.SortCols != null && entity.Sd.SortCols.Count > 0)
            {
                var sortCol = entity.Sd.SortCols.FirstOrDefault(o => o.Col == field.Name);
                if (sortCol != null)
                {
                    sortPosition = sortCol.OrderValue;
                }
            }
            ColumnInfo column = new ColumnInfo(field.Name, field.Type, false, string.Empty, field.Comment, -1, sequence, sortPosition, false, -1, -1);
            columns.Add(column);
        }

        public override Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
        {
            Dictionary<long, List<ColumnInfo>> columns = new Dictionary<long, List<ColumnInfo>>();

            if (Thrift != null)
            {
                if (objectID > 0)
                {
                    DatabaseInfo db = GetDBFromObjectID(objectID);
                    if (db != null)
                    {
                        DBObjectInfo dbObject = GetObjectFromObjectID(objectID);
                        if (dbObject != null)
                        {
                            thrift012.org.apache.hadoop.hive.metastore.api.Table table = Thrift.get_table(db.Name, dbObject.Name);
                            List<ColumnInfo> tableColumns = GetEntityColumns(table);
                            if (tableColumns != null)
                            {
                                columns[objectID] = tableColumns;
                            }
                        }
                    }
                }
                else
                {
                    DatabaseInfo db = LookupDB(DatabaseUtils.GetConnectionStringDBName(this.ConnectionString));
                    if (db != null)
                    {
                        List<thrift012.org.apache.hadoop.hive.metastore.api.Table> entities = GetDBObjects(db.ID, string.Empty, string.Empty);
                        if (entities != null && entities.Count > 0)
                        {
                            foreach (var entity in entities)
                            {
                                DBObjectInfo dbo = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, entity.TableName);
                                if (dbo != null)
                                {
                                    List<ColumnInfo> entityColumns = GetEntityColumns(entity);
                                    if (entityColumns != null)
                                    {
                                        columns[dbo.ID] = entityColumns;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            return columns;
        }
        protected virtual List<IndexInfo> GetEntityIndexes(thrift012.org.apache.hadoop.hive.metastore.api.Table entity, DBObjectInfo schemaEntity)
        {
            List<IndexInfo> indexes = null;

            if (entity != null)
            {
                // 32767 as shorts are 16 bits. Short will hold signed 16-bit values from -32768 to 32767 inclusive.
                // This assumption is based on the Thrift api - the get_partitions method signature -  that doesn't
                // provide another constant or definition for the max here
                var hiveIndexes = this.Thrift.get_indexes(entity.DbName, entity.TableName, Int16.MaxValue);
                if (hiveIndexes != null && hiveIndexes.Count > 0)
                {
                    indexes = new List<IndexInfo>();
                    long id = 1;
                    foreach (var hiveIndex in hiveIndexes)
                    {
                        IndexInfo index = new IndexInfo(id, hiveIndex.IndexName, false, false, string.Empty, string.Empty, hiveIndex.IndexTableName, string.Empty);

                        index.StorageOptions = GetStorageParams(hiveIndex);

                        int position = 1;
                        foreach (var col in hiveIndex.Sd.Cols)
                        {
                            PKColumnInfo column = new PKColumnInfo(schemaEntity.ID, position, hiveIndex.IndexName, col.Name, string.Empty, string.Empty, id, false, false);
                            index.Columns.Add(column);
                            position++;
                        }

                        indexes.Add(index);
                        id++;
                    }
                }
            }

            return indexes;
        }

        public override Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<IndexInfo>> indexes = new Dictionary<long, List<IndexInfo>>();

            if (Thrift != null)
            {
                if (objectID > 0)
                {
                    DatabaseInfo db = GetDBFromObjectID(objectID);
                    if (db != null)
                    {
                        DBObjectInfo dbObject = GetObjectFromObjectID(objectID);
                        if (dbObject != null)
                        {
                            thrift012.org.apache.hadoop.hive.metastore.api.Table table = Thrift.get_table(db.Name, dbObject.Name);
                            List<IndexInfo> tableIndexes = GetEntityIndexes(table, dbObject);
                            if (tableIndexes != null)
                            {
                                indexes[objectID] = tableIndexes;
                            }
                        }
                    }
                }
                else
                {
                    DatabaseInfo db = LookupDB(DatabaseUtils.GetConnectionStringDBName(this.ConnectionString));
                    if (db != null)
                    {
                        List<thrift012.org.apache.hadoop.hive.metastore.api.Table> entities = GetDBObjects(db.ID, string.Empty, string.Empty);
                        if (entities != null && entities.Count > 0)
                        {
                            foreach (var entity in entities)
                            {
                                DBObjectInfo dbo = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, entity.TableName);
                                if (dbo != null)
                                {
                                    List<IndexInfo> entityIndexes = GetEntityIndexes(entity, dbo);
                                    if (entityIndexes != null)
                                    {
                                        indexes[dbo.ID] = entityIndexes;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return indexes;
        }
    }
}
