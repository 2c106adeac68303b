#pragma warning disable 1591

namespace Nordemex.MPP.Data {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DBSchemaDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DBSchemaDataSet : global::System.Data.DataSet {
        private DatabasesDataTable tableDatabases;

        private TablesDataTable tableTables;

        private TableColumnsDataTable tableTableColumns;

        private FKsDataTable tableFKs;

        private FKMoreDataTable tableFKMore;

        private UniqueConstraintsDataTable tableUniqueConstraints;

        private UniqueConstraintColumnsDataTable tableUniqueConstraintColumns;

        private IndexesDataTable tableIndexes;

        private IndexColumnsDataTable tableIndexColumns;

        private ChecksDataTable tableChecks;

        private TriggersDataTable tableTriggers;

        private TablePartitionsDataTable tableTablePartitions;

        private PartitionRulesDataTable tablePartitionRules;

        private ExtTablesDataTable tableExtTables;

        private ExtTableColumnsDataTable tableExtTableColumns;

        private ViewsDataTable tableViews;

        private ViewTriggersDataTable tableViewTriggers;

        private ViewIndexesDataTable tableViewIndexes;

        private ViewIndexColumnsDataTable tableViewIndexColumns;

        private SequencesDataTable tableSequences;

        private DictionariesDataTable tableDictionaries;

        private MaterializedViewsDataTable tableMaterializedViews;

        private SPsDataTable tableSPs;

        private ScalarFunctionsDataTable tableScalarFunctions;

        private TableFunctionsDataTable tableTableFunctions;

        private FunctionsDataTable tableFunctions;

        private WindowFunctionsDataTable tableWindowFunctions;

        private AggregatesDataTable tableAggregates;

        private GroupsDataTable tableGroups;

        private UsersDataTable tableUsers;

        private GroupUsersDataTable tableGroupUsers;

        private SynonymsDataTable tableSynonyms;

        private global::System.Data.DataRelation relationfk_tables_ref_databases;

        private global::System.Data.DataRelation relationfk_tablecolumns_ref_tables;

        private global::System.Data.DataRelation relationfk_fks_ref_tables;

        private global::System.Data.DataRelation relationFK_FKs_FKMore;

        private global::System.Data.DataRelation relationFK_Tables_UniqueConstraints;

        private global::System.Data.DataRelation relationfk_UniqueConstraintColumns_refUniqueConstraints;

        private global::System.Data.DataRelation relationFK_Tables_Indexes;

        private global::System.Data.DataRelation relationFK_Indexes_IndexColumns;

        private global::System.Data.DataRelation relationFK_Tables_Checks;

        private global::System.Data.DataRelation relationFK_Tables_Triggers;

        private global::System.Data.DataRelation relationFK_Tables_TablePartitions;

        private global::System.Data.DataRelation relationFK_TablePartitions_PartitionRules;

        private global::System.Data.DataRelation relationfk_exttables_ref_databases;

        private global::System.Data.DataRelation relationfk_exttablecolumns_ref_exttables;

        private global::System.Data.DataRelation relationfk_views_ref_databases;

        private global::System.Data.DataRelation relationFK_Views_ViewTriggers;

        private global::System.Data.DataRelation relationFK_Views_ViewIndexes;

        private global::System.Data.DataRelation relationFK_ViewIndexes_ViewIndexColumns;

        private global::System.Data.DataRelation relationfk_sequences_ref_databases;

        private global::System.Data.DataRelation relationfk_dictionaries_ref_databases;

        private global::System.Data.DataRelation relationfk_materializedviews_ref_databases;

        private global::System.Data.DataRelation relationkf_sps_ref_databases;

        private global::System.Data.DataRelation relationFK_Databases_ScalarFunctions;

        private global::System.Data.DataRelation relationFK_Databases_TableFunctions;

        private global::System.Data.DataRelation relationFK_Databases_UDFs;

        private global::System.Data.DataRelation relationFK_Databases_WindowFunctions;

        private global::System.Data.DataRelation relationFK_Databases_Aggregates;

        private global::System.Data.DataRelation relationfk_groupusers_ref_groups;

        private global::System.Data.DataRelation relationFK_Users_GroupUsers;

        private global::System.Data.DataRelation relationFK_Databases_Synonims;

        private global::System.Data.DataRelation relationTablePartitions_TablePartitions;

        /// <summary>
        /// Creates a new instance of the <see cref='DBSchemaDataSet'/> class using provided data provider type as default.
        /// </summary>
        public static DBSchemaDataSet CreateInstance(Nordemex.MPP.Common.DatabaseUtils.DataProviderType providerType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType.None)
        {
            DBSchemaDataSet ds = new DBSchemaDataSet();
            foreach (System.Data.DataTable t in ds.Tables) {
                foreach (System.Data.DataColumn c in t.Columns) {
                    if (c.DataType == typeof(int) || c.DataType == typeof(long) || c.DataType == typeof(bool) || 
                            c.ColumnName.Contains("Name") || c.ColumnName.Contains("Type") ||
                            c.ColumnName.Contains("Owner") || c.ColumnName.Contains("Field") ||
                            c.ColumnName.Contains("Table") || c.ColumnName.Contains("PkDB") )
                    {
                        c.ColumnMapping = System.Data.MappingType.Attribute;
                    }
                }
            }

            if (providerType != default(Nordemex.MPP.Common.DatabaseUtils.DataProviderType))
            {
                ds.defaultProviderType = providerType;
            }

            return ds;
        }

        /// <summary>
        /// Gets a type of database provider.
        /// </summary>
        public Nordemex.MPP.Common.DatabaseUtils.DataProviderType ProviderType
        {
            get
            {
                Nordemex.MPP.Common.DatabaseUtils.DataProviderType pt = defaultProviderType;
                if (this.Databases.Count > 0)
                {
                    pt = (Nordemex.MPP.Common.DatabaseUtils.DataProviderType)this.Databases[0].DBType;
                }

                return pt;
            }
        }

        public bool IsLowerCaseSystem
        {
            get
            {
                if(this.Databases.Count > 0 && !this.Databases[0].IsIsLowerCaseNull())
                {
                    return this.Databases[0].IsLowerCase;
                }

                if (Nordemex.MPP.Common.DatabaseUtils.IsNetezza(this.ProviderType))
                {
                    return false;
                }

                return true;
             }
        }

        public bool IsCaseSensitiveSystem
        {
            get
            {
                if (this.Databases.Count > 0 && !this.Databases[0].IsIsCaseSensitiveNull())
                {
                    return this.Databases[0].IsCaseSensitive;
                }
                
                if (Nordemex.MPP.Common.DatabaseUtils.IsNetezza(this.ProviderType) || Nordemex.MPP.Common.DatabaseUtils.IsGreenPlum(this.ProviderType))
                {
                    return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Begins loading of all the tables.
        /// </summary>
        public void BeginLoadData()
        {
            foreach (System.Data.DataTable table in this.Tables)
            {
                table.BeginLoadData();
            }
        }
        
        /// <summary>
        /// Ends loading of all the tables.
        /// </summary>
        public void EndLoadData()
        {
            foreach (System.Data.DataTable table in this.Tables)
            {
                table.EndLoadData();
            }
        }
    }
}

#pragma warning restore 1591
