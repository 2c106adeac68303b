/*
 * Caches database schema metadata for one server: the database list, per-database lists of objects
 * grouped by node kind, and per-database maps from object ID to column names. Each public Get
 * method reads the cache through one of the two private indexers; on a miss it either loads at
 * once through a schema helper built from the connection string, or starts a thread that loads and
 * stores the same data for a later call. Every load ends in Set or SetColumns, which replace a
 * whole list at once. A null entry reads the same as one never loaded, so Remove and RemoveColumns
 * make the next Get reload. Background loads are counted in a static thread list shared by all
 * instances, which caps how many run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    public class ObjectCache
    {
        /// <summary>
        /// One kind's cached objects for one database. Every Add* method builds a new instance and
        /// fills it before handing it to Set, so a stored list is only replaced as a whole or
        /// shrunk by the per-object Remove.
        /// </summary>
        private class ObjectListInfo : List<SchemaEntities.OwnedNamedObject>
        {
            /// <summary>
            /// Set from ObjectCacheManager.GetServerName on the loading connection string, so it
            /// holds that server name rather than a database name.
            /// </summary>
            public string DB { get; private set; }

            public ObjectListInfo(string db)
            {
                this.DB = db;
            }
        }

        /// <summary>
        /// Per-database map from node kind to its object list. A kind that is missing and a kind
        /// mapped to null both read as not loaded through the indexer.
        /// </summary>
        private class ObjectList : Dictionary<NodeKind, ObjectListInfo>
        {
        }

        /// <summary>
        /// Per-database map from object ID to that object's column names, filled in one pass by
        /// DoGetColumns.
        /// </summary>
        private class ColumnList : Dictionary<long, List<string>>
        {
        }

        public string Server { get; private set; }
        /// <summary>
        /// Changed without locking and with no lower bound: calling Release more often than AddRef
        /// drives it below zero, and Release only returns the new count.
        /// </summary>
        private int refCount = 0;
        /// <summary>
        /// Keys are stored lower-cased by SetProperty and looked up lower-cased by GetProperty, so
        /// property names match regardless of case.
        /// </summary>
        private Dictionary<string, object> properties = new Dictionary<string, object>();
        /// <summary>
        /// The same list object is handed out by GetDatabases and Databases, so callers see later
        /// additions and clears.
        /// </summary>
        private List<SchemaEntities.DatabaseInfo> databases = new List<SchemaEntities.DatabaseInfo>();
        /// <summary>
        /// Keyed by database ID. Each per-database ObjectList is created once under a lock on this
        /// dictionary and is then locked on its own for reads and writes.
        /// </summary>
        private Dictionary<long, ObjectList> entities = new Dictionary<long, ObjectList>();
        /// <summary>
        /// Keyed by database ID. Each value is replaced as a whole by SetColumns; null means the
        /// columns must be loaded again.
        /// </summary>
        private Dictionary<long, ColumnList> columns = new Dictionary<long, ColumnList>();

        public ObjectCache(string server)
        {
            this.Server = server;
        }

        public void AddRef()
        {
            this.refCount++;
        }

        public int Release()
        {
            this.refCount--;
            return this.refCount;
        }

        public void Clear()
        {
            this.databases.Clear();
            this.entities.Clear();
            this.columns.Clear();
            this.properties.Clear();
        }

        /// <summary>
        /// Registers a database, matching it first by a positive ID and then by name. A new entry
        /// with ID 0 gets one more than the highest ID held. A repeat listing with ID 0 takes the
        /// ID already held. A repeat with a nonzero ID is neither added nor changed.
        /// </summary>
        public void AddDatabase(SchemaEntities.DatabaseInfo db, bool ignoreCase)
        {
            SchemaEntities.DatabaseInfo existing = null;

            // IDs of 0 or below are never looked up, so such a database can only be matched by
            // name. A negative ID that matches no name is added unchanged.
            if (db.ID > 0)
            {
                existing = GetDatabase(db.ID);
            }

            if (existing == null)
            {
                existing = GetDatabase(db.Name, ignoreCase);
            }

            if (existing == null)
            {
                if (db.ID == 0)
                {
                    // Example: if the cache holds IDs 1 and 4, a new database with ID 0 gets 5.
                    // Gaps are not reused.
                    if (this.databases.Count > 0)
                    {
                        db.ID = this.databases.Max(d => d.ID) + 1;
                    }
                    else
                    {
                        db.ID = 1;
                    }
                }

                this.databases.Add(db);
            }
            else if (db.ID == 0)
            {
                // listed again: it takes the ID the cache knows it by
                db.ID = existing.ID;
            }
        }

        /// <summary>
        /// Returns the first database with that ID, or null if none has it.
        /// </summary>
        public SchemaEntities.DatabaseInfo GetDatabase(long databaseID)
        {
            return this.databases.FirstOrDefault(d => d.ID == databaseID);
        }

        /// <summary>
        /// Fills the database list from the server only while it is empty, then returns the live
        /// list. If the helper returns null, the cache is left unchanged. If it returns an empty
        /// list, the cache stays empty and the next call queries the server again.
        /// </summary>
        public List<SchemaEntities.DatabaseInfo> GetDatabases(string connectionString)
        {
            if (this.databases.Count == 0)
            {
                // The helper is disposed as soon as the list is read. Only the swap of the
                // contents below is done under the lock.
                using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
                {
                    List<SchemaEntities.DatabaseInfo> list = helper.GetDatabases(string.Empty, false);
                    if (list != null)
                    {
                        // Clear and AddRange run together under the lock, so another locker of
                        // this list never sees it half refilled.
                        lock (this.databases)
                        {
                            this.databases.Clear();
                            this.databases.AddRange(list);
                        }
                    }
                }
            }

            return this.databases;
        }

        public List<SchemaEntities.DatabaseInfo> Databases
        {
            get { return this.databases; }
        }

        /// <summary>
        /// String.Compare with the ignoreCase flag compares in the current culture. Two null names
        /// compare equal, so a null databaseName matches a database whose Name is null.
        /// </summary>
        public SchemaEntities.DatabaseInfo GetDatabase(string databaseName, bool ignoreCase)
        {
            return this.databases.FirstOrDefault(d => String.Compare(d.Name, databaseName, ignoreCase) == 0);
        }

        /// <summary>
        /// Forgets every loaded object list and column map of one database, so the next Get for it
        /// reloads. The database entry in the database list is kept. Any exception is logged and
        /// not rethrown.
        /// </summary>
        public void Clear(long databaseID)
        {
            try
            {
                if (this.entities.ContainsKey(databaseID))
                {
                    this.entities.Remove(databaseID);
                }

                if (this.columns.ContainsKey(databaseID))
                {
                    this.columns.Remove(databaseID);
                }
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
        }

        /// <summary>
        /// Reads one kind's list for a database under that database's lock. It returns null when
        /// the database or kind has no entry, or when the entry was set to null by Remove.
        /// </summary>
        private ObjectListInfo this[long databaseID, NodeKind kind]
        {
            get
            {
                ObjectListInfo list = null;
                ObjectList db = null;

                if (this.entities.TryGetValue(databaseID, out db) && (db != null))
                {
                    lock(db)
                    {
                        db.TryGetValue(kind, out list);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Returns the column names for one object, or null. Because the second parameter here is a
        /// long, a call such as this[dbID, 42L] resolves to this indexer and a NodeKind argument
        /// resolves to the other one.
        /// </summary>
        private List<string> this[long databaseID, long objectID]
        {
            get
            {
                List<string> list = null;
                ColumnList db = null;

                if (this.columns.TryGetValue(databaseID, out db) && (db != null))
                {
                    lock (db)
                    {
                        db.TryGetValue(objectID, out list);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Stores or replaces the list for one kind of a database. A null list marks the kind as
        /// not loaded.
        /// </summary>
        private void Set(long databaseID, NodeKind kind, ObjectListInfo list)
        {
            ObjectList db = null;
            // The loads run on threads of their own: two of them must not both add a database's list.
            lock (this.entities)
            {
                this.entities.TryGetValue(databaseID, out db);

                if (db == null)
                {
                    db = new ObjectList();
                    this.entities[databaseID] = db;
                }
            }

            // The outer lock is already released here. Writes to one database's kinds are
            // serialised by locking its own map, so loads for different databases do not wait on
            // each other.
            lock(db)
            {
                db[kind] = list;
            }
        }

        /// <summary>
        /// Replaces the whole column map of a database in one step. Passing null makes the next
        /// GetColumns load the columns again.
        /// </summary>
        private void SetColumns(long databaseID, ColumnList list)
        {
            lock (this.columns)
            {
                this.columns[databaseID] = list;
            }
        }

        /// <summary>
        /// Marks a kind as not loaded. The kind is stored exactly as passed, without the plural
        /// conversion that the per-object Remove applies.
        /// </summary>
        public void Remove(long databaseID, NodeKind kind)
        {
            Set(databaseID, kind, null);
            // For these table and view kinds the whole database's column map is also dropped, not
            // just the columns of one object. Any other kind leaves the columns cached.
            switch(kind)
            {
                case NodeKind.Table:
                case NodeKind.SystemTable:
                case NodeKind.ExternalTable:
                case NodeKind.ManagementTable:
                case NodeKind.View:
                case NodeKind.SystemView:
                case NodeKind.ManagementView:
                    this.RemoveColumns(databaseID);
                    break;

            }
        }

        /// <summary>
        /// Deletes one object from its kind's cached list, leaving the rest of the list loaded.
        /// Nothing happens if the database, the kind or the object is not cached.
        /// </summary>
        public void Remove(long databaseID, NodeKind kind, string owner, string schema, string name)
        {
            ObjectList db = null;
            this.entities.TryGetValue(databaseID, out db);

            if (db != null)
            {
                lock (db)
                {
                    ObjectListInfo list = null;
                    // The kind is turned into its plural form first, because lists are filed under
                    // the kind that Get* was called with.
                    db.TryGetValue(NodeTag.GetPluralKind(kind), out list);

                    if (list != null)
                    {
                        // Owner, schema and name must all match exactly with case, and two nulls
                        // count as equal. Only the first matching object is removed.
                        SchemaEntities.OwnedNamedObject obj = list.FirstOrDefault(o => 
                            String.Compare(o.Owner, owner, false) == 0 
                            && String.Compare(o.Schema, schema, false) == 0
                            && String.Compare(o.Name, name, false) == 0);

                        if (obj != null)
                        {
                            list.Remove(obj);
                        }
                    }
                }
            }
        }

        public void RemoveColumns(long databaseID)
        {
            SetColumns(databaseID, null);
        }

        /// <summary>
        /// Returns one object's column names from the cache, loading the whole database's column
        /// map on a miss. With async set, a miss starts a background load and returns null; the
        /// caller must ask again later.
        /// </summary>
        public List<string> GetColumns(long databaseID, long objectID, string connectionString, bool async, VersionInfo version)
        {
            List<string> list = this[databaseID, objectID];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, NodeKind.Columns, NodeKind.Columns, connectionString, version);
                }
                else
                {
                    // A synchronous load fills every object of the database at once. The requested
                    // object can still read as null if the server returned no columns for it.
                    DoGetColumns(databaseID, connectionString, version);
                    list = this[databaseID, objectID];
                }
            }

            return list;
        }

        /// <summary>
        /// Every load opens its own helper on the connection string as returned by
        /// DatabaseUtils.GetConnectionStringNoPooling and disposes it when done. A null helper is
        /// returned as is.
        /// </summary>
        private static ISchemaHelper CreateSchemaHelper(string connectionString)
        {
            ISchemaHelper helper = Utilities.CreateSchemaHelper(DatabaseUtils.GetConnectionStringNoPooling(connectionString));

            if (helper != null)
            {
                // Set to 120 on every helper so that all loads in this class share one command
                // timeout.
                helper.CommandTimeout = 120;
            }

            return helper;
        }

        /// <summary>
        /// Loads the columns of all objects in one call and keeps only the column names. Returns
        /// the new map, which is also stored for databaseID.
        /// </summary>
        public Dictionary<long, List<string>> DoGetColumns(long databaseID, string connectionString, VersionInfo version)
        {
            ColumnList columns = new ColumnList();

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                // The helper is called with -1 instead of databaseID; the result is keyed by
                // object ID.
                Dictionary<long, List<SchemaEntities.ColumnInfo>> list = helper.GetColumns(-1, version);
               
                if (null != list)
                {
                    foreach (long objectID in list.Keys)
                    { 
                        // Example: an entry for object 17 holding column infos named "id" and
                        // "name" becomes 17 → ["id", "name"].
                        columns[objectID] = new List<string>(list[objectID].Select(c=>c.name).ToList());
                    }
                }

                // The map is stored even when the helper returned null, so the database then holds
                // an empty map. Each object ID missing from the map still reads as null, so a
                // later GetColumns for it loads the whole map again.
                SetColumns(databaseID, columns);
            }

            return columns;
        }

        /// <summary>
        /// Looks up one cached object by ID within the plural form of objectType. It returns null
        /// if that kind is not loaded. It never loads anything from the server.
        /// </summary>
        public SchemaEntities.DBObjectInfo FindDBObject(long databaseID, NodeKind objectType, long objectID)
        {
            ObjectList db = null;

            if (this.entities.TryGetValue(databaseID, out db) && (db != null))
            {
                lock (db)
                {
                    ObjectListInfo list = null;
                    objectType = NodeTag.GetPluralKind(objectType);
                    if (db.TryGetValue(objectType, out list) && (list != null))
                    {
                        switch(objectType)
                        {
                            // Procedures are matched on ProcedureInfo.ID and returned as a new
                            // DBObjectInfo that carries the description. Changing the result does
                            // not touch the cache.
                            case NodeKind.SPs:
                                if (list.Count > 0)
                                {
                                    SchemaEntities.OwnedNamedObject obj = list.FirstOrDefault(o => (o as SchemaEntities.ProcedureInfo).ID == objectID);
                                    if ((obj != null) && (obj is SchemaEntities.ProcedureInfo))
                                    {
                                        return new SchemaEntities.DBObjectInfo(objectID, obj.Owner, obj.Schema, obj.Name, (obj as SchemaEntities.ProcedureInfo).Description);
                                    }
                                }
                                break;

                            // Every other plural kind returns the cached instance itself, so
                            // changes made by the caller show up in the cache.
                            default:
                                if (list.Count > 0)
                                {
                                    SchemaEntities.OwnedNamedObject obj = list.FirstOrDefault(o => (o as SchemaEntities.DBObjectInfo).ID == objectID);
                                    if ((obj != null) && (obj is SchemaEntities.DBObjectInfo))
                                    {
                                        return (obj as SchemaEntities.DBObjectInfo);
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up an object by name across every loaded kind of the database. Owner and schema
        /// act as wildcards when null or empty, and the name is compared without regard to case. It
        /// never loads anything.
        /// </summary>
        public SchemaEntities.DBObjectInfo FindDBObject(long databaseID, string owner, string schema, string name)
        {
            ObjectList db = null;

            if (this.entities.TryGetValue(databaseID, out db) && (db != null) && (db.Count > 0))
            {
                lock (db)
                {
                    // Lists are tried in the dictionary's enumeration order, so when two kinds
                    // hold the same name, that order decides which one is returned.
                    foreach (ObjectListInfo list in db.Values)
                    {
                        if ((list != null) && (list.Count > 0))
                        {
                            SchemaEntities.OwnedNamedObject obj = list.FirstOrDefault(o =>
                            {
                                // Example: owner "" with schema "dbo" and name "ORDERS" matches an
                                // object dbo.Orders of any owner. Owner and schema, when given,
                                // must match exactly with case.
                                return (o != null) && (String.IsNullOrEmpty(owner) || (o.Owner == owner))
                                    && (String.IsNullOrEmpty(schema) || (o.Schema == schema))
                                    && (String.Compare(o.Name, name, true) == 0);
                            });
                            // If the first name match in a list is not a DBObjectInfo, the search
                            // moves on to the next kind's list without looking further in this
                            // one.
                            if ((obj != null) && (obj is SchemaEntities.DBObjectInfo))
                            {
                                return (obj as SchemaEntities.DBObjectInfo);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the objects of one kind from the cache, loading them on a miss. The kind is the
        /// cache key and objType picks the helper query. A cache hit returns a new list of the
        /// cached objects. An async miss returns null. A synchronous miss returns the freshly
        /// loaded list, or null if loading failed.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetDBObjects(long databaseID, NodeKind kind, NodeKind objType, string connectionString, bool async = false, VersionInfo version = null)
        {
            List<SchemaEntities.DBObjectInfo> objectCollection = null;
            ObjectListInfo list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, objType, connectionString, version);
                }
                else
                {
                    // On this path the caller gets the list the helper produced, while the cache
                    // keeps its own copy made by AddDBObjects.
                    objectCollection = DoGetDBObjects(databaseID, kind, objType, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            // Every cached element must be a DBObjectInfo: the foreach cast throws
            // InvalidCastException on anything else. The elements themselves are shared with the
            // cache, not cloned.
            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.DBObjectInfo>();
                foreach (SchemaEntities.DBObjectInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Queries the server for one object type and caches the result under kind. Any exception,
        /// including one from the helper, is logged and gives null, which leaves the kind not
        /// loaded.
        /// </summary>
        private List<SchemaEntities.DBObjectInfo> DoGetDBObjects(long databaseID, NodeKind kind, NodeKind objType, string connectionString, VersionInfo version)
        {
            List<SchemaEntities.DBObjectInfo> objectCollection = null;

            try
            {
                using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
                {
                    // Dispatch is on the singular objType. A type not listed here leaves the
                    // result null, so nothing is cached and the method returns null.
                    switch (objType)
                    {
                        case NodeKind.Table:
                            objectCollection = helper.GetTables(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.SystemTable:
                            objectCollection = helper.GetSystemTables(databaseID, string.Empty, string.Empty, version);
                            break;

                        case NodeKind.ExternalTable:
                            objectCollection = helper.GetExternalTables(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.ManagementTable:
                            objectCollection = helper.GetManagementTables(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.View:
                            objectCollection = helper.GetViews(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.MaterializedView:
                            objectCollection = helper.GetMaterializedViews(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.SystemView:
                            objectCollection = helper.GetSystemViews(databaseID, string.Empty, string.Empty, true, version);
                            break;

                        case NodeKind.ManagementView:
                            objectCollection = helper.GetManagementViews(databaseID, string.Empty, string.Empty, true, version);
                            break;
                    }

                    // Done inside the using block, after the query and before the helper is
                    // disposed. A null result is ignored by AddDBObjects.
                    AddDBObjects(databaseID, kind, objectCollection, connectionString);
                }
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }

            return objectCollection;
        }

        /// <summary>
        /// Copies the objects into a new ObjectListInfo stamped with the server name and stores it
        /// as the kind's list, replacing any earlier one. A null list changes nothing.
        /// </summary>
        public void AddDBObjects(long databaseID, NodeKind kind, List<SchemaEntities.DBObjectInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same read-or-load pattern as GetDBObjects, with the kind used both as the cache key and
        /// as the async dispatch kind. Every cached element must be a SynonymInfo.
        /// </summary>
        public List<SchemaEntities.SynonymInfo> GetSynonyms(long databaseID, NodeKind kind, string connectionString, bool async = false, VersionInfo version = null)
        {
            List<SchemaEntities.SynonymInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, version);
                }
                else
                {
                    objectCollection = DoGetSynonyms(databaseID, kind, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.SynonymInfo>();
                foreach (SchemaEntities.SynonymInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Always returns a list: it is empty when nothing is cached yet or when only a background
        /// load was started. The entries are the cached synonym instances themselves.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetSynonymsAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            List<SchemaEntities.SynonymInfo> syns = GetSynonyms(databaseID, kind, connectionString, async, version);
            List<SchemaEntities.DBObjectInfo> dbObjects = new List<SchemaEntities.DBObjectInfo>();

            if (syns != null)
            {
                foreach (SchemaEntities.DBObjectInfo obj in syns)
                {
                    dbObjects.Add(obj);
                }
            }

            return dbObjects;
        }

        /// <summary>
        /// The helper call receives only the version; the result is still filed under the given
        /// database ID. Exceptions are not caught here; on the async path DoGetDBObjectsAsync logs
        /// them.
        /// </summary>
        private List<SchemaEntities.SynonymInfo> DoGetSynonyms(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            List<SchemaEntities.SynonymInfo> objectCollection = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                objectCollection = helper.GetSynonyms(version);
                AddSynonyms(databaseID, kind, objectCollection, connectionString);
            }

            return objectCollection;
        }

        private void AddSynonyms(long databaseID, NodeKind kind, List<SchemaEntities.SynonymInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same pattern as GetSynonyms. Operator loads take no version, so null is passed to the
        /// background request.
        /// </summary>
        public List<SchemaEntities.OperatorInfo> GetOperators(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            List<SchemaEntities.OperatorInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, null);
                }
                else
                {
                    objectCollection = DoGetOperators(databaseID, kind, connectionString);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.OperatorInfo>();
                foreach (SchemaEntities.OperatorInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Loads all operators through the helper and caches them under kind. A null result leaves
        /// the kind not loaded.
        /// </summary>
        private List<SchemaEntities.OperatorInfo> DoGetOperators(long databaseID, NodeKind kind, string connectionString)
        {
            List<SchemaEntities.OperatorInfo> objectCollection = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                objectCollection = helper.GetOperators();
                AddOperators(databaseID, kind, objectCollection, connectionString);
            }

            return objectCollection;
        }

        private void AddOperators(long databaseID, NodeKind kind, List<SchemaEntities.OperatorInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same pattern as GetOperators, for data types. A background load is started with a null
        /// version.
        /// </summary>
        public List<SchemaEntities.DataTypeInfo> GetDataTypes(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            List<SchemaEntities.DataTypeInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, null);
                }
                else
                {
                    objectCollection = DoGetDataTypes(databaseID, kind, connectionString);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.DataTypeInfo>();
                foreach (SchemaEntities.DataTypeInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Loads all data types through the helper and caches them under kind.
        /// </summary>
        private List<SchemaEntities.DataTypeInfo> DoGetDataTypes(long databaseID, NodeKind kind, string connectionString)
        {
            List<SchemaEntities.DataTypeInfo> objectCollection = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                objectCollection = helper.GetDataTypes();
                AddDataTypes(databaseID, kind, objectCollection, connectionString);
            }

            return objectCollection;
        }

        private void AddDataTypes(long databaseID, NodeKind kind, List<SchemaEntities.DataTypeInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same read-or-load pattern, for sequences. Every cached element must be a SequenceInfo.
        /// </summary>
        public List<SchemaEntities.SequenceInfo> GetSequences(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            List<SchemaEntities.SequenceInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, version);
                }
                else
                {
                    objectCollection = DoGetSequences(databaseID, kind, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.SequenceInfo>();
                foreach (SchemaEntities.SequenceInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Always returns a list, empty while nothing is cached. It holds the cached sequence
        /// instances themselves.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetSequencesAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            List<SchemaEntities.SequenceInfo> syns = GetSequences(databaseID, kind, connectionString, async, version);
            List<SchemaEntities.DBObjectInfo> dbObjects = new List<SchemaEntities.DBObjectInfo>();

            if (syns != null)
            {
                foreach (SchemaEntities.DBObjectInfo obj in syns)
                {
                    dbObjects.Add(obj);
                }
            }

            return dbObjects;
        }

        private List<SchemaEntities.SequenceInfo> DoGetSequences(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            List<SchemaEntities.SequenceInfo> objectCollection = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                // Unlike synonyms, operators and data types, the sequence query is given the
                // database ID.
                objectCollection = helper.GetSequences(databaseID, version);
                AddSequences(databaseID, kind, objectCollection, connectionString);
            }

            return objectCollection;
        }

        private void AddSequences(long databaseID, NodeKind kind, List<SchemaEntities.SequenceInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Always loads synchronously on a miss and returns a list, never null. The order is the
        /// dictionary's value order.
        /// </summary>
        public List<SchemaEntities.ProcedureInfo> GetSPObjectsAsList(long databaseID, NodeKind kind, string connectionString)
        {
            List<SchemaEntities.ProcedureInfo> list = new List<SchemaEntities.ProcedureInfo>();
            Dictionary<long, SchemaEntities.ProcedureInfo> dict = GetSPObjects(databaseID, kind, connectionString, false);

            if (dict != null)
            {
                list.AddRange(dict.Values);
            }

            return list;
        }

        /// <summary>
        /// Procedure-like objects are returned keyed by ID. A cache hit builds a new dictionary
        /// from the cached list; an async miss returns null; a synchronous miss returns the
        /// helper's dictionary.
        /// </summary>
        public Dictionary<long, SchemaEntities.ProcedureInfo> GetSPObjects(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            Dictionary<long, SchemaEntities.ProcedureInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, null);
                }
                else
                {
                    objectCollection = DoGetSPs(databaseID, kind, connectionString);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new Dictionary<long, SchemaEntities.ProcedureInfo>();
                // If two cached entries share an ID, the later one overwrites the earlier: entries
                // A(5) and B(5) leave only B under key 5.
                foreach (SchemaEntities.ProcedureInfo o in list)
                {
                    objectCollection[o.ID] = o;
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Builds a new DBObjectInfo for each procedure, so the result never shares objects with
        /// the cache. It is empty when nothing is loaded yet.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetSPsAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            Dictionary<long, SchemaEntities.ProcedureInfo> objectCollection = GetSPObjects(databaseID, kind, connectionString, async);
            List<SchemaEntities.DBObjectInfo> list = new List<SchemaEntities.DBObjectInfo>();

            if (objectCollection != null)
            { 
                foreach (SchemaEntities.ProcedureInfo obj in objectCollection.Values)
                {
                    list.Add(new SchemaEntities.DBObjectInfo(obj.ID, obj.Owner, obj.Schema, obj.Name, obj.Description));
                }
            }

            return list;
        }

        /// <summary>
        /// Picks the helper query from kind. Its return value is what gets cached and returned. A
        /// kind not listed leaves it null, so nothing is cached.
        /// </summary>
        private Dictionary<long, SchemaEntities.ProcedureInfo> DoGetSPs(long databaseID, NodeKind kind, string connectionString)
        {
            Dictionary<long, SchemaEntities.ProcedureInfo> count = null;
            Dictionary<long, SchemaEntities.ProcedureInfo> list = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                switch (kind)
                {
                    case NodeKind.SPs:
                        count = helper.GetSPsDefinitions(-1, false, ref list);
                        break;

                    case NodeKind.SystemSPs:
                        count = helper.GetSystemSPsDefinitions(-1, false, ref list);
                        break;

                    case NodeKind.SystemTableFunctions:
                        count = helper.GetSystemTableFunctions(-1, false, ref list);
                        break;

                    case NodeKind.SystemScalarFunctions:
                        count = helper.GetSystemScalarFunctions(-1, false, ref list);
                        break;

                    case NodeKind.TableFunctions:
                        count = helper.GetTableFunctions(-1, false, ref list);
                        break;

                    case NodeKind.ScalarFunction:
                        count = helper.GetScalarFunctions(-1, false, ref list);
                        break;
                }

                AddSPObjects(databaseID, kind, count, connectionString);
            }

            return count;
        }

        /// <summary>
        /// Flattens the ID-keyed dictionary into an ObjectListInfo. Keys are dropped; GetSPObjects
        /// rebuilds them from each object's ID.
        /// </summary>
        private void AddSPObjects(long databaseID, NodeKind kind, Dictionary<long, SchemaEntities.ProcedureInfo> dict, string connectionString)
        {
            if (dict != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in dict.Values)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Synchronous counterpart of GetUDFObjects that returns a list, empty rather than null
        /// when nothing is found.
        /// </summary>
        public List<SchemaEntities.UDFInfo> GetUDFObjectsAsList(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            List<SchemaEntities.UDFInfo> list = new List<SchemaEntities.UDFInfo>();
            Dictionary<long, SchemaEntities.UDFInfo> dict = GetUDFObjects(databaseID, kind, connectionString, false, version);

            if (dict != null)
            {
                list.AddRange(dict.Values);
            }

            return list;
        }

        /// <summary>
        /// Same ID-keyed read-or-load pattern as GetSPObjects, for user-defined and window
        /// functions. Later duplicates of an ID overwrite earlier ones.
        /// </summary>
        public Dictionary<long, SchemaEntities.UDFInfo> GetUDFObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.UDFInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, version);
                }
                else
                {
                    objectCollection = DoGetUDFs(databaseID, kind, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new Dictionary<long, SchemaEntities.UDFInfo>();
                foreach (SchemaEntities.UDFInfo o in list)
                {
                    objectCollection[o.ID] = o;
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Copies each function into a new DBObjectInfo with its description, so the result never
        /// shares objects with the cache.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetUDFsAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.UDFInfo> objectCollection = GetUDFObjects(databaseID, kind, connectionString, async, version);
            List<SchemaEntities.DBObjectInfo> list = new List<SchemaEntities.DBObjectInfo>();

            if (objectCollection != null)
            {
                foreach (SchemaEntities.UDFInfo obj in objectCollection.Values)
                {
                    list.Add(new SchemaEntities.DBObjectInfo(obj.ID, obj.Owner, obj.Schema, obj.Name, obj.Description));
                }
            }

            return list;
        }

        /// <summary>
        /// Only UDFs and WindowFunctions have a query. Any other kind yields null, and nothing is
        /// cached.
        /// </summary>
        private Dictionary<long, SchemaEntities.UDFInfo> DoGetUDFs(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.UDFInfo> dict = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                switch (kind)
                {
                    case NodeKind.UDFs:
                        dict = helper.GetUDFsDefinitions(-1, false, version);
                        break;

                    case NodeKind.WindowFunctions:
                        dict = helper.GetWindowFunctionsDefinitions(-1, false, version);
                        break;
                }

                AddUDFObjects(databaseID, kind, dict, connectionString);
            }

            return dict;
        }

        /// <summary>
        /// Stores the dictionary's values as the kind's list, replacing any earlier one. A null
        /// dictionary changes nothing.
        /// </summary>
        private void AddUDFObjects(long databaseID, NodeKind kind, Dictionary<long, SchemaEntities.UDFInfo> dict, string connectionString)
        {
            if (dict != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in dict.Values)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same ID-keyed read-or-load pattern, for libraries. Every cached element must be a
        /// LibraryInfo.
        /// </summary>
        public Dictionary<long, SchemaEntities.LibraryInfo> GetLibraryObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.LibraryInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, version);
                }
                else
                {
                    objectCollection = DoGetLibs(databaseID, kind, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new Dictionary<long, SchemaEntities.LibraryInfo>();
                foreach (SchemaEntities.LibraryInfo o in list)
                {
                    objectCollection[o.ID] = o;
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Always returns a list, empty when nothing is loaded yet or a background load was only
        /// started.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetLibrariesAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.LibraryInfo> objectCollection = GetLibraryObjects(databaseID, kind, connectionString, async, version);
            List<SchemaEntities.DBObjectInfo> list = new List<SchemaEntities.DBObjectInfo>();

            if (objectCollection != null)
            {
                foreach (SchemaEntities.UDFInfo obj in objectCollection.Values)
                {
                    list.Add(new SchemaEntities.DBObjectInfo(obj.ID, obj.Owner, obj.Schema, obj.Name, obj.Description));
                }
            }

            return list;
        }

        /// <summary>
        /// Every library kind uses the same helper query. The result is cached under whatever kind
        /// was passed.
        /// </summary>
        private Dictionary<long, SchemaEntities.LibraryInfo> DoGetLibs(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.LibraryInfo> dict = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
               dict = helper.GetLibrariesDefinitions(-1, false, version);
               AddLibraryObjects(databaseID, kind, dict, connectionString);
            }

            return dict;
        }

        private void AddLibraryObjects(long databaseID, NodeKind kind, Dictionary<long, SchemaEntities.LibraryInfo> dict, string connectionString)
        {
            if (dict != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in dict.Values)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Synchronous list form of GetAggregateObjects. It never returns null.
        /// </summary>
        public List<SchemaEntities.AggregateInfo> GetAggregateObjectsAsList(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            List<SchemaEntities.AggregateInfo> list = new List<SchemaEntities.AggregateInfo>();
            Dictionary<long, SchemaEntities.AggregateInfo> dict = GetAggregateObjects(databaseID, kind, connectionString, false, version);

            if (dict != null)
            {
                list.AddRange(dict.Values);
            }

            return list;
        }

        /// <summary>
        /// Same ID-keyed read-or-load pattern, for aggregates. Every cached element must be an
        /// AggregateInfo.
        /// </summary>
        public Dictionary<long, SchemaEntities.AggregateInfo> GetAggregateObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.AggregateInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, version);
                }
                else
                {
                    objectCollection = DoGetAggregates(databaseID, kind, connectionString, version);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new Dictionary<long, SchemaEntities.AggregateInfo>();
                foreach (SchemaEntities.AggregateInfo o in list)
                {
                    objectCollection[o.ID] = o;
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Always returns a list, empty when nothing is loaded yet.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetAggregatesAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.AggregateInfo> objectCollection = GetAggregateObjects(databaseID, kind, connectionString, async, version);
            List<SchemaEntities.DBObjectInfo> list = new List<SchemaEntities.DBObjectInfo>();

            if (objectCollection != null)
            {
                foreach (SchemaEntities.UDFInfo obj in objectCollection.Values)
                {
                    list.Add(new SchemaEntities.DBObjectInfo(obj.ID, obj.Owner, obj.Schema, obj.Name, obj.Description));
                }
            }

            return list;
        }

        private Dictionary<long, SchemaEntities.AggregateInfo> DoGetAggregates(long databaseID, NodeKind kind, string connectionString, VersionInfo version)
        {
            Dictionary<long, SchemaEntities.AggregateInfo> dict = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                dict = helper.GetAggregatesDefinitions(-1, false, version);
                AddAggregateObjects(databaseID, kind, dict, connectionString);
            }

            return dict;
        }

        /// <summary>
        /// Public like AddDBObjects, so callers can also fill the aggregate list directly without a
        /// server query. A null dictionary is ignored.
        /// </summary>
        public void AddAggregateObjects(long databaseID, NodeKind kind, Dictionary<long, SchemaEntities.AggregateInfo> dict, string connectionString)
        {
            if (dict != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in dict.Values)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Same read-or-load pattern, for schemas. Every cached element must be a SchemaInfo.
        /// </summary>
        public List<SchemaEntities.SchemaInfo> GetSchemas(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            List<SchemaEntities.SchemaInfo> objectCollection = null;
            List<SchemaEntities.OwnedNamedObject> list = this[databaseID, kind];

            if (list == null)
            {
                if (async)
                {
                    DoGetAsync(databaseID, kind, kind, connectionString, null);
                }
                else
                {
                    objectCollection = DoGetSchemas(databaseID, kind, connectionString);
                    list = this[databaseID, kind];
                }
            }

            if ((list != null) && (objectCollection == null))
            {
                objectCollection = new List<SchemaEntities.SchemaInfo>();
                foreach (SchemaEntities.SchemaInfo o in list)
                {
                    objectCollection.Add(o);
                }
            }

            return objectCollection;
        }

        /// <summary>
        /// Always returns a list. It holds the cached schema instances themselves, not copies.
        /// </summary>
        public List<SchemaEntities.DBObjectInfo> GetSchemasAsDBObjects(long databaseID, NodeKind kind, string connectionString, bool async)
        {
            List<SchemaEntities.SchemaInfo> schemas = GetSchemas(databaseID, kind, connectionString, async);
            List<SchemaEntities.DBObjectInfo> dbObjects = new List<SchemaEntities.DBObjectInfo>();

            if (schemas != null)
            {
                foreach (SchemaEntities.DBObjectInfo obj in schemas)
                {
                    dbObjects.Add(obj);
                }
            }

            return dbObjects;
        }

        private List<SchemaEntities.SchemaInfo> DoGetSchemas(long databaseID, NodeKind kind, string connectionString)
        {
            List<SchemaEntities.SchemaInfo> objectCollection = null;

            using (ISchemaHelper helper = CreateSchemaHelper(connectionString))
            {
                // The schema query is scoped by the database ID and is cached under the given
                // kind.
                objectCollection = helper.GetSchemas(databaseID);
                AddSchemas(databaseID, kind, objectCollection, connectionString);
            }

            return objectCollection;
        }

        private void AddSchemas(long databaseID, NodeKind kind, List<SchemaEntities.SchemaInfo> list, string connectionString)
        {
            if (list != null)
            {
                ObjectListInfo objList = new ObjectListInfo(ObjectCacheManager.GetServerName(connectionString));

                foreach (SchemaEntities.OwnedNamedObject o in list)
                {
                    objList.Add(o);
                }

                Set(databaseID, kind, objList);
            }
        }

        /// <summary>
        /// Carries a load request to the worker thread, because ParameterizedThreadStart passes a
        /// single object.
        /// </summary>
        private class GetObjectsAsyncParams
        {
            public string ConnectionString = string.Empty;
            public long DatabaseID;
            public NodeKind Kind;
            public NodeKind ObjType;
            public VersionInfo Version;
        }

        /// <summary>
        /// Starts one thread per cache miss and does not check whether a load for the same kind is
        /// already running. Two misses before the first load ends start two loads, and whichever
        /// calls Set last wins.
        /// </summary>
        private void DoGetAsync(long databaseID, NodeKind kind, NodeKind objType, string connectionString, VersionInfo version)
        {
            // With 25 or more tracked threads the request is dropped without notice. The kind
            // stays not loaded, so the caller's next Get tries again.
            if (ThreadCount < 25)
            {
                ParameterizedThreadStart starter = new ParameterizedThreadStart(this.DoGetDBObjectsAsync);
                Thread doGetObjects = new Thread(starter);
                doGetObjects.Start(new GetObjectsAsyncParams() { ConnectionString = connectionString, DatabaseID = databaseID, Kind = kind, ObjType = objType, Version = version });
            }
        }

        /// <summary>
        /// Static, so the thread cap applies to every ObjectCache in the process, not per server.
        /// </summary>
        private static List<Thread> threads = new List<Thread>();

        /// <summary>
        /// Takes a snapshot of the count under the lock. It can be out of date as soon as it is
        /// returned.
        /// </summary>
        private static int ThreadCount
        {
            get
            {
                int count;
                lock(threads)
                {
                    count = threads.Count;
                }
                return count;
            }
        }

        private static void AddThread(Thread thread)
        {
            lock(threads)
            {
                threads.Add(thread);
            }
        }

        /// <summary>
        /// Removes the thread if it is tracked. A thread that never added itself gives index -1 and
        /// changes nothing.
        /// </summary>
        private static void RemoveThread(Thread thread)
        {
            int index;
            lock(threads)
            {
                index = threads.IndexOf(thread);
                if (index > -1)
                {
                    threads.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Aborts every tracked background load. The list is copied under the lock and the aborts
        /// run outside it, so workers can still take the lock in RemoveThread while they unwind.
        /// </summary>
        public static void StopThreads()
        {
            try
            {
                List<Thread> list = new List<Thread>();
                lock(threads)
                {
                    list.AddRange(threads);
                }

                foreach (Thread thread in list)
                {
                    try
                    {
                        // Each abort gets its own try, so a failure on one thread is logged and
                        // the remaining threads are still aborted.
                        thread.Abort();
                    }
                    catch (ThreadAbortException) { }
                    catch (Exception e)
                    {
                        Utilities.Log.error(e);
                    }
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
        }

        /// <summary>
        /// Body of each background load. It registers itself in the shared thread list, runs the
        /// load that matches the requested kind, and removes itself in finally.
        /// </summary>
        private void DoGetDBObjectsAsync(object o)
        {
            Utilities.Log.enter("ObjectCache.DoGetDBObjectsAsync()");
            // Read before this thread adds itself, and allowed up to 25 rather than the 24 that
            // DoGetAsync lets through. It catches threads started by other callers between the two
            // checks.
            int threadCount = ThreadCount;
            try
            {
                if (threadCount <= 25)
                {
                    AddThread(Thread.CurrentThread);
                    if ((o != null) && (o is GetObjectsAsyncParams))
                    {
                        GetObjectsAsyncParams parms = o as GetObjectsAsyncParams;

                        // Dispatch is on the plural Kind, the cache key. For tables and views the
                        // singular ObjType is passed on to pick the helper query.
                        switch (parms.Kind)
                        {
                            default:
                                Utilities.Log.error("Invalid object requested: {0}", parms.Kind);
                                break;

                            case NodeKind.Tables:
                            case NodeKind.SystemTables:
                            case NodeKind.ExternalTables:
                            case NodeKind.ManagementTables:
                            case NodeKind.Views:
                            case NodeKind.MaterializedViews:
                            case NodeKind.SystemViews:
                            case NodeKind.ManagementViews:
                                DoGetDBObjects(parms.DatabaseID, parms.Kind, parms.ObjType, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.SPs:
                            case NodeKind.SystemSPs:
                            case NodeKind.ScalarFunction:
                            case NodeKind.TableFunctions:
                            case NodeKind.SystemScalarFunctions:
                            case NodeKind.SystemTableFunctions:
                                DoGetSPs(parms.DatabaseID, parms.Kind, parms.ConnectionString);
                                break;

                            case NodeKind.UDFs:
                            case NodeKind.WindowFunctions:
                                DoGetUDFs(parms.DatabaseID, parms.Kind, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.Synonyms:
                                DoGetSynonyms(parms.DatabaseID, parms.Kind, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.Operators:
                                DoGetOperators(parms.DatabaseID, parms.Kind, parms.ConnectionString);
                                break;

                            case NodeKind.DataTypes:
                                DoGetDataTypes(parms.DatabaseID, parms.Kind, parms.ConnectionString);
                                break;

                            case NodeKind.Sequences:
                                DoGetSequences(parms.DatabaseID, parms.Kind, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.Libraries:
                                DoGetLibs(parms.DatabaseID, parms.Kind, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.Aggregates:
                                DoGetAggregates(parms.DatabaseID, parms.Kind, parms.ConnectionString, parms.Version);
                                break;

                            case NodeKind.Schema:
                                DoGetSchemas(parms.DatabaseID, parms.Kind, parms.ConnectionString);
                                break;

                            // Columns are reached through GetColumns, which passes
                            // NodeKind.Columns as the kind.
                            case NodeKind.Columns:
                                DoGetColumns(parms.DatabaseID, parms.ConnectionString, parms.Version);
                                break;
                        }
                    }
                }
                else
                {
                    Utilities.Log.warn("Too many async schema threads ({0}), exiting", threadCount);
                }
            }
            catch (ThreadAbortException)
            {
                // Cancels the abort raised by StopThreads, so the thread leaves this catch
                // normally, runs finally and ends instead of having the exception raised again.
                Thread.ResetAbort();
                Utilities.Log.trace("Aborted.");
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
            finally
            {
                // Runs for every path, including the over-limit one where the thread was never
                // added. RemoveThread then finds nothing to remove.
                RemoveThread(Thread.CurrentThread);
                Utilities.Log.leave("ObjectCache.DoGetDBObjectsAsync()");
            }
        }

        /// <summary>
        /// Returns defaultValue when the name is not stored. Example: after SetProperty("Timeout",
        /// 5), GetProperty("TIMEOUT", 0) returns 5. A null name throws NullReferenceException from
        /// ToLower.
        /// </summary>
        public object GetProperty(string name, object defaultValue)
        {
            object value = defaultValue;
            if (this.properties.ContainsKey(name.ToLower()))
            {
                value = this.properties[name.ToLower()];
            }
            return value;
        }

        /// <summary>
        /// Adds or overwrites the value under the lower-cased name. Clear() also empties these
        /// properties.
        /// </summary>
        public void SetProperty(string name, object value)
        {
            this.properties[name.ToLower()] = value;
        }
    }
}
