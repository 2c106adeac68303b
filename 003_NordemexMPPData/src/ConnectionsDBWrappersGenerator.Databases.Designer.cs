#pragma warning disable 1591

namespace Nordemex.MPP.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DBSchemaDataSet : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Databases"] != null)) {
                    base.Tables.Add(new DatabasesDataTable(ds.Tables["Databases"]));
                }
                if ((ds.Tables["Tables"] != null)) {
                    base.Tables.Add(new TablesDataTable(ds.Tables["Tables"]));
                }
                if ((ds.Tables["TableColumns"] != null)) {
                    base.Tables.Add(new TableColumnsDataTable(ds.Tables["TableColumns"]));
                }
                if ((ds.Tables["FKs"] != null)) {
                    base.Tables.Add(new FKsDataTable(ds.Tables["FKs"]));
                }
                if ((ds.Tables["FKMore"] != null)) {
                    base.Tables.Add(new FKMoreDataTable(ds.Tables["FKMore"]));
                }
                if ((ds.Tables["UniqueConstraints"] != null)) {
                    base.Tables.Add(new UniqueConstraintsDataTable(ds.Tables["UniqueConstraints"]));
                }
                if ((ds.Tables["UniqueConstraintColumns"] != null)) {
                    base.Tables.Add(new UniqueConstraintColumnsDataTable(ds.Tables["UniqueConstraintColumns"]));
                }
                if ((ds.Tables["Indexes"] != null)) {
                    base.Tables.Add(new IndexesDataTable(ds.Tables["Indexes"]));
                }
                if ((ds.Tables["IndexColumns"] != null)) {
                    base.Tables.Add(new IndexColumnsDataTable(ds.Tables["IndexColumns"]));
                }
                if ((ds.Tables["Checks"] != null)) {
                    base.Tables.Add(new ChecksDataTable(ds.Tables["Checks"]));
                }
                if ((ds.Tables["Triggers"] != null)) {
                    base.Tables.Add(new TriggersDataTable(ds.Tables["Triggers"]));
                }
                if ((ds.Tables["TablePartitions"] != null)) {
                    base.Tables.Add(new TablePartitionsDataTable(ds.Tables["TablePartitions"]));
                }
                if ((ds.Tables["PartitionRules"] != null)) {
                    base.Tables.Add(new PartitionRulesDataTable(ds.Tables["PartitionRules"]));
                }
                if ((ds.Tables["ExtTables"] != null)) {
                    base.Tables.Add(new ExtTablesDataTable(ds.Tables["ExtTables"]));
                }
                if ((ds.Tables["ExtTableColumns"] != null)) {
                    base.Tables.Add(new ExtTableColumnsDataTable(ds.Tables["ExtTableColumns"]));
                }
                if ((ds.Tables["Views"] != null)) {
                    base.Tables.Add(new ViewsDataTable(ds.Tables["Views"]));
                }
                if ((ds.Tables["ViewTriggers"] != null)) {
                    base.Tables.Add(new ViewTriggersDataTable(ds.Tables["ViewTriggers"]));
                }
                if ((ds.Tables["ViewIndexes"] != null)) {
                    base.Tables.Add(new ViewIndexesDataTable(ds.Tables["ViewIndexes"]));
                }
                if ((ds.Tables["ViewIndexColumns"] != null)) {
                    base.Tables.Add(new ViewIndexColumnsDataTable(ds.Tables["ViewIndexColumns"]));
                }
                if ((ds.Tables["Sequences"] != null)) {
                    base.Tables.Add(new SequencesDataTable(ds.Tables["Sequences"]));
                }
                if ((ds.Tables["Dictionaries"] != null)) {
                    base.Tables.Add(new DictionariesDataTable(ds.Tables["Dictionaries"]));
                }
                if ((ds.Tables["MaterializedViews"] != null)) {
                    base.Tables.Add(new MaterializedViewsDataTable(ds.Tables["MaterializedViews"]));
                }
                if ((ds.Tables["SPs"] != null)) {
                    base.Tables.Add(new SPsDataTable(ds.Tables["SPs"]));
                }
                if ((ds.Tables["ScalarFunctions"] != null)) {
                    base.Tables.Add(new ScalarFunctionsDataTable(ds.Tables["ScalarFunctions"]));
                }
                if ((ds.Tables["TableFunctions"] != null)) {
                    base.Tables.Add(new TableFunctionsDataTable(ds.Tables["TableFunctions"]));
                }
                if ((ds.Tables["Functions"] != null)) {
                    base.Tables.Add(new FunctionsDataTable(ds.Tables["Functions"]));
                }
                if ((ds.Tables["WindowFunctions"] != null)) {
                    base.Tables.Add(new WindowFunctionsDataTable(ds.Tables["WindowFunctions"]));
                }
                if ((ds.Tables["Aggregates"] != null)) {
                    base.Tables.Add(new AggregatesDataTable(ds.Tables["Aggregates"]));
                }
                if ((ds.Tables["Groups"] != null)) {
                    base.Tables.Add(new GroupsDataTable(ds.Tables["Groups"]));
                }
                if ((ds.Tables["Users"] != null)) {
                    base.Tables.Add(new UsersDataTable(ds.Tables["Users"]));
                }
                if ((ds.Tables["GroupUsers"] != null)) {
                    base.Tables.Add(new GroupUsersDataTable(ds.Tables["GroupUsers"]));
                }
                if ((ds.Tables["Synonyms"] != null)) {
                    base.Tables.Add(new SynonymsDataTable(ds.Tables["Synonyms"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableDatabases = ((DatabasesDataTable)(base.Tables["Databases"]));
            if ((initTable == true)) {
                if ((this.tableDatabases != null)) {
                    this.tableDatabases.InitVars();
                }
            }
            this.tableTables = ((TablesDataTable)(base.Tables["Tables"]));
            if ((initTable == true)) {
                if ((this.tableTables != null)) {
                    this.tableTables.InitVars();
                }
            }
            this.tableTableColumns = ((TableColumnsDataTable)(base.Tables["TableColumns"]));
            if ((initTable == true)) {
                if ((this.tableTableColumns != null)) {
                    this.tableTableColumns.InitVars();
                }
            }
            this.tableFKs = ((FKsDataTable)(base.Tables["FKs"]));
            if ((initTable == true)) {
                if ((this.tableFKs != null)) {
                    this.tableFKs.InitVars();
                }
            }
            this.tableFKMore = ((FKMoreDataTable)(base.Tables["FKMore"]));
            if ((initTable == true)) {
                if ((this.tableFKMore != null)) {
                    this.tableFKMore.InitVars();
                }
            }
            this.tableUniqueConstraints = ((UniqueConstraintsDataTable)(base.Tables["UniqueConstraints"]));
            if ((initTable == true)) {
                if ((this.tableUniqueConstraints != null)) {
                    this.tableUniqueConstraints.InitVars();
                }
            }
            this.tableUniqueConstraintColumns = ((UniqueConstraintColumnsDataTable)(base.Tables["UniqueConstraintColumns"]));
            if ((initTable == true)) {
                if ((this.tableUniqueConstraintColumns != null)) {
                    this.tableUniqueConstraintColumns.InitVars();
                }
            }
            this.tableIndexes = ((IndexesDataTable)(base.Tables["Indexes"]));
            if ((initTable == true)) {
                if ((this.tableIndexes != null)) {
                    this.tableIndexes.InitVars();
                }
            }
            this.tableIndexColumns = ((IndexColumnsDataTable)(base.Tables["IndexColumns"]));
            if ((initTable == true)) {
                if ((this.tableIndexColumns != null)) {
                    this.tableIndexColumns.InitVars();
                }
            }
            this.tableChecks = ((ChecksDataTable)(base.Tables["Checks"]));
            if ((initTable == true)) {
                if ((this.tableChecks != null)) {
                    this.tableChecks.InitVars();
                }
            }
            this.tableTriggers = ((TriggersDataTable)(base.Tables["Triggers"]));
            if ((initTable == true)) {
                if ((this.tableTriggers != null)) {
                    this.tableTriggers.InitVars();
                }
            }
            this.tableTablePartitions = ((TablePartitionsDataTable)(base.Tables["TablePartitions"]));
            if ((initTable == true)) {
                if ((this.tableTablePartitions != null)) {
                    this.tableTablePartitions.InitVars();
                }
            }

            this.tablePartitionRules = ((PartitionRulesDataTable)(base.Tables["PartitionRules"]));
            if ((initTable == true)) {
                if ((this.tablePartitionRules != null)) {
                    this.tablePartitionRules.InitVars();
                }
            }

            this.tableExtTables = ((ExtTablesDataTable)(base.Tables["ExtTables"]));
            if ((initTable == true)) {
                if ((this.tableExtTables != null)) {
                    this.tableExtTables.InitVars();
                }
            }
            this.tableExtTableColumns = ((ExtTableColumnsDataTable)(base.Tables["ExtTableColumns"]));
            if ((initTable == true)) {
                if ((this.tableExtTableColumns != null)) {
                    this.tableExtTableColumns.InitVars();
                }
            }
            this.tableViews = ((ViewsDataTable)(base.Tables["Views"]));
            if ((initTable == true)) {
                if ((this.tableViews != null)) {
                    this.tableViews.InitVars();
                }
            }
            this.tableViewTriggers = ((ViewTriggersDataTable)(base.Tables["ViewTriggers"]));
            if ((initTable == true)) {
                if ((this.tableViewTriggers != null)) {
                    this.tableViewTriggers.InitVars();
                }
            }
            this.tableViewIndexes = ((ViewIndexesDataTable)(base.Tables["ViewIndexes"]));
            if ((initTable == true)) {
                if ((this.tableViewIndexes != null)) {
                    this.tableViewIndexes.InitVars();
                }
            }
            this.tableViewIndexColumns = ((ViewIndexColumnsDataTable)(base.Tables["ViewIndexColumns"]));
            if ((initTable == true)) {
                if ((this.tableViewIndexColumns != null)) {
                    this.tableViewIndexColumns.InitVars();
                }
            }
            this.tableSequences = ((SequencesDataTable)(base.Tables["Sequences"]));
            if ((initTable == true)) {
                if ((this.tableSequences != null)) {
                    this.tableSequences.InitVars();
                }
            }
            this.tableDictionaries = ((DictionariesDataTable)(base.Tables["Dictionaries"]));
            if ((initTable == true)) {
                if ((this.tableDictionaries != null)) {
                    this.tableDictionaries.InitVars();
                }
            }
            this.tableMaterializedViews = ((MaterializedViewsDataTable)(base.Tables["MaterializedViews"]));
            if ((initTable == true)) {
                if ((this.tableMaterializedViews != null)) {
                    this.tableMaterializedViews.InitVars();
                }
            }
            this.tableSPs = ((SPsDataTable)(base.Tables["SPs"]));
            if ((initTable == true)) {
                if ((this.tableSPs != null)) {
                    this.tableSPs.InitVars();
                }
            }
            this.tableScalarFunctions = ((ScalarFunctionsDataTable)(base.Tables["ScalarFunctions"]));
            if ((initTable == true)) {
                if ((this.tableScalarFunctions != null)) {
                    this.tableScalarFunctions.InitVars();
                }
            }
            this.tableTableFunctions = ((TableFunctionsDataTable)(base.Tables["TableFunctions"]));
            if ((initTable == true)) {
                if ((this.tableTableFunctions != null)) {
                    this.tableTableFunctions.InitVars();
                }
            }
            this.tableFunctions = ((FunctionsDataTable)(base.Tables["Functions"]));
            if ((initTable == true)) {
                if ((this.tableFunctions != null)) {
                    this.tableFunctions.InitVars();
                }
            }
            this.tableWindowFunctions = ((WindowFunctionsDataTable)(base.Tables["WindowFunctions"]));
            if ((initTable == true)) {
                if ((this.tableWindowFunctions != null)) {
                    this.tableWindowFunctions.InitVars();
                }
            }
            this.tableAggregates = ((AggregatesDataTable)(base.Tables["Aggregates"]));
            if ((initTable == true)) {
                if ((this.tableAggregates != null)) {
                    this.tableAggregates.InitVars();
                }
            }
            this.tableGroups = ((GroupsDataTable)(base.Tables["Groups"]));
            if ((initTable == true)) {
                if ((this.tableGroups != null)) {
                    this.tableGroups.InitVars();
                }
            }
            this.tableUsers = ((UsersDataTable)(base.Tables["Users"]));
            if ((initTable == true)) {
                if ((this.tableUsers != null)) {
                    this.tableUsers.InitVars();
                }
            }
            this.tableGroupUsers = ((GroupUsersDataTable)(base.Tables["GroupUsers"]));
            if ((initTable == true)) {
                if ((this.tableGroupUsers != null)) {
                    this.tableGroupUsers.InitVars();
                }
            }
            this.tableSynonyms = ((SynonymsDataTable)(base.Tables["Synonyms"]));
            if ((initTable == true)) {
                if ((this.tableSynonyms != null)) {
                    this.tableSynonyms.InitVars();
                }
            }
            this.relationfk_tables_ref_databases = this.Relations["fk_tables_ref_databases"];
            this.relationfk_tablecolumns_ref_tables = this.Relations["fk_tablecolumns_ref_tables"];
            this.relationfk_fks_ref_tables = this.Relations["fk_fks_ref_tables"];
            this.relationFK_FKs_FKMore = this.Relations["FK_FKs_FKMore"];
            this.relationFK_Tables_UniqueConstraints = this.Relations["FK_Tables_UniqueConstraints"];
            this.relationfk_UniqueConstraintColumns_refUniqueConstraints = this.Relations["fk_UniqueConstraintColumns_refUniqueConstraints"];
            this.relationFK_Tables_Indexes = this.Relations["FK_Tables_Indexes"];
            this.relationFK_Indexes_IndexColumns = this.Relations["FK_Indexes_IndexColumns"];
            this.relationFK_Tables_Checks = this.Relations["FK_Tables_Checks"];
            this.relationFK_Tables_Triggers = this.Relations["FK_Tables_Triggers"];
            this.relationFK_Tables_TablePartitions = this.Relations["FK_Tables_TablePartitions"];
            this.relationFK_TablePartitions_PartitionRules = this.Relations["FK_TablePartitions_PartitionRules"];
            this.relationfk_exttables_ref_databases = this.Relations["fk_exttables_ref_databases"];
            this.relationfk_exttablecolumns_ref_exttables = this.Relations["fk_exttablecolumns_ref_exttables"];
            this.relationfk_views_ref_databases = this.Relations["fk_views_ref_databases"];
            this.relationFK_Views_ViewTriggers = this.Relations["FK_Views_ViewTriggers"];
            this.relationFK_Views_ViewIndexes = this.Relations["FK_Views_ViewIndexes"];
            this.relationFK_ViewIndexes_ViewIndexColumns = this.Relations["FK_ViewIndexes_ViewIndexColumns"];
            this.relationfk_sequences_ref_databases = this.Relations["fk_sequences_ref_databases"];
            this.relationfk_dictionaries_ref_databases = this.Relations["fk_dictionaries_ref_databases"];
            this.relationfk_materializedviews_ref_databases = this.Relations["fk_materializedviews_ref_databases"];
            this.relationkf_sps_ref_databases = this.Relations["kf_sps_ref_databases"];
            this.relationFK_Databases_ScalarFunctions = this.Relations["FK_Databases_ScalarFunctions"];
            this.relationFK_Databases_TableFunctions = this.Relations["FK_Databases_TableFunctions"];
            this.relationFK_Databases_UDFs = this.Relations["FK_Databases_UDFs"];
            this.relationFK_Databases_WindowFunctions = this.Relations["FK_Databases_WindowFunctions"];
            this.relationFK_Databases_Aggregates = this.Relations["FK_Databases_Aggregates"];
            this.relationfk_groupusers_ref_groups = this.Relations["fk_groupusers_ref_groups"];
            this.relationFK_Users_GroupUsers = this.Relations["FK_Users_GroupUsers"];
            this.relationFK_Databases_Synonims = this.Relations["FK_Databases_Synonims"];
            this.relationTablePartitions_TablePartitions = this.Relations["TablePartitions_TablePartitions"];
        }
    }
}

#pragma warning restore 1591
