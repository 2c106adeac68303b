namespace Nordemex.MPP.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DBSchemaDataSet : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            DataSetName = "DBSchemaDataSet";
            Prefix = "";
            Namespace = "http://schemas.example/NetezzaWorkbenchDBSchemaDataSet.xsd";
            Locale = new global::System.Globalization.CultureInfo("en");
            EnforceConstraints = true;
            SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDatabases = new DatabasesDataTable();
            base.Tables.Add(this.tableDatabases);
            this.tableTables = new TablesDataTable();
            base.Tables.Add(this.tableTables);
            this.tableTableColumns = new TableColumnsDataTable();
            base.Tables.Add(this.tableTableColumns);
            this.tableFKs = new FKsDataTable();
            base.Tables.Add(this.tableFKs);
            this.tableFKMore = new FKMoreDataTable();
            base.Tables.Add(this.tableFKMore);
            this.tableUniqueConstraints = new UniqueConstraintsDataTable();
            base.Tables.Add(this.tableUniqueConstraints);
            this.tableUniqueConstraintColumns = new UniqueConstraintColumnsDataTable();
            base.Tables.Add(this.tableUniqueConstraintColumns);
            this.tableIndexes = new IndexesDataTable();
            base.Tables.Add(this.tableIndexes);
            this.tableIndexColumns = new IndexColumnsDataTable();
            base.Tables.Add(this.tableIndexColumns);
            this.tableChecks = new ChecksDataTable();
            base.Tables.Add(this.tableChecks);
            this.tableTriggers = new TriggersDataTable();
            base.Tables.Add(this.tableTriggers);
            this.tableTablePartitions = new TablePartitionsDataTable();
            base.Tables.Add(this.tableTablePartitions);
            this.tablePartitionRules = new PartitionRulesDataTable();
            base.Tables.Add(this.tablePartitionRules);
            this.tableExtTables = new ExtTablesDataTable();
            base.Tables.Add(this.tableExtTables);
            this.tableExtTableColumns = new ExtTableColumnsDataTable();
            base.Tables.Add(this.tableExtTableColumns);
            this.tableViews = new ViewsDataTable();
            base.Tables.Add(this.tableViews);
            this.tableViewTriggers = new ViewTriggersDataTable();
            base.Tables.Add(this.tableViewTriggers);
            this.tableViewIndexes = new ViewIndexesDataTable();
            base.Tables.Add(this.tableViewIndexes);
            this.tableViewIndexColumns = new ViewIndexColumnsDataTable();
            base.Tables.Add(this.tableViewIndexColumns);
            this.tableSequences = new SequencesDataTable();
            base.Tables.Add(this.tableSequences);
            this.tableDictionaries = new DictionariesDataTable();
            base.Tables.Add(this.tableDictionaries);
            this.tableMaterializedViews = new MaterializedViewsDataTable();
            base.Tables.Add(this.tableMaterializedViews);
            this.tableSPs = new SPsDataTable();
            base.Tables.Add(this.tableSPs);
            this.tableScalarFunctions = new ScalarFunctionsDataTable();
            base.Tables.Add(this.tableScalarFunctions);
            this.tableTableFunctions = new TableFunctionsDataTable();
            base.Tables.Add(this.tableTableFunctions);
            this.tableFunctions = new FunctionsDataTable();
            base.Tables.Add(this.tableFunctions);
            this.tableWindowFunctions = new WindowFunctionsDataTable();
            base.Tables.Add(this.tableWindowFunctions);
            this.tableAggregates = new AggregatesDataTable();
            base.Tables.Add(this.tableAggregates);
            this.tableGroups = new GroupsDataTable();
            base.Tables.Add(this.tableGroups);
            this.tableUsers = new UsersDataTable();
            base.Tables.Add(this.tableUsers);
            this.tableGroupUsers = new GroupUsersDataTable();
            base.Tables.Add(this.tableGroupUsers);
            this.tableSynonyms = new SynonymsDataTable();
            base.Tables.Add(this.tableSynonyms);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_tables_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTables.ParentIDColumn});
            this.tableTables.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_tablecolumns_ref_tables", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTableColumns.ParentIDColumn});
            this.tableTableColumns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_fks_ref_tables", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKs.ParentIDColumn});
            this.tableFKs.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKs_FKMore", new global::System.Data.DataColumn[] {
                        this.tableFKs.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKMore.ParentIDColumn});
            this.tableFKMore.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Tables_UniqueConstraints", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraints.ParentIDColumn});
            this.tableUniqueConstraints.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_UniqueConstraintColumns_refUniqueConstraints", new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraints.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraintColumns.ParentIDColumn});
            this.tableUniqueConstraintColumns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Tables_Indexes", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIndexes.ParentIDColumn});
            this.tableIndexes.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Indexes_IndexColumns", new global::System.Data.DataColumn[] {
                        this.tableIndexes.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIndexColumns.ParentIDColumn});
            this.tableIndexColumns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Tables_Checks", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableChecks.ParentIDColumn});
            this.tableChecks.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Tables_Triggers", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTriggers.ParentIDColumn});
            this.tableTriggers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Tables_TablePartitions", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.ParentIDColumn});
            this.tableTablePartitions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TablePartitions_PartitionRules", new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePartitionRules.ParentIDColumn});
            this.tablePartitionRules.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_exttables_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtTables.ParentIDColumn});
            this.tableExtTables.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_exttablecolumns_ref_exttables", new global::System.Data.DataColumn[] {
                        this.tableExtTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtTableColumns.ParentIDColumn});
            this.tableExtTableColumns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_views_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViews.ParentIDColumn});
            this.tableViews.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Views_ViewTriggers", new global::System.Data.DataColumn[] {
                        this.tableViews.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewTriggers.ParentIDColumn});
            this.tableViewTriggers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Views_ViewIndexes", new global::System.Data.DataColumn[] {
                        this.tableViews.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewIndexes.ParentIDColumn});
            this.tableViewIndexes.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ViewIndexes_ViewIndexColumns", new global::System.Data.DataColumn[] {
                        this.tableViewIndexes.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewIndexColumns.ParentIDColumn});
            this.tableViewIndexColumns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_sequences_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSequences.ParentIDColumn});
            this.tableSequences.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_dictionaries_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDictionaries.ParentIDColumn});
            this.tableDictionaries.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_materializedviews_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMaterializedViews.ParentIDColumn});
            this.tableMaterializedViews.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("kf_sps_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSPs.ParentIDColumn});
            this.tableSPs.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_ScalarFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableScalarFunctions.ParentIDColumn});
            this.tableScalarFunctions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_TableFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTableFunctions.ParentIDColumn});
            this.tableTableFunctions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_UDFs", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFunctions.ParentIDColumn});
            this.tableFunctions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_WindowFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWindowFunctions.ParentIDColumn});
            this.tableWindowFunctions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_Aggregates", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAggregates.ParentIDColumn});
            this.tableAggregates.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("fk_groupusers_ref_groups", new global::System.Data.DataColumn[] {
                        this.tableGroups.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupUsers.GroupIDColumn});
            this.tableGroupUsers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Users_GroupUsers", new global::System.Data.DataColumn[] {
                        this.tableUsers.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupUsers.UserIDColumn});
            this.tableGroupUsers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Databases_Synonims", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSynonyms.ParentIDColumn});
            this.tableSynonyms.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationfk_tables_ref_databases = new global::System.Data.DataRelation("fk_tables_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTables.ParentIDColumn}, false);
            this.relationfk_tables_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_tables_ref_databases);
            this.relationfk_tablecolumns_ref_tables = new global::System.Data.DataRelation("fk_tablecolumns_ref_tables", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTableColumns.ParentIDColumn}, false);
            this.relationfk_tablecolumns_ref_tables.Nested = true;
            this.Relations.Add(this.relationfk_tablecolumns_ref_tables);
            this.relationfk_fks_ref_tables = new global::System.Data.DataRelation("fk_fks_ref_tables", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKs.ParentIDColumn}, false);
            this.relationfk_fks_ref_tables.Nested = true;
            this.Relations.Add(this.relationfk_fks_ref_tables);
            this.relationFK_FKs_FKMore = new global::System.Data.DataRelation("FK_FKs_FKMore", new global::System.Data.DataColumn[] {
                        this.tableFKs.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKMore.ParentIDColumn}, false);
            this.relationFK_FKs_FKMore.Nested = true;
            this.Relations.Add(this.relationFK_FKs_FKMore);
            this.relationFK_Tables_UniqueConstraints = new global::System.Data.DataRelation("FK_Tables_UniqueConstraints", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraints.ParentIDColumn}, false);
            this.relationFK_Tables_UniqueConstraints.Nested = true;
            this.Relations.Add(this.relationFK_Tables_UniqueConstraints);
            this.relationfk_UniqueConstraintColumns_refUniqueConstraints = new global::System.Data.DataRelation("fk_UniqueConstraintColumns_refUniqueConstraints", new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraints.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUniqueConstraintColumns.ParentIDColumn}, false);
            this.relationfk_UniqueConstraintColumns_refUniqueConstraints.Nested = true;
            this.Relations.Add(this.relationfk_UniqueConstraintColumns_refUniqueConstraints);
            this.relationFK_Tables_Indexes = new global::System.Data.DataRelation("FK_Tables_Indexes", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIndexes.ParentIDColumn}, false);
            this.relationFK_Tables_Indexes.Nested = true;
            this.Relations.Add(this.relationFK_Tables_Indexes);
            this.relationFK_Indexes_IndexColumns = new global::System.Data.DataRelation("FK_Indexes_IndexColumns", new global::System.Data.DataColumn[] {
                        this.tableIndexes.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIndexColumns.ParentIDColumn}, false);
            this.relationFK_Indexes_IndexColumns.Nested = true;
            this.Relations.Add(this.relationFK_Indexes_IndexColumns);
            this.relationFK_Tables_Checks = new global::System.Data.DataRelation("FK_Tables_Checks", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableChecks.ParentIDColumn}, false);
            this.relationFK_Tables_Checks.Nested = true;
            this.Relations.Add(this.relationFK_Tables_Checks);
            this.relationFK_Tables_Triggers = new global::System.Data.DataRelation("FK_Tables_Triggers", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTriggers.ParentIDColumn}, false);
            this.relationFK_Tables_Triggers.Nested = true;
            this.Relations.Add(this.relationFK_Tables_Triggers);
            this.relationFK_Tables_TablePartitions = new global::System.Data.DataRelation("FK_Tables_TablePartitions", new global::System.Data.DataColumn[] {
                        this.tableTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.ParentIDColumn}, false);
            this.relationFK_Tables_TablePartitions.Nested = true;
            this.Relations.Add(this.relationFK_Tables_TablePartitions);
            this.relationFK_TablePartitions_PartitionRules = new global::System.Data.DataRelation("FK_TablePartitions_PartitionRules", new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePartitionRules.ParentIDColumn}, false);
            this.relationFK_TablePartitions_PartitionRules.Nested = true;
            this.Relations.Add(this.relationFK_TablePartitions_PartitionRules);
            this.relationfk_exttables_ref_databases = new global::System.Data.DataRelation("fk_exttables_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtTables.ParentIDColumn}, false);
            this.relationfk_exttables_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_exttables_ref_databases);
            this.relationfk_exttablecolumns_ref_exttables = new global::System.Data.DataRelation("fk_exttablecolumns_ref_exttables", new global::System.Data.DataColumn[] {
                        this.tableExtTables.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtTableColumns.ParentIDColumn}, false);
            this.relationfk_exttablecolumns_ref_exttables.Nested = true;
            this.Relations.Add(this.relationfk_exttablecolumns_ref_exttables);
            this.relationfk_views_ref_databases = new global::System.Data.DataRelation("fk_views_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViews.ParentIDColumn}, false);
            this.relationfk_views_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_views_ref_databases);
            this.relationFK_Views_ViewTriggers = new global::System.Data.DataRelation("FK_Views_ViewTriggers", new global::System.Data.DataColumn[] {
                        this.tableViews.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewTriggers.ParentIDColumn}, false);
            this.relationFK_Views_ViewTriggers.Nested = true;
            this.Relations.Add(this.relationFK_Views_ViewTriggers);
            this.relationFK_Views_ViewIndexes = new global::System.Data.DataRelation("FK_Views_ViewIndexes", new global::System.Data.DataColumn[] {
                        this.tableViews.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewIndexes.ParentIDColumn}, false);
            this.relationFK_Views_ViewIndexes.Nested = true;
            this.Relations.Add(this.relationFK_Views_ViewIndexes);
            this.relationFK_ViewIndexes_ViewIndexColumns = new global::System.Data.DataRelation("FK_ViewIndexes_ViewIndexColumns", new global::System.Data.DataColumn[] {
                        this.tableViewIndexes.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableViewIndexColumns.ParentIDColumn}, false);
            this.relationFK_ViewIndexes_ViewIndexColumns.Nested = true;
            this.Relations.Add(this.relationFK_ViewIndexes_ViewIndexColumns);
            this.relationfk_sequences_ref_databases = new global::System.Data.DataRelation("fk_sequences_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSequences.ParentIDColumn}, false);
            this.relationfk_sequences_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_sequences_ref_databases);
            this.relationfk_dictionaries_ref_databases = new global::System.Data.DataRelation("fk_dictionaries_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDictionaries.ParentIDColumn}, false);
            this.relationfk_dictionaries_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_dictionaries_ref_databases);
            this.relationfk_materializedviews_ref_databases = new global::System.Data.DataRelation("fk_materializedviews_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMaterializedViews.ParentIDColumn}, false);
            this.relationfk_materializedviews_ref_databases.Nested = true;
            this.Relations.Add(this.relationfk_materializedviews_ref_databases);
            this.relationkf_sps_ref_databases = new global::System.Data.DataRelation("kf_sps_ref_databases", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSPs.ParentIDColumn}, false);
            this.relationkf_sps_ref_databases.Nested = true;
            this.Relations.Add(this.relationkf_sps_ref_databases);
            this.relationFK_Databases_ScalarFunctions = new global::System.Data.DataRelation("FK_Databases_ScalarFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableScalarFunctions.ParentIDColumn}, false);
            this.relationFK_Databases_ScalarFunctions.Nested = true;
            this.Relations.Add(this.relationFK_Databases_ScalarFunctions);
            this.relationFK_Databases_TableFunctions = new global::System.Data.DataRelation("FK_Databases_TableFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTableFunctions.ParentIDColumn}, false);
            this.relationFK_Databases_TableFunctions.Nested = true;
            this.Relations.Add(this.relationFK_Databases_TableFunctions);
            this.relationFK_Databases_UDFs = new global::System.Data.DataRelation("FK_Databases_UDFs", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFunctions.ParentIDColumn}, false);
            this.relationFK_Databases_UDFs.Nested = true;
            this.Relations.Add(this.relationFK_Databases_UDFs);
            this.relationFK_Databases_WindowFunctions = new global::System.Data.DataRelation("FK_Databases_WindowFunctions", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWindowFunctions.ParentIDColumn}, false);
            this.relationFK_Databases_WindowFunctions.Nested = true;
            this.Relations.Add(this.relationFK_Databases_WindowFunctions);
            this.relationFK_Databases_Aggregates = new global::System.Data.DataRelation("FK_Databases_Aggregates", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAggregates.ParentIDColumn}, false);
            this.relationFK_Databases_Aggregates.Nested = true;
            this.Relations.Add(this.relationFK_Databases_Aggregates);
            this.relationfk_groupusers_ref_groups = new global::System.Data.DataRelation("fk_groupusers_ref_groups", new global::System.Data.DataColumn[] {
                        this.tableGroups.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupUsers.GroupIDColumn}, false);
            this.Relations.Add(this.relationfk_groupusers_ref_groups);
            this.relationFK_Users_GroupUsers = new global::System.Data.DataRelation("FK_Users_GroupUsers", new global::System.Data.DataColumn[] {
                        this.tableUsers.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupUsers.UserIDColumn}, false);
            this.Relations.Add(this.relationFK_Users_GroupUsers);
            this.relationFK_Databases_Synonims = new global::System.Data.DataRelation("FK_Databases_Synonims", new global::System.Data.DataColumn[] {
                        this.tableDatabases.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSynonyms.ParentIDColumn}, false);
            this.Relations.Add(this.relationFK_Databases_Synonims);
            this.relationTablePartitions_TablePartitions = new global::System.Data.DataRelation("TablePartitions_TablePartitions", new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTablePartitions.ParentPartitionIDColumn}, false);
            this.Relations.Add(this.relationTablePartitions_TablePartitions);
        }
    }
}
