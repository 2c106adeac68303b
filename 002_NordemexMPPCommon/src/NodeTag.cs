/*
 * Describes database objects as tagged nodes. Each tag carries a NodeKind, a system flag and a
 * description on top of the owner, schema and name held by OwnedNamedObject. CreateDBObjTag turns
 * a kind plus the catalog values read for one object into the matching table or view tag subclass,
 * so callers need not choose the constructor themselves. GetPluralKind and GetSingularKind
 * translate between an object kind and the kind of the group that holds it, and for every pair
 * they list, each undoes the other. DBNodeTag adds database details and a display label,
 * TableNodeTag adds column, distribution, organization, inheritance and storage data, and
 * SystemTableNodeTag narrows a table tag to a system table.
 */
using System;
using System.Collections.Generic;

using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Common
{
    public class NodeTag : OwnedNamedObject
    {
        /// <summary>
        /// The kind is public and mutable; subclasses such as SystemTableNodeTag overwrite it after
        /// the base constructor has set it.
        /// </summary>
        public NodeKind kind;
        /// <summary>
        /// Starts false because neither NodeTag constructor sets it; it is changed only by subclass
        /// constructors or by the object initializers in CreateDBObjTag.
        /// </summary>
        public bool isSystem;
        public string description = string.Empty;

        public NodeTag(NodeKind kind, string owner, string schema, string name, string description)
            : base(owner, schema, name)
        {
            this.kind = kind;
            this.description = description;
        }

        /// <summary>
        /// Leaves owner, schema and name empty, so only the kind and description carry information
        /// in such a tag.
        /// </summary>
        public NodeTag(NodeKind kind, string description = "")
            : base(string.Empty, string.Empty, string.Empty)
        {
            this.kind = kind;
            this.description = description;
        }

        /// <summary>
        /// Returns true for seven kinds: system scalar functions, system SPs, system tables, system
        /// table functions, system views, management tables and management views. It looks only at
        /// the kind, never at the isSystem field of a tag.
        /// </summary>
        public static bool IsSystemObjectType(NodeKind kind)
        {
            return kind == NodeKind.SystemScalarFunction ||
                   kind == NodeKind.SystemSP ||
                   kind == NodeKind.SystemTable ||
                   kind == NodeKind.SystemTableFunction ||
                   kind == NodeKind.SystemView ||
                   kind == NodeKind.ManagementTable ||
                   kind == NodeKind.ManagementView;
        }

        /// <summary>
        /// This is just a helper method that will create the correct Object Entity, because it gets awkward when you are creating the tag
        /// in a grid or in the RetrievalHandlers.
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="id"></param>
        /// <param name="owner"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="columnCount"></param>
        /// <param name="distributeOnCount"></param>
        /// <param name="inheritsFrom"></param>
        /// <param name="storageParams"></param>
        /// <param name="isSystem"></param>
        /// <returns></returns>
        public static NodeTag CreateDBObjTag(NodeKind kind, long id, string owner, string schema, string name, string description, int columnCount, int distributeOnCount, int organizeOnCount,
            List<DBObjectInfo> inheritsFrom, Dictionary<string, string> storageParams, string tableSpace, bool isSystem)
        {
            // Which arguments reach the tag depends on the kind. Only Table uses tableSpace, only
            // Table and ExternalTable get organizeOnCount and storageParams, and only Table and
            // SystemTable get inheritsFrom. The isSystem argument is applied to Table,
            // ExternalTable, View and MaterializedView. SystemTable ignores it because
            // SystemTableNodeTag sets the flag itself, and the management and system view cases do
            // not pass it.
            switch (kind)
            {
                case NodeKind.Table: return new TableNodeTag(id, owner, schema, name, description, columnCount, distributeOnCount, organizeOnCount, inheritsFrom, storageParams, tableSpace) { isSystem = isSystem };
                case NodeKind.SystemTable: return new SystemTableNodeTag(id, owner, schema, name, description, columnCount, distributeOnCount, inheritsFrom);

                case NodeKind.ExternalTable: return new ExternalTableNodeTag(id, owner, schema, name, description, columnCount, distributeOnCount) { isSystem = isSystem, storageParams = storageParams, organizeOnCount = organizeOnCount };
                case NodeKind.ManagementTable: return new ManagementTableNodeTag(id, owner, schema, name, description, columnCount, distributeOnCount);

                case NodeKind.View: return new ViewNodeTag(id, owner, schema, name, description, columnCount) { isSystem = isSystem };
                case NodeKind.MaterializedView: return new MaterializedViewNodeTag(id, owner, schema, name, description, columnCount, distributeOnCount) { isSystem = isSystem };
                case NodeKind.SystemView: return new SystemViewNodeTag(id, owner, schema, name, description, columnCount);
				case NodeKind.ManagementView: return new ManagementViewNodeTag(id, owner, schema, name, description, columnCount);

                // Any kind outside these eight throws, including UDF and plural kinds such as
                // Tables.
                default: throw new Exception("Unsupported object entity type.");
            }
        }

        #region Node Kind Helpers

        /// <summary>
        /// Maps a single-object kind to the kind of its collection; for example, Table gives Tables
        /// and Index gives Indexes. Kinds without a case return None, so callers must expect None.
        /// These include plural kinds themselves and SystemTableFunction, even though
        /// IsSystemObjectType counts the latter as a system kind.
        /// </summary>
        public static NodeKind GetPluralKind(NodeKind kind)
        {
            switch (kind)
            {
                case NodeKind.Table: return NodeKind.Tables;
                case NodeKind.SystemTable: return NodeKind.SystemTables;
                case NodeKind.ManagementTable: return NodeKind.ManagementTables;
                case NodeKind.ExternalTable: return NodeKind.ExternalTables;

                case NodeKind.View: return NodeKind.Views;
                case NodeKind.SystemView: return NodeKind.SystemViews;
                case NodeKind.ManagementView: return NodeKind.ManagementViews;
				case NodeKind.MaterializedView: return NodeKind.MaterializedViews;

                case NodeKind.UDF: return NodeKind.UDFs;
                case NodeKind.Aggregate: return NodeKind.Aggregates;
                case NodeKind.SP: return NodeKind.SPs;
                case NodeKind.SystemSP: return NodeKind.SystemSPs;
                case NodeKind.ScalarFunction: return NodeKind.ScalarFunctions;
                case NodeKind.TableFunction: return NodeKind.TableFunctions;
                case NodeKind.ExtendedSP: return NodeKind.ExtendedSPs;

                case NodeKind.FileSpace: return NodeKind.FileSpaces;
                case NodeKind.ResourceQueue: return NodeKind.ResourceQueues;

                case NodeKind.Library: return NodeKind.Libraries;
                case NodeKind.Sequence: return NodeKind.Sequences;
                case NodeKind.Synonym: return NodeKind.Synonyms;

                case NodeKind.SystemScalarFunction: return NodeKind.SystemScalarFunctions;
                case NodeKind.WindowFunction: return NodeKind.WindowFunctions;

                case NodeKind.Column: return NodeKind.Columns;
                case NodeKind.UniqueKey: return NodeKind.UniqueKeys;
                case NodeKind.Reference: return NodeKind.References;
                case NodeKind.Trigger: return NodeKind.Triggers;
                case NodeKind.Index: return NodeKind.Indexes;
                case NodeKind.CheckConstraint: return NodeKind.CheckConstraints;
                case NodeKind.Dictionary: return NodeKind.Dictionaries;
                default: return NodeKind.None;
            }
        }

        /// <summary>
        /// This is the reverse of GetPluralKind over the same 29 pairs, so
        /// GetSingularKind(GetPluralKind(View)) is View. Singular kinds and anything unlisted fall
        /// through the switch and give None.
        /// </summary>
        public static NodeKind GetSingularKind(NodeKind kind)
        {
            switch (kind)
            {
                case NodeKind.Tables: return NodeKind.Table;
                case NodeKind.SystemTables: return NodeKind.SystemTable;
                case NodeKind.ManagementTables: return NodeKind.ManagementTable;
                case NodeKind.ExternalTables: return NodeKind.ExternalTable;

                case NodeKind.Views: return NodeKind.View;
                case NodeKind.SystemViews: return NodeKind.SystemView;
				case NodeKind.ManagementViews: return NodeKind.ManagementView;
				case NodeKind.MaterializedViews: return NodeKind.MaterializedView;

                case NodeKind.UDFs: return NodeKind.UDF;
                case NodeKind.Aggregates: return NodeKind.Aggregate;
                case NodeKind.SPs: return NodeKind.SP;
                case NodeKind.SystemSPs: return NodeKind.SystemSP;
                case NodeKind.ScalarFunctions: return NodeKind.ScalarFunction;
                case NodeKind.TableFunctions: return NodeKind.TableFunction;
                case NodeKind.ExtendedSPs: return NodeKind.ExtendedSP;

                case NodeKind.FileSpaces: return NodeKind.FileSpace;
                case NodeKind.ResourceQueues: return NodeKind.ResourceQueue;

                case NodeKind.Libraries: return NodeKind.Library;
                case NodeKind.Sequences: return NodeKind.Sequence;
                case NodeKind.Synonyms: return NodeKind.Synonym;
                case NodeKind.SystemScalarFunctions: return NodeKind.SystemScalarFunction;
                case NodeKind.WindowFunctions: return NodeKind.WindowFunction;

                case NodeKind.Columns: return NodeKind.Column;
                case NodeKind.UniqueKeys: return NodeKind.UniqueKey;
                case NodeKind.References: return NodeKind.Reference;
                case NodeKind.Triggers: return NodeKind.Trigger;
                case NodeKind.Indexes: return NodeKind.Index;
                case NodeKind.CheckConstraints: return NodeKind.CheckConstraint;
                case NodeKind.Dictionaries: return NodeKind.Dictionary;
            }

            return NodeKind.None;
        }
        #endregion
    }

    /// <summary>
    /// Node tag describing a database.
    /// </summary>
    public class DBNodeTag : NodeTag
    {
        public long id;
        public string collation = string.Empty;
        public string charset = string.Empty;
        /// <summary>
        /// Holds preformatted size text; leaving it empty suppresses the size suffix in
        /// GetDisplayLabel.
        /// </summary>
        public string humanReadableSize = string.Empty;

        public DBNodeTag(long id, string owner, string schema, string name, string description, string collation, string charset, string humanReadableSize)
            : base(NodeKind.DB, owner, schema, name, description)
        {
            this.id = id;
            this.collation = collation;
            this.charset = charset;
            this.humanReadableSize = humanReadableSize;
        }

        /// <summary>
        /// Starts from the inherited FormatName result, passing all four flags through, and appends
        /// the size in parentheses only when humanReadableSize is non-empty. For example, a
        /// formatted name "sales" with size "2 GB" gives "sales (2 GB)", and with an empty size
        /// just "sales".
        /// </summary>
        public string GetDisplayLabel(bool showSchema, bool useQuotedIdentifiers, 
            bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string s = this.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseServer, isCaseSensitiveServer);
            if (!string.IsNullOrEmpty(humanReadableSize))
            {
                s += string.Format(" ({0})", humanReadableSize);
            }
            return s;
        }
    }

    /// <summary>
    /// Node tag describing a table.
    /// </summary>
    public class TableNodeTag : NodeTag
    {
        public long id;
        public int columnCount;
        /// <summary>
        /// These -1 defaults never survive construction, because both constructors assign the
        /// passed counts; SystemTableNodeTag passes -1 for organizeOnCount explicitly.
        /// </summary>
        public int distributeOnCount = -1;
        public int organizeOnCount = -1;
        public List<DBObjectInfo> inheritsFrom;
        /// <summary>
        /// No constructor shown here assigns inheritedBy, so it stays null until something sets it
        /// from outside.
        /// </summary>
        public List<DBObjectInfo> inheritedBy;
        public Dictionary<string, string> storageParams;
        public string tableSpace = string.Empty;

        /// <summary>
        /// Both constructors set this to AllDML, and SystemTableNodeTag inherits that value
        /// unchanged.
        /// </summary>
        public SqlUtils.SqlStatementKind supportedDML { get; set; }

        /// <summary>
        /// This is identical to the next constructor except that tableSpace keeps its empty
        /// default.
        /// </summary>
        public TableNodeTag(long id, string owner, string schema, string name, string description, int columnCount,
            int distributeOnCount, int organizeOnCount, List<DBObjectInfo> inheritsFrom, Dictionary<string, string> storageParams)
            : base(NodeKind.Table, owner, schema, name, description)
        {
            this.id = id;
            this.columnCount = columnCount;
            this.distributeOnCount = distributeOnCount;
            this.organizeOnCount = organizeOnCount;
            this.inheritsFrom = inheritsFrom;
            this.storageParams = storageParams;

            this.supportedDML = SqlUtils.SqlStatementKind.AllDML;
        }

        public TableNodeTag(long id, string owner, string schema, string name, string description, int columnCount,
            int distributeOnCount, int organizeOnCount, List<DBObjectInfo> inheritsFrom, Dictionary<string, string> storageParams, string tableSpace)
            : base(NodeKind.Table, owner, schema, name, description)
        {
            this.id = id;
            this.columnCount = columnCount;
            this.distributeOnCount = distributeOnCount;
            this.organizeOnCount = organizeOnCount;
            this.inheritsFrom = inheritsFrom;
            this.storageParams = storageParams;
            this.tableSpace = tableSpace;

            this.supportedDML = SqlUtils.SqlStatementKind.AllDML;
        }
    }

    public class SystemTableNodeTag : TableNodeTag
    {
        /// <summary>
        /// Chains to the constructor without tableSpace, passing -1 for organizeOnCount and null
        /// for storageParams, so system tables carry no organization count, storage parameters or
        /// table space.
        /// </summary>
        public SystemTableNodeTag(long id, string owner, string schema, string name, string description, int columnCount,
            int distributeOnCount, List<DBObjectInfo> inheritsFrom) 
            : base(id, owner, schema, name, description, columnCount, distributeOnCount, (-1), inheritsFrom, null)
        {
            // The base constructor set kind to Table, so it is replaced here to make the tag
            // report SystemTable. isSystem is then forced true whatever the caller intended.
            this.kind = NodeKind.SystemTable;
            this.isSystem = true;
        }
    }
}
