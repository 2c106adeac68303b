using System.Collections.Generic;
using System.Data;
using Nordemex.MPP.Common;

namespace VALRILIN.Generators.Base
{
    /// <summary>
    /// Base of every DDL generator: it reads a foreign database's catalog through its own
    /// connection and turns the objects the user picked into scriptable entities whose types are
    /// mapped for TargetDB. The wizard drives it in this order: GetConnectionPropsControl (the
    /// connection page gives ConnectionString), TargetDB, GetObjectLists, then ScriptObjects for
    /// the object kinds chosen.
    /// </summary>
    public abstract class BaseDDLGenerator
    {
        private TargetDBType targetDB = TargetDBType.Unknown;
        private string connectionString = string.Empty;

        /// <summary>
        /// Provider whose data types the target types are formatted in; follows TargetDB.
        /// </summary>
        protected DatabaseUtils.DataProviderType targetProviderType = DatabaseUtils.DataProviderType.None;

        public abstract string Title { get; }

        /// <summary>
        /// Provider type of the source; by default the one its connection string names.
        /// </summary>
        public virtual DatabaseUtils.DataProviderType SourceDataProviderType
        {
            get { return DatabaseUtils.GetDataProviderType(ConnectionString ?? string.Empty); }
        }

        protected DatabaseUtils.DataProviderType SourceProvider
        {
            get { return SourceDataProviderType; }
        }

        public abstract List<TargetDBType> SupportedTargetDBs { get; }

        public TargetDBType TargetDB
        {
            get { return targetDB; }
            set
            {
                targetDB = value;
                targetProviderType = GeneratorUtils.TargetDBTypeToProviderType(value);
                OnTargetDBChanged();
            }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                OnConnectionStringChanged();
            }
        }

        protected virtual void OnTargetDBChanged()
        {
        }

        protected virtual void OnConnectionStringChanged()
        {
        }

        /// <summary>
        /// The page that asks for the source connection, or null to use the common connection dialog.
        /// </summary>
        public abstract IConnectionPropsControl GetConnectionPropsControl();

        /// <summary>
        /// The generator's own options page for the given wizard stage, or null.
        /// </summary>
        public abstract IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage);

        /// <summary>
        /// Opens a connection to the source; the caller disposes it.
        /// </summary>
        public abstract IDbConnection CreateConnection();

        public abstract Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists();

        protected abstract ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection);
        protected abstract ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection);
        protected abstract ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection);
        protected abstract ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection);
        protected abstract ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection);

        /// <summary>
        /// Reads every object of the requested kinds from objectLists over one connection. A kind
        /// with no list, or for which the generator gives null, has no key in the result.
        /// </summary>
        public Dictionary<TargetObjectType, ScriptableEntityList> ScriptObjects(Dictionary<TargetObjectType, ObjectListEntityList> objectLists, List<TargetObjectType> objectTypes)
        {
            var result = new Dictionary<TargetObjectType, ScriptableEntityList>();
            using (IDbConnection connection = CreateConnection())
            {
                foreach (TargetObjectType type in objectTypes)
                {
                    ObjectListEntityList list = null;
                    if (!objectLists.TryGetValue(type, out list) || list == null)
                        continue;
                    ScriptableEntityList entities = null;
                    switch (type)
                    {
                        case TargetObjectType.Table: entities = GetTables(list, connection); break;
                        case TargetObjectType.View: entities = GetViews(list, connection); break;
                        case TargetObjectType.MaterializedView: entities = GetMateraializedViews(list, connection); break;
                        case TargetObjectType.Sequence: entities = GetSequences(list, connection); break;
                        case TargetObjectType.Synonym: entities = GetSynonyms(list, connection); break;
                    }
                    if (entities != null)
                        result[type] = entities;
                }
            }
            return result;
        }

        /// <summary>
        /// The name by which the source object is addressed in a query on the source (schema.name,
        /// quoted where needed); db is not used unless a generator needs it.
        /// </summary>
        public virtual string FormatName(string db, string schema, string name, bool force, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return SqlUtils.GetQualifiedName(schema, name, force, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public override string ToString()
        {
            return Title;
        }
    }

    public static class GeneratorUtils
    {
        /// <summary>
        /// The target kind a connection of the given provider leads to; Unknown for a provider no
        /// target stands for.
        /// </summary>
        public static TargetDBType ProviderTypeToTargetDBType(DatabaseUtils.DataProviderType providerType)
        {
            if (DatabaseUtils.IsNetezza(providerType)) return TargetDBType.Netezza;
            if (DatabaseUtils.IsGreenPlum(providerType) || DatabaseUtils.IsPostgreSQL(providerType)) return TargetDBType.Greenplum;
            if (DatabaseUtils.IsTeradata(providerType)) return TargetDBType.Teradata;
            if (DatabaseUtils.IsHUGEdata(providerType)) return TargetDBType.HUGEdata;
            if (DatabaseUtils.IsRedshift(providerType)) return TargetDBType.Redshift;
            if (DatabaseUtils.IsParAccel(providerType)) return TargetDBType.ParAccel;
            return TargetDBType.Unknown;
        }

        internal static DatabaseUtils.DataProviderType TargetDBTypeToProviderType(TargetDBType target)
        {
            switch (target)
            {
                case TargetDBType.Netezza: return DatabaseUtils.DataProviderType.NetezzaOleDb;
                case TargetDBType.Greenplum: return DatabaseUtils.DataProviderType.GreenplumNative;
                case TargetDBType.Teradata: return DatabaseUtils.DataProviderType.TeradataNative;
                case TargetDBType.HUGEdata: return DatabaseUtils.DataProviderType.HUGEdataUsingMySql;
                case TargetDBType.ParAccel: return DatabaseUtils.DataProviderType.ParAccelNative;
                case TargetDBType.Redshift: return DatabaseUtils.DataProviderType.Redshift;
                default: return DatabaseUtils.DataProviderType.None;
            }
        }
    }
}
