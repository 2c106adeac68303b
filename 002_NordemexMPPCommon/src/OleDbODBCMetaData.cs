/*
 * Reads database schema metadata through an OleDb or ODBC connection and exposes it as typed
 * objects: the collection list, data source information, restrictions, tables, views, procedures
 * and data types. Each piece is loaded lazily from GetSchema on first access and cached in a
 * private field, and no member clears those fields, so the data reflect the database at first use.
 * Collections is loaded first because the other getters ask it which collection to query, and
 * Restrictions supplies the order of filter values for per-entity queries. Tables, Views and
 * Procedures attach their columns or parameters right after loading. They try one unfiltered query
 * first and otherwise query each entity on its own. The Is* properties test the product name from
 * MetaInfo, and KnownProviderType maps them to a DataProviderType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;

namespace Nordemex.MPP.Common
{
    public class OleDbODBCMetaData
    {
        /// <summary>
        /// Declared as IDbConnection but only ever set from the constructor's DbConnection. Every
        /// schema call casts it to OleDbConnection or, failing that, to OdbcConnection.
        /// </summary>
        IDbConnection connection = null;
        OleDbODBCCollection collections = null;
        OleDbODBCDataSourceInformation metaInfo = null;
        OleDbODBCRestrictions restrictions = null;
        OleDbODBCEntityList tables = null;
        OleDbODBCEntityList views = null;
        OleDbODBCEntityList procedures = null;
        /// <summary>
        /// Unfiltered schema tables holding all columns and all procedure parameters, cached after
        /// the first non-null load. A thrown exception or a null result leaves the field null, so
        /// the next access tries again.
        /// </summary>
        DataTable columnsTable = null;
        DataTable procedureParametersTable = null;
        OleDbODBCDataTypeList dataTypes = null;

        public string Database { get; private set; }
        public string DataSource { get; private set; }
        public string Driver { get; private set; }
        public string Version { get; private set; }

        /// <summary>
        /// The connection must be an OleDbConnection or an OdbcConnection, since Driver takes the
        /// Provider of the first and otherwise the Driver of the second. It should already be open,
        /// because ServerVersion and the later GetSchema calls need an open connection.
        /// </summary>
        public OleDbODBCMetaData(DbConnection connection)
        {
            this.connection = connection;

            Database = connection.Database;
            DataSource = connection.DataSource;
            Driver = connection is OleDbConnection ? (connection as OleDbConnection).Provider : (connection as OdbcConnection).Driver;
            Version = connection.ServerVersion;
        }

        /// <summary>
        /// needed to distinguish shared code between OleDb and Odbc
        /// </summary>
        public bool IsOleDb
        {
            get { return connection is OleDbConnection; }
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins, with Netezza and Greenplum tested
        /// before Postgres; a product name containing both "greenplum" and "postgres" maps to
        /// Greenplum. ParAccel, SQL Server, MySQL, Teradata and Postgres each map to one type
        /// whatever the bridge, and anything else, Access included, gives None. Reading this
        /// property loads MetaInfo, and through it Collections, if they are not loaded yet.
        /// </summary>
        public DatabaseUtils.DataProviderType KnownProviderType
        {
            get
            {
                if (IsNetezza)
                {
                    return IsOleDb ? DatabaseUtils.DataProviderType.NetezzaOleDb : DatabaseUtils.DataProviderType.NetezzaODBC;
                }
                else if (IsGreenplum)
                {
                    return IsOleDb ? DatabaseUtils.DataProviderType.GreenplumOleDb : DatabaseUtils.DataProviderType.GreenplumODBC;
                }
                else if (IsParaccel)
                {
                    return DatabaseUtils.DataProviderType.ParAccelODBC;
                }
                else if (IsSqlServer)
                {
                    return DatabaseUtils.DataProviderType.SqlServerNative;
                }
                else if (IsMySql)
                {
                    return DatabaseUtils.DataProviderType.MySqlNative;
                }
                else if (IsTeradata)
                {
                    return DatabaseUtils.DataProviderType.TeradataNative;
                }
                else if (IsPostgres)
                {
                    return DatabaseUtils.DataProviderType.PostgreSQLNative;
                }
                else
                {
                    return DatabaseUtils.DataProviderType.None;
                }
            }
        }

        /// <summary>
        /// This test needs the product name to start with the text, ignoring case. The other tests
        /// look for their text anywhere in the name, and IsAccess needs an exact match.
        /// </summary>
        public bool IsSqlServer
        {
            get { return MetaInfo != null && MetaInfo.DataSourceProductName.StartsWith("microsoft sql server", StringComparison.InvariantCultureIgnoreCase); }
        }

        public bool IsTeradata
        {
            get { return MetaInfo != null && MetaInfo.DataSourceProductName.IndexOf("teradata", StringComparison.InvariantCultureIgnoreCase) > -1; }
        }

        public bool IsNetezza
        {
            get { return MetaInfo != null && MetaInfo.DataSourceProductName.IndexOf("netezza", StringComparison.InvariantCultureIgnoreCase) > -1; }
        }

        public bool IsGreenplum
        {
            get { return MetaInfo != null && MetaInfo.DataSourceProductName.IndexOf("greenplum", StringComparison.InvariantCultureIgnoreCase) > -1; }
        }

        public bool IsParaccel
        {
            get
            {
                return MetaInfo != null && MetaInfo.DataSourceProductName.IndexOf("paraccel", StringComparison.InvariantCultureIgnoreCase) > -1;
            }
        }

        /// <summary>
        /// Greenplum and ParAccel are excluded so that a product name mentioning either of them
        /// together with Postgres is not reported as plain Postgres.
        /// </summary>
        public bool IsPostgres
        {
            get { return MetaInfo != null && !IsGreenplum && !IsParaccel && MetaInfo.DataSourceProductName.IndexOf("postgres", StringComparison.InvariantCultureIgnoreCase) > -1; }
        }

        public bool IsMySql
        {
            get { return MetaInfo != null && MetaInfo.DataSourceProductName.IndexOf("mysql", StringComparison.InvariantCultureIgnoreCase) > -1; }
        }

        public bool IsAccess
        {
            get { return MetaInfo != null && String.Compare(MetaInfo.DataSourceProductName, "access", StringComparison.InvariantCultureIgnoreCase) == 0; }
        }

        /// <summary>
        /// With no collection name, the provider returns its MetaDataCollections table, which lists
        /// the collections it offers.
        /// </summary>
        protected DataTable GetSchema()
        {
            if (connection is OleDbConnection)
                return (connection as OleDbConnection).GetSchema();
            else
                return (connection as OdbcConnection).GetSchema();
        }

        /// <summary>
        /// A null collection item, meaning the provider lacks that collection, returns null without
        /// querying the database.
        /// </summary>
        protected DataTable GetSchema(OleDbODBCCollectionItem collection)
        {
            if (collection != null)
            {
                if (connection is OleDbConnection)
                    return (connection as OleDbConnection).GetSchema(collection.Name);
                else
                    return (connection as OdbcConnection).GetSchema(collection.Name);
            }
            return null;
        }

        /// <summary>
        /// The restriction list becomes the array GetSchema expects, position by position, so it
        /// must not be null. A null collection gives null.
        /// </summary>
        protected DataTable GetSchema(OleDbODBCCollectionItem collection, List<string> restrictions)
        {
            if (collection != null)
            {
                if (connection is OleDbConnection)
                    return (connection as OleDbConnection).GetSchema(collection.Name, restrictions.ToArray());
                else
                    return (connection as OdbcConnection).GetSchema(collection.Name, restrictions.ToArray());
            }
            return null;
        }

        /// <summary>
        /// Built once from the unfiltered GetSchema call. Every other lazy getter goes through this
        /// list to find the collection it should query.
        /// </summary>
        public OleDbODBCCollection Collections
        {
            get
            {
                if (collections == null)
                    collections = new OleDbODBCCollection(GetSchema());
                return collections;
            }
        }

        /// <summary>
        /// If the provider has no DataSourceInformation collection, the table passed in is null and
        /// the result is an instance with unset properties, not null.
        /// </summary>
        public OleDbODBCDataSourceInformation MetaInfo
        {
            get
            {
                if (metaInfo == null)
                    metaInfo = new OleDbODBCDataSourceInformation(GetSchema(Collections.DataSourceInformation));
                return metaInfo;
            }
        }

        public OleDbODBCRestrictions Restrictions
        {
            get
            {
                if (restrictions == null)
                    restrictions = new OleDbODBCRestrictions(GetSchema(Collections.Restrictions));
                return restrictions;
            }
        }

        /// <summary>
        /// Holds every column of every table in a single table. It is null when the provider has no
        /// Columns collection.
        /// </summary>
        protected DataTable ColumnsTable
        {
            get
            {
                if (columnsTable == null)
                {
                    columnsTable = GetSchema(Collections.Columns);
                }
                return columnsTable;
            }
        }

        /// <summary>
        /// Builds one value per restriction of the Columns collection, sorted by RestrictionNumber.
        /// Only TABLE_CAT, TABLE_SCHEM and TABLE_NAME are filled from the entity, with names
        /// matched through ToUpper. For example, restrictions TABLE_CAT, TABLE_SCHEM, TABLE_NAME
        /// and COLUMN_NAME give catalog, schema, name and null.
        /// </summary>
        protected DataTable GetColumnsTable(OleDbODBCEntity entity)
        {
            if (Collections.Columns != null)
            {
                List<string> restrictions = new List<string>();
                var restrictionList = from r in Restrictions
                                      where string.Compare(r.CollectionName, Collections.Columns.Name, true) == 0
                                      orderby r.Order
                                      select r;
                foreach (OleDbODBCRestriction restriction in restrictionList)
                {
                    string restValue = null;
                    if (restriction != null && restriction.Name != null)
                    {
                        switch (restriction.Name.ToUpper())
                        {
                            case "TABLE_CAT":
                                restValue = entity.Catalog;
                                break;
                            case "TABLE_SCHEM":
                                restValue = entity.Schema;
                                break;
                            case "TABLE_NAME":
                                restValue = entity.Name;
                                break;
                        }
                    }

                    // A restriction with no value is sent as null instead of being skipped, since a
                    // gap would shift later values into the wrong position. A null entry places no
                    // filter on that restriction.
                    restrictions.Add(restValue);
                }

                return GetSchema(Collections.Columns, restrictions);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the provider has no Columns collection or returns no table. Each value
        /// is used as given, and a null stops the restriction list.
        /// </summary>
        public List<OleDbODBCColumn> GetColumnsTable(string catalog, string schema, string entity)
        {
            if (Collections.Columns != null)
            {
                List<string> restrictions = new List<string>();
                var restrictionList = from r in Restrictions
                                      where string.Compare(r.CollectionName, Collections.Columns.Name, true) == 0
                                      orderby r.Order
                                      select r;
                foreach (OleDbODBCRestriction restriction in restrictionList)
                {
                    string restValue = null;
                    if (restriction != null && restriction.Name != null)
                    {
                        switch (restriction.Name.ToUpper())
                        {
                            case "TABLE_CAT":
                                restValue = catalog;
                                break;
                            case "TABLE_SCHEM":
                                restValue = schema;
                                break;
                            case "TABLE_NAME":
                                restValue = entity;
                                break;
                        }
                    }

                    // With catalog "db", schema null and entity "t", the array is just ["db"], so
                    // the table name is never applied. A restriction named none of the three cases
                    // also ends the list here, even if later values are given.
                    if (restValue == null) break;
                    restrictions.Add(restValue);
                }

                // Rows are returned in the order the provider gives them, without the
                // ORDINAL_POSITION sort that AssignColumns applies.
                DataTable data = GetSchema(Collections.Columns, restrictions);
                if (data != null)
                {
                    List<OleDbODBCColumn> result = new List<OleDbODBCColumn>();
                    foreach (DataRow row in data.Rows)
                    {
                        result.Add(new OleDbODBCColumn(row));
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new dictionary on every read, keyed by the entity objects from Tables and
        /// Views, which load with their columns on first use. OleDbODBCEntity does not override
        /// equality, so lookups need those same instances. The values are the entities' own column
        /// lists rather than copies, so changes to them show up in the cached entities.
        /// </summary>
        public Dictionary<OleDbODBCEntity, List<OleDbODBCColumn>> AllColumns
        {
            get
            {
                Dictionary<OleDbODBCEntity, List<OleDbODBCColumn>> result = new Dictionary<OleDbODBCEntity, List<OleDbODBCColumn>>();
                if (Tables != null)
                {
                    Tables.ForEach(e => result[e] = (e as OleDbODBCTable).Columns);
                }
                if (Views != null)
                {
                    Views.ForEach(e => result[e] = (e as OleDbODBCView).Columns);
                }
                return result;
            }
        }

        /// <summary>
        /// Every entity in the list must be an OleDbODBCTable; views qualify because OleDbODBCView
        /// derives from it. All columns are first read in one unfiltered query. If that throws, the
        /// error is logged and each entity is queried on its own, costing one round trip per table.
        /// </summary>
        protected void AssignColumns(OleDbODBCEntityList entities)
        {
            // load columns inside tables
            DataTable ct = null;
            try
            {
                ct = ColumnsTable; // better performance
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            foreach (OleDbODBCTable table in entities)
            {
                // Tables that already have columns are skipped, so running this again adds no
                // duplicates.
                if (table.Columns.Count == 0)
                {
                    DataRow[] rows = null;
                    // With the full table present, rows are picked by a filter that wraps
                    // TABLE_CAT and TABLE_SCHEM in ISNULL, so a DBNull there matches an empty
                    // catalog or schema. Each value passes through SqlUtils.DoubleStringQuotes
                    // before it goes inside the quoted literal. The filter and the sort rely on
                    // the table having the columns TABLE_CAT, TABLE_SCHEM, TABLE_NAME and
                    // ORDINAL_POSITION.
                    if (ct == null)
                    {
                        // In the fallback path a null result from GetColumnsTable leaves the table
                        // without columns.
                        DataTable sub = GetColumnsTable(table);
                        rows = sub != null ? sub.Select(string.Empty, "ORDINAL_POSITION") : new DataRow[0];
                    }
                    else
                        rows = ct.Select(string.Format("ISNULL(TABLE_CAT, '') = '{0}' AND ISNULL(TABLE_SCHEM, '') = '{1}' AND TABLE_NAME = '{2}'",
                            SqlUtils.DoubleStringQuotes(table.Catalog),
                            SqlUtils.DoubleStringQuotes(table.Schema),
                            SqlUtils.DoubleStringQuotes(table.Name)), "ORDINAL_POSITION");

                    // Both paths deliver the rows sorted by ORDINAL_POSITION, so columns are added
                    // in that order.
                    foreach (DataRow row in rows)
                    {
                        table.Columns.Add(new OleDbODBCColumn(row));
                    }
                }
            }
        }

        /// <summary>
        /// On first read, each row of the Tables collection becomes an OleDbODBCTable through the
        /// factory delegate, and then their columns are loaded. A single read can therefore cost
        /// one schema query or one per table.
        /// </summary>
        public OleDbODBCEntityList Tables
        {
            get
            {
                if (tables == null)
                {
                    tables = new OleDbODBCEntityList(GetSchema(Collections.Tables),
                        new OleDbODBCEntityList.OnCreateEntity((DataRow row) => new OleDbODBCTable(row)));
                    AssignColumns(tables);
                }
                return tables;
            }
        }

        /// <summary>
        /// Works like Tables but uses the Views collection and OleDbODBCView objects. A provider
        /// without a Views collection passes a null table to the list.
        /// </summary>
        public OleDbODBCEntityList Views
        {
            get
            {
                if (views == null)
                {
                    views = new OleDbODBCEntityList(GetSchema(Collections.Views),
                        new OleDbODBCEntityList.OnCreateEntity((DataRow row) => new OleDbODBCView(row)));
                    AssignColumns(views);
                }
                return views;
            }
        }

        /// <summary>
        /// Unfiltered parameter table for all procedures, cached the same way as ColumnsTable.
        /// </summary>
        protected DataTable ProcedureParametersTable
        {
            get
            {
                if (procedureParametersTable == null)
                {
                    procedureParametersTable = GetSchema(Collections.ProcedureParameters);
                }
                return procedureParametersTable;
            }
        }

        /// <summary>
        /// Mirrors the entity overload of GetColumnsTable, filling PROCEDURE_CAT, PROCEDURE_SCHEM
        /// and PROCEDURE_NAME. Every other restriction keeps a null entry, so later values stay in
        /// their positions.
        /// </summary>
        protected DataTable GetProcedureParameters(OleDbODBCEntity entity)
        {
            if (Collections.ProcedureParameters != null)
            {
                List<string> restrictions = new List<string>();
                var restrictionList = from r in Restrictions
                                      where string.Compare(r.CollectionName, Collections.ProcedureParameters.Name, true) == 0
                                      orderby r.Order
                                      select r;
                foreach (OleDbODBCRestriction restriction in restrictionList)
                {
                    string restValue = null;
                    if (restriction != null && restriction.Name != null)
                    {
                        switch (restriction.Name.ToUpper())
                        {
                            case "PROCEDURE_CAT":
                                restValue = entity.Catalog;
                                break;
                            case "PROCEDURE_SCHEM":
                                restValue = entity.Schema;
                                break;
                            case "PROCEDURE_NAME":
                                restValue = entity.Name;
                                break;
                        }
                    }

                    restrictions.Add(restValue);
                }

                return GetSchema(Collections.ProcedureParameters, restrictions);
            }
            return null;
        }

        /// <summary>
        /// Uses the same two-path approach as AssignColumns: one unfiltered query first, then
        /// per-procedure queries if it throws. Rows are filtered on PROCEDURE_CAT, PROCEDURE_SCHEM
        /// and PROCEDURE_NAME and sorted by ORDINAL_POSITION. Every entity must be an
        /// OleDbODBCProcedure.
        /// </summary>
        protected void AssignProcedureParameters(OleDbODBCEntityList entities)
        {
            // load parameters inside procedures
            DataTable ct = null;
            try
            {
                ct = ProcedureParametersTable; // better performance
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            foreach (OleDbODBCProcedure proc in entities)
            {
                // Procedures that already have parameters are skipped, which keeps repeated runs
                // from adding duplicates.
                if (proc.Parameters.Count == 0)
                {
                    DataRow[] rows = null;
                    if (ct == null)
                    {
                        DataTable sub = GetProcedureParameters(proc);
                        rows = sub != null ? sub.Select(string.Empty, "ORDINAL_POSITION") : new DataRow[0];
                    }
                    else
                        rows = ct.Select(string.Format("ISNULL(PROCEDURE_CAT, '') = '{0}' AND ISNULL(PROCEDURE_SCHEM, '') = '{1}' AND PROCEDURE_NAME = '{2}'",
                            SqlUtils.DoubleStringQuotes(proc.Catalog),
                            SqlUtils.DoubleStringQuotes(proc.Schema),
                            SqlUtils.DoubleStringQuotes(proc.Name)), "ORDINAL_POSITION");

                    foreach (DataRow row in rows)
                    {
                        proc.Parameters.Add(new OleDbODBCProcedureParam(row));
                    }
                }
            }
        }

        /// <summary>
        /// Built from the Procedures collection as OleDbODBCProcedure objects, which read the
        /// PROCEDURE_* columns, and then given their parameters.
        /// </summary>
        public OleDbODBCEntityList Procedures
        {
            get
            {
                if (procedures == null)
                {
                    procedures = new OleDbODBCEntityList(GetSchema(Collections.Procedures),
                        new OleDbODBCEntityList.OnCreateEntity((DataRow row) => new OleDbODBCProcedure(row)));
                    AssignProcedureParameters(procedures);
                }
                return procedures;
            }
        }

        /// <summary>
        /// Cached after the first read. It is built even when the provider has no DataTypes
        /// collection, in which case a null table is passed in.
        /// </summary>
        public OleDbODBCDataTypeList DataTypes
        {
            get
            {
                if (dataTypes == null)
                {
                    dataTypes = new OleDbODBCDataTypeList(GetSchema(Collections.DataTypes));
                }
                return dataTypes;
            }
        }
    }
}
