/*
 * Holds in-memory descriptions of database catalog objects as nested classes of SchemaEntities:
 * tables and other owned objects, columns, keys, indexes, foreign keys, sequences, routines,
 * types, partitions, external tables, users and groups. Many types derive from OwnedNamedObject,
 * which turns an owner or schema plus a name into SQL identifier text through SqlUtils. Many of
 * those derive further from DBObjectInfo, which adds an ID, storage settings and lazily created
 * inheritance lists. Constructors fill in starting values, and callers assign the remaining
 * properties afterwards. Partition layout is a tree rooted in PartitionInfo.Partition, and its Add
 * methods find a parent rule by ID, so parent rules must be added before their children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.Serialization;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Acts only as a container, so outside code names each entity as SchemaEntities.ColumnInfo and
	/// so on.
	/// </summary>
	public class SchemaEntities
	{
		/// <summary>
		/// Base for entities addressed by an owner, a schema and a name. All three are plain
		/// settable strings with no validation, and the methods below combine them into SQL text.
		/// </summary>
		public class OwnedNamedObject
		{
			public string Owner
			{
				get;
				set;
			}

			public string Schema
			{
				get;
				set;
			}

			public string Name
			{
				get;
				set;
			}

			public OwnedNamedObject(string owner, string schema, string name)
			{
				Owner = owner;
				Schema = schema;
				Name = name;
			}

			/// <summary>
			/// Qualifies Name with Schema when Schema is non-empty and falls back to Owner
			/// otherwise. For example, Owner "dba", Schema "" and Name "orders" qualify orders with
			/// dba. The three flags pass unchanged to SqlUtils, which decides quoting and case. The
			/// method is virtual so SchemaInfo can drop the qualifier.
			/// </summary>
			public virtual string GetQualifiedName(bool forceQuotes, bool isLowerCaseServer, bool isCaseSensitiveServer)
			{
				return SqlUtils.GetQualifiedName((string.IsNullOrEmpty(Schema) ? Owner : Schema), Name, forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
			}

			/// <summary>
			/// Quotes only Name and never adds a qualifier.
			/// </summary>
			public string GetName(bool forceQuotes, bool isLowerCaseServer, bool isCaseSensitiveServer)
			{
				return SqlUtils.GetQuotedIdentifier(Name, forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
			}

			/// <summary>
			/// Quotes Owner alone, even when Schema is set, so it does not give the same qualifier
			/// that GetQualifiedName picks.
			/// </summary>
			public string GetOwner(bool forceQuotes, bool isLowerCaseServer, bool isCaseSensitiveServer)
			{
				return SqlUtils.GetQuotedIdentifier(Owner, forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
			}

			/// <summary>
			/// Chooses between the bare and the qualified form. Because GetQualifiedName is
			/// virtual, a SchemaInfo called with addSchema true still yields its unqualified name.
			/// </summary>
			public string FormatName(bool addSchema, bool forceQuotes, bool isLowerCaseServer, bool isCaseSensitiveServer)
			{
				if (!addSchema)
				{
					return GetName(forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
				}
				return GetQualifiedName(forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
			}
		}

		/// <summary>
		/// Adds a catalog ID, storage and distribution settings, and parent/child inheritance links
		/// to the owned name. The two link lists are created on first access through their public
		/// properties, so the Is/Has checks read the fields directly and never allocate.
		/// </summary>
		public class DBObjectInfo : OwnedNamedObject
		{
			/// <summary>
			/// Backing list for InheritsFrom. It stays null until the property is read, and null
			/// counts as having no parents.
			/// </summary>
			protected List<DBObjectInfo> inheritsFrom;

			/// <summary>
			/// Backing list for InheritedBy, also null until first read. HasInheritedChildren
			/// treats null and empty alike.
			/// </summary>
			protected List<DBObjectInfo> inheritedBy;

			public long ID
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public int ColumnCount
			{
				get;
				set;
			}

			public int DistributeOnCount
			{
				get;
				set;
			}

			public int OrganizeOnCount
			{
				get;
				set;
			}

			/// <summary>
			/// The constructor sets this to null, not to an empty dictionary, so readers need a
			/// null check before enumerating.
			/// </summary>
			public Dictionary<string, string> StorageParams
			{
				get;
				set;
			}

			public string TableSpace
			{
				get;
				set;
			}

			public bool IsSystem
			{
				get;
				set;
			}

			/// <summary>
			/// Null unless a caller attaches partition data; the constructor sets it to null
			/// explicitly.
			/// </summary>
			public PartitionInfo Partitions
			{
				get;
				set;
			}

			/// <summary>
			/// Starts as SqlUtils.SqlStatementKind.AllDML from the constructor.
			/// </summary>
			public SqlUtils.SqlStatementKind SupportedDML
			{
				get;
				set;
			}

			public string AccessControlList
			{
				get;
				set;
			}

			public Dictionary<string, string> Properties
			{
				get;
				set;
			}

			public bool IsSecure
			{
				get;
				set;
			}

			/// <summary>
			/// Reads the field rather than InheritsFrom, so asking this question never creates the
			/// list.
			/// </summary>
			public bool IsInherited
			{
				get
				{
					if (inheritsFrom != null)
					{
						return inheritsFrom.Count > 0;
					}
					return false;
				}
			}

			public bool HasInheritedChildren
			{
				get
				{
					if (inheritedBy != null)
					{
						return inheritedBy.Count > 0;
					}
					return false;
				}
			}

			/// <summary>
			/// Starts ColumnCount at 0 but DistributeOnCount and OrganizeOnCount at -1. TableSpace
			/// starts empty, Partitions and StorageParams null, and IsSystem and IsSecure false.
			/// Properties and AccessControlList are not assigned and stay null.
			/// </summary>
			public DBObjectInfo(long id, string owner, string schema, string name, string description) : base(owner, schema, name)
			{
				ID = id;
				Description = description;
				ColumnCount = 0;
				DistributeOnCount = -1;
				OrganizeOnCount = -1;
				Partitions = null;
				IsSystem = false;
				TableSpace = string.Empty;
				StorageParams = null;
				SupportedDML = SqlUtils.SqlStatementKind.AllDML;
				IsSecure = false;
			}

			/// <summary>
			/// Short-circuits on IsInherited, so the lazy getter runs only when the list already
			/// has entries. It then looks for the first parent whose ID equals objectID.
			/// </summary>
			public bool IsInheritedFrom(long objectID)
			{
				return IsInherited && InheritsFrom.FirstOrDefault((DBObjectInfo p) => p.ID == objectID) != null;
			}

			/// <summary>
			/// Uses the same scheme over the children list. It returns false without allocating
			/// when there are no children, otherwise true when any child has the given ID.
			/// </summary>
			public bool IsInheritedBy(long objectID)
			{
				return HasInheritedChildren && InheritedBy.FirstOrDefault((DBObjectInfo p) => p.ID == objectID) != null;
			}

			/// <summary>
			/// Creates and keeps an empty list on first read, so callers can add parents through
			/// InheritsFrom.Add and never see null. The two lists are independent: adding a parent
			/// here does not add this object to that parent's InheritedBy.
			/// </summary>
			public List<DBObjectInfo> InheritsFrom
			{
				get
				{
					if (inheritsFrom == null)
					{
						inheritsFrom = new List<DBObjectInfo>();
					}
					return inheritsFrom;
				}
			}

			/// <summary>
			/// Lazily created the same way. With no setter, this getter is the only route by which
			/// inheritedBy gets filled.
			/// </summary>
			public List<DBObjectInfo> InheritedBy
			{
				get
				{
					if (inheritedBy == null)
					{
						inheritedBy = new List<DBObjectInfo>();
					}
					return inheritedBy;
				}
			}
		}

		/// <summary>
		/// Database-level entry whose constructor starts AcceptsConnections at true and
		/// EntityCounts at null, so counts exist only once a caller assigns them.
		/// </summary>
		public class DatabaseInfo : DBObjectInfo
		{
			public string Collation
			{
				get;
				set;
			}

			public string Charset
			{
				get;
				set;
			}

			public DBEntityCounts EntityCounts
			{
				get;
				set;
			}

			public bool AcceptsConnections
			{
				get;
				set;
			}

			public DatabaseInfo(long id, string owner, string schema, string name, string description, string collation, string charset) : base(id, owner, schema, name, description)
			{
				Collation = collation;
				Charset = charset;
				EntityCounts = null;
				AcceptsConnections = true;
			}
		}

		/// <summary>
		/// Marked Serializable, so a formatter such as BinaryFormatter stores every instance field,
		/// including the lower-case public fields and the hidden backing field of Tag. The wrapper
		/// properties only read and write those fields, so the field names are what a stored stream
		/// depends on. Renaming a field changes how streams map onto the class.
		/// </summary>
		[Serializable]
		public class ColumnInfo
		{
			public string name = string.Empty;

			public string type = string.Empty;

			public bool isNotNull;

			public string defaultValue = string.Empty;

			public string description = string.Empty;

			/// <summary>
			/// Starts at -1, as does organizeOnIndex. The constructor keeps -1 as the default for
			/// organizeOnIndex.
			/// </summary>
			public int distribOnIndex = -1;

			public int attNumber;

			public int organizeOnIndex = -1;

			/// <summary>
			/// The only field marked OptionalField, so a stream written without it can still be
			/// read, leaving autoIncrement false.
			/// </summary>
			[OptionalField(VersionAdded = 1)]
			public bool autoIncrement;

			/// <summary>
			/// Seed and step start at -1, both here and as the constructor's defaults.
			/// </summary>
			public long autoIncrementSeed = -1L;

			public long autoIncrementStep = -1L;

			/// <summary>
			/// Has no initializer, so Options is null on a new column.
			/// </summary>
			public Dictionary<string, string> Options;

			public string uppercaseFlag = string.Empty;

			public string caseSensitivityDefinition = string.Empty;

			public string charsetDefinition = string.Empty;

			public string title = string.Empty;

			public string format = string.Empty;

			/// <summary>
			/// Minimum and maximum default to the full range of long, and cycling below starts on.
			/// </summary>
			public long autoIncrementMinValue = long.MinValue;

			public long autoIncrementMaxValue = long.MaxValue;

			public bool autoIncrementCycle = true;

			/// <summary>
			/// Starts at 1. The constructor does not take this value, so it changes only through
			/// assignment, including the copy Clone makes.
			/// </summary>
			public short charType = 1;

			/// <summary>
			/// Free slot for caller data. Its backing field is serialized with the rest, so any
			/// object stored here must itself be serializable, or serializing the column throws.
			/// </summary>
			public object Tag
			{
				get;
				set;
			}

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public string Type
			{
				get
				{
					return type;
				}
				set
				{
					type = value;
				}
			}

			public bool IsNotNull
			{
				get
				{
					return isNotNull;
				}
				set
				{
					isNotNull = value;
				}
			}

			public string DefaultValue
			{
				get
				{
					return defaultValue;
				}
				set
				{
					defaultValue = value;
				}
			}

			public string Description
			{
				get
				{
					return description;
				}
				set
				{
					description = value;
				}
			}

			public int DistribOnIndex
			{
				get
				{
					return distribOnIndex;
				}
				set
				{
					distribOnIndex = value;
				}
			}

			public int AttNumber
			{
				get
				{
					return attNumber;
				}
				set
				{
					attNumber = value;
				}
			}

			public int OrganizeOnIndex
			{
				get
				{
					return organizeOnIndex;
				}
				set
				{
					organizeOnIndex = value;
				}
			}

			public bool IsAutoIncrement
			{
				get
				{
					return autoIncrement;
				}
				set
				{
					autoIncrement = value;
				}
			}

			public long AutoIncrementSeed
			{
				get
				{
					return autoIncrementSeed;
				}
				set
				{
					autoIncrementSeed = value;
				}
			}

			public long AutoIncrementStep
			{
				get
				{
					return autoIncrementStep;
				}
				set
				{
					autoIncrementStep = value;
				}
			}

			public string UppercaseFlag
			{
				get
				{
					return uppercaseFlag;
				}
				set
				{
					uppercaseFlag = value;
				}
			}

			public string CaseSensitivityDefinition
			{
				get
				{
					return caseSensitivityDefinition;
				}
				set
				{
					caseSensitivityDefinition = value;
				}
			}

			public string CharsetDefinition
			{
				get
				{
					return charsetDefinition;
				}
				set
				{
					charsetDefinition = value;
				}
			}

			public string Title
			{
				get
				{
					return title;
				}
				set
				{
					title = value;
				}
			}

			public string Format
			{
				get
				{
					return format;
				}
				set
				{
					format = value;
				}
			}

			public long AutoIncrementMinValue
			{
				get
				{
					return autoIncrementMinValue;
				}
				set
				{
					autoIncrementMinValue = value;
				}
			}

			public long AutoIncrementMaxValue
			{
				get
				{
					return autoIncrementMaxValue;
				}
				set
				{
					autoIncrementMaxValue = value;
				}
			}

			public bool AutoIncrementCycle
			{
				get
				{
					return autoIncrementCycle;
				}
				set
				{
					autoIncrementCycle = value;
				}
			}

			public short CharType
			{
				get
				{
					return charType;
				}
				set
				{
					charType = value;
				}
			}

			/// <summary>
			/// Leaves every field at its initializer, so name, type and the other text fields are
			/// empty strings rather than null.
			/// </summary>
			public ColumnInfo()
			{
			}

			/// <summary>
			/// Assigns the arguments unchanged through the properties, so passing null for name or
			/// defaultValue replaces the empty-string initializer with null. Fields not covered by
			/// a parameter keep their initializers.
			/// </summary>
			public ColumnInfo(string name, string type, bool isNotNull, string defaultValue, string description, int distribOnIndex, int attNumber, int organizeOnIndex = -1, bool autoIncrement = false, long autoIncrementSeed = -1, long autoIncrementStep = -1)
			{
				Name = name;
				Type = type;
				IsNotNull = isNotNull;
				DefaultValue = defaultValue;
				Description = description;
				DistribOnIndex = distribOnIndex;
				AttNumber = attNumber;
				OrganizeOnIndex = organizeOnIndex;
				IsAutoIncrement = autoIncrement;
				AutoIncrementSeed = autoIncrementSeed;
				AutoIncrementStep = autoIncrementStep;
			}

			/// <summary>
			/// Rebuilds the column through the full constructor, then copies in an object
			/// initializer the nine values that constructor does not take. Writing
			/// autoIncrementCycle to the field instead of the property has the same effect.
			/// </summary>
			public ColumnInfo Clone()
			{
				return new ColumnInfo(Name, Type, IsNotNull, DefaultValue, Description, DistribOnIndex, AttNumber, OrganizeOnIndex, IsAutoIncrement, AutoIncrementSeed, AutoIncrementStep)
				{
					UppercaseFlag = UppercaseFlag,
					CaseSensitivityDefinition = CaseSensitivityDefinition,
					CharsetDefinition = CharsetDefinition,
					Title = Title,
					Format = Format,
					AutoIncrementMinValue = AutoIncrementMinValue,
					AutoIncrementMaxValue = AutoIncrementMaxValue,
					autoIncrementCycle = AutoIncrementCycle,
					CharType = CharType
				};
			}

			/// <summary>
			/// Returns Name alone, so any list or debugger view that shows objects by ToString
			/// displays the column name.
			/// </summary>
			public override string ToString()
			{
				return Name;
			}
		}

		public class TriggerInfo : DBObjectInfo
		{
			public List<string> Actions
			{
				get;
				set;
			}

			public string When
			{
				get;
				set;
			}

			public bool IsNotForReplication
			{
				get;
				set;
			}

			public bool IsEnabled
			{
				get;
				set;
			}

			public string Body
			{
				get;
				set;
			}

			public bool ForEachRow
			{
				get;
				set;
			}

			public string FunctionName
			{
				get;
				set;
			}

			public int Order
			{
				get;
				set;
			}

			/// <summary>
			/// Copies actions into a fresh list, so later changes to the caller's list don't reach
			/// the trigger and Actions is never null. A null body becomes an empty string. When and
			/// FunctionName are stored as given, null included.
			/// </summary>
			public TriggerInfo(long id, string owner, string schema, string name, string description, string when, bool isNotForReplication, string body, List<string> actions, bool forEachRow, bool isEnabled, string functionName) : base(id, owner, schema, name, description)
			{
				Actions = new List<string>();
				if (actions != null && actions.Count > 0)
				{
					Actions.AddRange(actions);
				}
				When = when;
				IsNotForReplication = isNotForReplication;
				Body = ((body != null) ? body : string.Empty);
				ForEachRow = forEachRow;
				IsEnabled = isEnabled;
				FunctionName = functionName;
			}
		}

		/// <summary>
		/// Holds a check constraint as plain text, with ColumnName tying it to one column when set.
		/// </summary>
		public class CheckConstraintInfo
		{
			public string Name
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public string ColumnName
			{
				get;
				set;
			}

			public string Definition
			{
				get;
				set;
			}

			public CheckConstraintInfo(long id, string name, string description, string columnName, string definition)
			{
				Name = name;
				Description = description;
				ColumnName = columnName;
				Definition = definition;
			}
		}

		/// <summary>
		/// Describes one column entry of a key or index. UKColumnsInfo and IndexInfo keep lists of
		/// these in their Columns property. Deferrable and Deferred are kept as strings, not flags.
		/// </summary>
		public class PKColumnInfo
		{
			public long ConstraintID
			{
				get;
				set;
			}

			public long ParentID
			{
				get;
				set;
			}

			public int Sequence
			{
				get;
				set;
			}

			public string PkName
			{
				get;
				set;
			}

			public string ColumnName
			{
				get;
				set;
			}

			public string Deferrable
			{
				get;
				set;
			}

			public string Deferred
			{
				get;
				set;
			}

			public bool IsDescending
			{
				get;
				set;
			}

			public bool IsIncluded
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public string TableSpace
			{
				get;
				set;
			}

			public Dictionary<string, string> Options
			{
				get;
				set;
			}

			/// <summary>
			/// IsDescending and IsIncluded default to false. Options and Description are not
			/// assigned and stay null.
			/// </summary>
			public PKColumnInfo(long parentID, int sequence, string pkName, string columnName, string deferrable, string deferred, long constraintID, bool isDescending = false, bool isIncluded = false)
			{
				ParentID = parentID;
				Sequence = sequence;
				PkName = pkName;
				ColumnName = columnName;
				Deferrable = deferrable;
				Deferred = deferred;
				ConstraintID = constraintID;
				IsDescending = isDescending;
				IsIncluded = isIncluded;
				// as an object's: no tablespace named
				TableSpace = string.Empty;
			}
		}

		/// <summary>
		/// Groups column entries under one constraint ID and name. Columns starts as an empty list,
		/// and callers fill it in the order the entries should be kept.
		/// </summary>
		public class UKColumnsInfo
		{
			public long ConstraintID
			{
				get;
				set;
			}

			public string Name
			{
				get;
				set;
			}

			public List<PKColumnInfo> Columns
			{
				get;
				set;
			}

			public bool IsClustered
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public UKColumnsInfo(long constraintID, string ukName, bool isClustered, string description)
			{
				ConstraintID = constraintID;
				Name = ukName;
				Columns = new List<PKColumnInfo>();
				IsClustered = isClustered;
				Description = description;
			}
		}

		/// <summary>
		/// Extends the unique-key shape with index settings and reuses Columns for the indexed
		/// columns. The constructor sets IndexType to an empty string but leaves StorageOptions,
		/// OrderByColumns and HashBy null and the hash and join flags false.
		/// </summary>
		public class IndexInfo : UKColumnsInfo
		{
			public bool IsUnique
			{
				get;
				set;
			}

			public string Algorithm
			{
				get;
				set;
			}

			public string TableSpace
			{
				get;
				set;
			}

			public string Predicate
			{
				get;
				set;
			}

			public Dictionary<string, string> StorageOptions
			{
				get;
				set;
			}

			public List<string> OrderByColumns
			{
				get;
				set;
			}

			public string IndexType
			{
				get;
				set;
			}

			public bool IsHash
			{
				get;
				set;
			}

			public bool IsJoin
			{
				get;
				set;
			}

			public List<string> HashBy
			{
				get;
				set;
			}

			public bool HasALL
			{
				get;
				set;
			}

			public bool IsHashOrdered
			{
				get;
				set;
			}

			public IndexInfo(long constraintID, string name, bool isUnique, bool isClustered, string description, string algorithm, string tableSpace, string predicate) : base(constraintID, name, isClustered, description)
			{
				IsUnique = isUnique;
				Algorithm = algorithm;
				TableSpace = tableSpace;
				Predicate = predicate;
				IndexType = string.Empty;
			}
		}

		/// <summary>
		/// Describes a foreign key by its referencing side (the Fk properties) and its referenced
		/// side (the Pk properties). The constructor stores the two field lists by reference, so
		/// later changes to the caller's lists show through.
		/// </summary>
		public class FKInfo
		{
			public string FkName
			{
				get;
				set;
			}

			public List<string> FkFields
			{
				get;
				set;
			}

			public string PkDB
			{
				get;
				set;
			}

			public string PkOwner
			{
				get;
				set;
			}

			public long PkTableID
			{
				get;
				set;
			}

			public string PkTable
			{
				get;
				set;
			}

			public List<string> PkFields
			{
				get;
				set;
			}

			public string OnUpdate
			{
				get;
				set;
			}

			public string OnDelete
			{
				get;
				set;
			}

			public string MatchType
			{
				get;
				set;
			}

			public string Deferrable
			{
				get;
				set;
			}

			public string Deferred
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public string FkDB
			{
				get;
				set;
			}

			public string FkOwner
			{
				get;
				set;
			}

			public long FkTableID
			{
				get;
				set;
			}

			public string FkTable
			{
				get;
				set;
			}

			public FKInfo(string fkName, List<string> fkFields, string pkDB, string pkOwner, long pkTableID, string pkTable, List<string> pkFields, string onUpdate, string onDelete, string matchType, string deferrable, string deferred, string description, string fkDB, string fkOwner, long fkTableID, string fkTable)
			{
				FkName = fkName;
				FkFields = fkFields;
				PkDB = pkDB;
				PkOwner = pkOwner;
				PkTableID = pkTableID;
				PkTable = pkTable;
				PkFields = pkFields;
				OnUpdate = onUpdate;
				OnDelete = onDelete;
				MatchType = matchType;
				Deferrable = deferrable;
				Deferred = deferred;
				Description = description;
				FkDB = fkDB;
				FkOwner = fkOwner;
				FkTableID = fkTableID;
				FkTable = fkTable;
			}
		}

		public class SequenceInfo : DBObjectInfo
		{
			public long StartWith
			{
				get;
				set;
			}

			public int IncrementBy
			{
				get;
				set;
			}

			public long MinValue
			{
				get;
				set;
			}

			public long MaxValue
			{
				get;
				set;
			}

			public bool Cycle
			{
				get;
				set;
			}

			public string DataTypeName
			{
				get;
				set;
			}

			public long CacheCount
			{
				get;
				set;
			}

			public string DependsOnSchema
			{
				get;
				set;
			}

			public string DependsOnTable
			{
				get;
				set;
			}

			public string DependsOnColumn
			{
				get;
				set;
			}

			/// <summary>
			/// Sets up a BIGINT sequence that starts at 1 and steps by 1. MinValue is copied from
			/// StartWith, giving 1, and MaxValue is looked up from the type name, giving
			/// long.MaxValue. Changing DataTypeName or StartWith later leaves MaxValue and MinValue
			/// as they were.
			/// </summary>
			public SequenceInfo(long id, string owner, string schema, string name, string description) : base(id, owner, schema, name, description)
			{
				DataTypeName = "BIGINT";
				StartWith = 1L;
				IncrementBy = 1;
				MinValue = StartWith;
				MaxValue = GetMaxValueForDataType(DataTypeName);
				Cycle = true;
				CacheCount = 1L;
				DependsOnColumn = string.Empty;
				DependsOnTable = string.Empty;
				DependsOnSchema = string.Empty;
			}

			/// <summary>
			/// Upper-cases the name and maps integer type aliases to the largest signed value of
			/// their group: 127, 32767, 2147483647 (a group that here also takes INT3 and
			/// MEDIUMINT) or long.MaxValue. For example, "int8" becomes "INT8" and returns
			/// long.MaxValue. Any other name returns 0, and a null name throws on ToUpper.
			/// </summary>
			private static long GetMaxValueForDataType(string dataTypeName)
			{
				long result = 0L;
				switch (dataTypeName.ToUpper())
				{
				case "BYTEINT":
				case "TINYINT":
				case "INT1":
					result = 127L;
					break;
				case "SMALLINT":
				case "INT2":
				case "INT16":
					result = 32767L;
					break;
				case "INTEGER":
				case "INT":
				case "INT3":
				case "INT4":
				case "INT32":
				case "MEDIUMINT":
				case "SERIAL":
					result = 2147483647L;
					break;
				case "BIGINT":
				case "INT8":
				case "INT64":
				case "BIGSERIAL":
					result = long.MaxValue;
					break;
				}
				return result;
			}
		}

		/// <summary>
		/// Derives directly from OwnedNamedObject, not DBObjectInfo, so a view carries only an ID,
		/// its definition text and the system flag, with no storage or inheritance data.
		/// </summary>
		public class ViewInfo : OwnedNamedObject
		{
			public long ID
			{
				get;
				set;
			}

			public string Definition
			{
				get;
				set;
			}

			public bool IsSystem
			{
				get;
				set;
			}

			public ViewInfo(long id, string owner, string schema, string name, string definition) : base(owner, schema, name)
			{
				ID = id;
				Definition = definition;
				IsSystem = false;
			}
		}

		/// <summary>
		/// The first eight names take values 0 through 7 and the rest are aliases. Input,
		/// InputOutput, ParameterInputOutput, Output, RETURNS, Undefined, ReturnTable and
		/// TableOutput reuse earlier values; Parameter and Local share 8, and TableReturn is 9.
		/// Because aliases are equal values, a switch cannot list two names of one value, and
		/// ToString on such a value may print either name.
		/// </summary>
		public enum SPArgumentKind
		{
			None,
			In,
			InOut,
			Result,
			Out,
			Return,
			ReturnColumn,
			Self,
			Input = In,
			InputOutput = InOut,
			Output = Out,
			Undefined = None,
			Parameter = Self + 1,
			Local = Parameter,
			ParameterInputOutput = InOut,
			RETURNS = Out,
			ReturnTable = ReturnColumn,
			TableOutput = ReturnColumn,
			TableReturn = Self + 2,
		}

		/// <summary>
		/// Plain holder with no constructor: every string starts null and Kind starts at None, the
		/// zero value.
		/// </summary>
		public class ProcedureArgInfo
		{
			public long ID
			{
				get;
				set;
			}

			public string Name
			{
				get;
				set;
			}

			public string DataType
			{
				get;
				set;
			}

			public string Definition
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public SPArgumentKind Kind
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The constructor does not set ArgInfos or ReturnTableSchema, so both stay null until
		/// assigned; the lookups below allow for that.
		/// </summary>
		public class ProcedureInfo : OwnedNamedObject
		{
			public long ID
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public string Result
			{
				get;
				set;
			}

			public int NumArgs
			{
				get;
				set;
			}

			public string Arguments
			{
				get;
				set;
			}

			public string Signature
			{
				get;
				set;
			}

			public string Body
			{
				get;
				set;
			}

			public bool ExecAsOwner
			{
				get;
				set;
			}

			public bool HasName
			{
				get;
				set;
			}

			public List<ProcedureArgInfo> ArgInfos
			{
				get;
				set;
			}

			public bool IsSystem
			{
				get;
				set;
			}

			public bool IsExternal
			{
				get;
				set;
			}

			public List<ProcedureArgInfo> ReturnTableSchema
			{
				get;
				set;
			}

			public ProcedureInfo(long id, string owner, string schema, string name, string description, string result, int numArgs, string arguments, string signature, string body, bool execAsOwner, bool hasName) : base(owner, schema, name)
			{
				ID = id;
				Description = description;
				Result = result;
				NumArgs = numArgs;
				Arguments = arguments;
				Signature = signature;
				Body = body;
				ExecAsOwner = execAsOwner;
				HasName = hasName;
				IsSystem = false;
			}

			/// <summary>
			/// Searches linearly for the first argument whose Name equals argName, case-sensitively
			/// and culture-aware, since string.Compare is called with ignoreCase false. Returns
			/// null for a null or empty name, a null ArgInfos list or no match. With duplicate
			/// names the earlier entry wins.
			/// </summary>
			public ProcedureArgInfo GetArgInfoByName(string argName)
			{
				ProcedureArgInfo procedureArgInfo = null;
				if (!string.IsNullOrEmpty(argName) && ArgInfos != null)
				{
					foreach (ProcedureArgInfo argInfo in ArgInfos)
					{
						if (string.Compare(argInfo.Name, argName, false) == 0)
						{
							procedureArgInfo = argInfo;
							break;
						}
					}
				}
				return procedureArgInfo;
			}

			/// <summary>
			/// Runs the same search over Definition. An argument whose Definition is null never
			/// matches, because argDefintion is known to be non-empty by then.
			/// </summary>
			public ProcedureArgInfo GetArgInfoByDefinition(string argDefintion)
			{
				ProcedureArgInfo procedureArgInfo = null;
				if (!string.IsNullOrEmpty(argDefintion) && ArgInfos != null)
				{
					foreach (ProcedureArgInfo argInfo in ArgInfos)
					{
						if (string.Compare(argInfo.Definition, argDefintion, false) == 0)
						{
							procedureArgInfo = argInfo;
							break;
						}
					}
				}
				return procedureArgInfo;
			}
		}

		/// <summary>
		/// Carries two longs, Count and TotalCount, with no checks between them.
		/// </summary>
		public class DataSliceCountEntity
		{
			public long Count
			{
				get;
				set;
			}

			public long TotalCount
			{
				get;
				set;
			}

			public DataSliceCountEntity(long count, long totalCount)
			{
				Count = count;
				TotalCount = totalCount;
			}
		}

		/// <summary>
		/// Holds per-table extras for DictionaryInfo: two column lists and two int-keyed maps. The
		/// setters are private, so the lists and maps made by the constructor stay the same objects
		/// for the life of the instance.
		/// </summary>
		public class DictionaryEntityExtra
		{
			public List<ColumnInfo> AllColumns
			{
				get;
				private set;
			}

			public List<ColumnInfo> SelectedColumns
			{
				get;
				private set;
			}

			public Dictionary<int, string> ColumnSequenceNames
			{
				get;
				private set;
			}

			public Dictionary<int, string> ColumnRemap
			{
				get;
				private set;
			}

			/// <summary>
			/// Copies both lists into new List instances, so adds or removes on the caller's lists
			/// don't show here, but the ColumnInfo objects themselves are shared. A null list
			/// argument makes the List constructor throw ArgumentNullException.
			/// </summary>
			public DictionaryEntityExtra(List<ColumnInfo> allColumns, List<ColumnInfo> selectedColumns)
			{
				AllColumns = new List<ColumnInfo>(allColumns);
				SelectedColumns = new List<ColumnInfo>(selectedColumns);
				ColumnSequenceNames = new Dictionary<int, string>();
				ColumnRemap = new Dictionary<int, string>();
			}
		}

		public class DictionaryInfo : DBObjectInfo
		{
			public long DBID
			{
				get;
				set;
			}

			public DataSet Data
			{
				get;
				set;
			}

			/// <summary>
			/// Keyed by DataTable, which compares by reference, so lookups need the very DataTable
			/// objects held in Data, not equal copies.
			/// </summary>
			public Dictionary<DataTable, DictionaryEntityExtra> ExtraInfos
			{
				get;
				private set;
			}

			/// <summary>
			/// Passes an empty description to the base and creates an empty ExtraInfos map; Data
			/// stays null until assigned.
			/// </summary>
			public DictionaryInfo(long id, string owner, string schema, string name, long dbID) : base(id, owner, schema, name, string.Empty)
			{
				DBID = dbID;
				ExtraInfos = new Dictionary<DataTable, DictionaryEntityExtra>();
			}
		}

		public class DataTypeInfo : OwnedNamedObject
		{
			public long ID
			{
				get;
				set;
			}

			public string FormattedName
			{
				get;
				set;
			}

			public int TypeLength
			{
				get;
				set;
			}

			public bool HasLength
			{
				get;
				set;
			}

			public bool IsNullTerminated
			{
				get;
				set;
			}

			public bool IsBaseType
			{
				get;
				set;
			}

			public bool IsCompositeType
			{
				get;
				set;
			}

			public bool IsDomain
			{
				get;
				set;
			}

			public bool IsPseudoType
			{
				get;
				set;
			}

			public bool IsArray
			{
				get;
				set;
			}

			public DataTypeInfo ArrayElementType
			{
				get;
				set;
			}

			public bool IsNotNull
			{
				get;
				set;
			}

			public DataTypeInfo BaseType
			{
				get;
				set;
			}

			/// <summary>
			/// Starts every type as a base type with no length and no array, domain, composite or
			/// pseudo flag, and with no BaseType or element type. FormattedName copies the raw name
			/// until a caller assigns another form.
			/// </summary>
			public DataTypeInfo(long id, string owner, string schema, string name) : base(owner, schema, name)
			{
				ID = id;
				HasLength = false;
				IsNullTerminated = false;
				IsBaseType = true;
				IsCompositeType = false;
				IsDomain = false;
				IsPseudoType = false;
				IsArray = false;
				ArrayElementType = null;
				IsNotNull = false;
				BaseType = null;
				FormattedName = name;
			}
		}

		public class LibraryInfo : OwnedNamedObject
		{
			public long ID
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public bool AutomaticLoad
			{
				get;
				set;
			}

			public string Dependencies
			{
				get;
				set;
			}

			public string Language
			{
				get;
				set;
			}

			public bool IsSystem
			{
				get;
				set;
			}

			public string Body
			{
				get;
				set;
			}

			/// <summary>
			/// Body starts empty and IsSystem false; AutomaticLoad and Dependencies come from the
			/// caller.
			/// </summary>
			public LibraryInfo(long id, string owner, string schema, string name, string description, bool automaticLoad, string dependencies) : base(owner, schema, name)
			{
				ID = id;
				Description = description;
				AutomaticLoad = automaticLoad;
				Dependencies = dependencies;
				IsSystem = false;
				Body = string.Empty;
			}
		}

		/// <summary>
		/// Reuses LibraryInfo's fields for routine metadata. Volatile, ReturnsSet, HasName and
		/// ReturnTableSchema are left unset by the constructor.
		/// </summary>
		public class UDFInfo : LibraryInfo
		{
			public string Result
			{
				get;
				set;
			}

			public int NumArgs
			{
				get;
				set;
			}

			public string Arguments
			{
				get;
				set;
			}

			public string Signature
			{
				get;
				set;
			}

			public bool ReturnsNullOnNullInput
			{
				get;
				set;
			}

			public bool Deterministic
			{
				get;
				set;
			}

			public bool VarArgs
			{
				get;
				set;
			}

			public string ExternalName
			{
				get;
				set;
			}

			public bool ReturnsSet
			{
				get;
				set;
			}

			public string Volatile
			{
				get;
				set;
			}

			public bool HasName
			{
				get;
				set;
			}

			public List<ProcedureArgInfo> ReturnTableSchema
			{
				get;
				set;
			}

			/// <summary>
			/// Always passes true as AutomaticLoad to the base, whatever the routine.
			/// </summary>
			public UDFInfo(long id, string owner, string schema, string name, string description, string result, int numArgs, string arguments, string signature, bool returnsNullOnNullInput, bool deterministic, bool varArgs, string externalName, string dependencies) : base(id, owner, schema, name, description, true, dependencies)
			{
				Result = result;
				NumArgs = numArgs;
				Arguments = arguments;
				Signature = signature;
				ReturnsNullOnNullInput = returnsNullOnNullInput;
				Deterministic = deterministic;
				VarArgs = varArgs;
				ExternalName = externalName;
			}
		}

		public class AggregateInfo : UDFInfo
		{
			public string BaseType
			{
				get;
				set;
			}

			public string AggrFunctionType
			{
				get;
				set;
			}

			public string TransType
			{
				get;
				set;
			}

			public string StateType
			{
				get;
				set;
			}

			public string AggType
			{
				get;
				set;
			}

			public string ReturnType
			{
				get;
				set;
			}

			public string SFunc
			{
				get;
				set;
			}

			public string SType
			{
				get;
				set;
			}

			public string PreFunc
			{
				get;
				set;
			}

			public string FinalFunc
			{
				get;
				set;
			}

			public string InitCond
			{
				get;
				set;
			}

			public string SortOp
			{
				get;
				set;
			}

			/// <summary>
			/// Fixes the base values NumArgs 0, ReturnsNullOnNullInput true and Deterministic false
			/// for every aggregate. SFunc, SType, PreFunc, FinalFunc, InitCond and SortOp start
			/// empty and are filled only by later assignment.
			/// </summary>
			public AggregateInfo(long id, string owner, string schema, string name, string description, string result, string arguments, string signature, bool varArgs, string externalName, string baseType, string aggrFunctionType, string transType, string stateType, string aggType, string returnType, string dependencies) : base(id, owner, schema, name, description, result, 0, arguments, signature, true, false, varArgs, externalName, dependencies)
			{
				BaseType = baseType;
				AggrFunctionType = aggrFunctionType;
				TransType = transType;
				StateType = stateType;
				AggType = aggType;
				ReturnType = returnType;
				SFunc = string.Empty;
				SType = string.Empty;
				PreFunc = string.Empty;
				FinalFunc = string.Empty;
				InitCond = string.Empty;
				SortOp = string.Empty;
			}
		}

		public class SynonymInfo : DBObjectInfo
		{
			public string RefDB
			{
				get;
				set;
			}

			public string RefOwner
			{
				get;
				set;
			}

			public string RefTable
			{
				get;
				set;
			}

			/// <summary>
			/// Records the target as three strings (database, owner and object name) with no link
			/// to any loaded entity.
			/// </summary>
			public SynonymInfo(long id, string owner, string schema, string name, string description, string refDB, string refOwner, string refTable) : base(id, owner, schema, name, description)
			{
				RefDB = refDB;
				RefOwner = refOwner;
				RefTable = refTable;
			}
		}

		public class OperatorInfo : OwnedNamedObject
		{
			public string Left
			{
				get;
				set;
			}

			public string Right
			{
				get;
				set;
			}

			public string Result
			{
				get;
				set;
			}

			public string Code
			{
				get;
				set;
			}

			public string Kind
			{
				get;
				set;
			}

			public string Description
			{
				get;
				set;
			}

			public int NumArgs
			{
				get;
				set;
			}

			/// <summary>
			/// Stores the operator symbol op as Name, so the inherited naming helpers quote and
			/// qualify the operator text itself.
			/// </summary>
			public OperatorInfo(long id, string owner, string schema, string op, string left, string right, string result, string code, string kind, string description, int numArgs) : base(owner, schema, op)
			{
				Left = left;
				Right = right;
				Result = result;
				Code = code;
				Kind = kind;
				Description = description;
				NumArgs = numArgs;
			}
		}

		/// <summary>
		/// Unknown is 0, the value a default-initialized field takes.
		/// </summary>
		public enum PartitionType
		{
			Unknown,
			List,
			Range,
			Hash
		}

		/// <summary>
		/// One partition definition within a TablePartition. SubPartitions holds the next level
		/// down, and each of those holds rules again, forming a tree that the two Find methods walk
		/// depth-first.
		/// </summary>
		public class PartitionRule
		{
			public long RuleID
			{
				get;
				set;
			}

			public PartitionType Type
			{
				get;
				set;
			}

			public string PartitionName
			{
				get;
				set;
			}

			public bool IsDefault
			{
				get;
				set;
			}

			public bool IsTemplate
			{
				get;
				set;
			}

			public string TableSpace
			{
				get;
				set;
			}

			public string ChildTableName
			{
				get;
				set;
			}

			public Dictionary<string, string> StorageOptions
			{
				get;
				set;
			}

			public long EstimatedRows
			{
				get;
				set;
			}

			public short Level
			{
				get;
				set;
			}

			public List<TablePartition> SubPartitions
			{
				get;
				set;
			}

			/// <summary>
			/// SubPartitions always starts as an empty list; storageOptions is stored by reference.
			/// </summary>
			public PartitionRule(long ruleID, PartitionType type, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level)
			{
				RuleID = ruleID;
				Type = type;
				PartitionName = partitionName;
				IsDefault = isDefault;
				IsTemplate = isTemplate;
				TableSpace = tableSpace;
				ChildTableName = childTableName;
				StorageOptions = storageOptions;
				SubPartitions = new List<TablePartition>();
				EstimatedRows = estimatedRows;
				Level = level;
			}

			/// <summary>
			/// Searches only below this rule, not the rule itself. It calls each sub-partition's
			/// FindRuleByID in list order and stops at the first hit. Returns null when there are
			/// no sub-partitions or no match. Together with TablePartition.FindRuleByID, this
			/// recursion covers the whole subtree.
			/// </summary>
			public PartitionRule FindRuleByID(long ruleID)
			{
				PartitionRule partitionRule = null;
				foreach (TablePartition subPartition in SubPartitions)
				{
					partitionRule = subPartition.FindRuleByID(ruleID);
					if (partitionRule != null)
					{
						break;
					}
				}
				return partitionRule;
			}

			/// <summary>
			/// Checks each direct sub-partition's ID, then searches inside it before moving to the
			/// next sibling. So if sibling A holds a nested partition with ID 7 and the later
			/// sibling B has ID 7, the nested one in A is returned. Returns null when nothing
			/// matches.
			/// </summary>
			public TablePartition FindPartitionByID(long partitionID)
			{
				TablePartition tablePartition = null;
				foreach (TablePartition subPartition in SubPartitions)
				{
					if (subPartition.PartitionID == partitionID)
					{
						tablePartition = subPartition;
						break;
					}
					tablePartition = subPartition.FindPartitionByID(partitionID);
					if (tablePartition != null)
					{
						return tablePartition;
					}
				}
				return tablePartition;
			}
		}

		/// <summary>
		/// Bounds are kept as text, and TablePartition.Ranges compares them only by string
		/// equality. The Included flags record whether each bound is inclusive.
		/// </summary>
		public class PartitionRange : PartitionRule
		{
			public string RangeStart
			{
				get;
				set;
			}

			public bool RangeStartIncluded
			{
				get;
				set;
			}

			public string RangeEnd
			{
				get;
				set;
			}

			public bool RangeEndIncluded
			{
				get;
				set;
			}

			public string Interval
			{
				get;
				set;
			}

			public PartitionRange(long ruleID, string start, string end, string interval, bool includeStart, bool includeEnd, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level) : base(ruleID, PartitionType.Range, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level)
			{
				RangeStart = start;
				RangeStartIncluded = includeStart;
				RangeEnd = end;
				RangeEndIncluded = includeEnd;
				Interval = interval;
			}
		}

		/// <summary>
		/// Holds the list values as a single unparsed string.
		/// </summary>
		public class PartitionList : PartitionRule
		{
			public string Values
			{
				get;
				set;
			}

			public PartitionList(long ruleID, string values, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level) : base(ruleID, PartitionType.List, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level)
			{
				Values = values;
			}
		}

		/// <summary>
		/// Adds nothing to the base rule except fixing its type to Hash.
		/// </summary>
		public class PartitionHash : PartitionRule
		{
			public PartitionHash(long ruleID, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level) : base(ruleID, PartitionType.Hash, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level)
			{
			}
		}

		/// <summary>
		/// One level of partitioning: the columns it partitions on and its ordered rules. The root
		/// sits in PartitionInfo.Partition, and deeper levels live in PartitionRule.SubPartitions.
		/// </summary>
		public class TablePartition
		{
			/// <summary>
			/// Characters that TrimEnd strips from partition names in AreTheSamePartitionNames.
			/// </summary>
			private static char[] digits = "0123456789".ToCharArray();

			public long PartitionID
			{
				get;
				set;
			}

			public List<PartitionRule> Rules
			{
				get;
				private set;
			}

			public List<string> Columns
			{
				get;
				set;
			}

			/// <summary>
			/// Columns starts null; the PartitionInfo Add methods set it.
			/// </summary>
			public TablePartition(long partitionID)
			{
				PartitionID = partitionID;
				Rules = new List<PartitionRule>();
				Columns = null;
			}

			/// <summary>
			/// Depth-first search that tests each rule's own ID and then that rule's subtree before
			/// moving on, returning the first match or null.
			/// </summary>
			public PartitionRule FindRuleByID(long ruleID)
			{
				PartitionRule partitionRule = null;
				foreach (PartitionRule rule in Rules)
				{
					if (rule.RuleID == ruleID)
					{
						partitionRule = rule;
						break;
					}
					partitionRule = rule.FindRuleByID(ruleID);
					if (partitionRule != null)
					{
						break;
					}
				}
				return partitionRule;
			}

			/// <summary>
			/// Never compares this partition's own PartitionID and looks only beneath its rules.
			/// Asking the root for its own ID therefore returns null unless a nested partition
			/// shares that ID.
			/// </summary>
			public TablePartition FindPartitionByID(long partitionID)
			{
				TablePartition tablePartition = null;
				foreach (PartitionRule rule in Rules)
				{
					tablePartition = rule.FindPartitionByID(partitionID);
					if (tablePartition != null)
					{
						break;
					}
				}
				return tablePartition;
			}

			/// <summary>
			/// First rule flagged IsDefault, or null; FirstRealPartition below is the first rule
			/// not so flagged.
			/// </summary>
			public PartitionRule DefaultPartition
			{
				get
				{
					return Rules.FirstOrDefault((PartitionRule r) => r.IsDefault);
				}
			}

			public PartitionRule FirstRealPartition
			{
				get
				{
					return Rules.FirstOrDefault((PartitionRule r) => !r.IsDefault);
				}
			}

			/// <summary>
			/// Strips trailing digits from both names and requires the remaining stems to be equal,
			/// longer than one character and ending in an underscore; partName then gets the stem
			/// without its underscore. For "sales_1" and "sales_12" both stems are "sales_", so
			/// partName is "sales". "p1" and "p2" fail because the stem "p" lacks an underscore,
			/// and "_1" fails on length. Two null or empty names return true with partName empty;
			/// every other case returns false.
			/// </summary>
			public bool AreTheSamePartitionNames(string part1, string part2, out string partName)
			{
				partName = string.Empty;
				if (!string.IsNullOrEmpty(part1) && !string.IsNullOrEmpty(part2))
				{
					string text = part1.TrimEnd(digits);
					string text2 = part2.TrimEnd(digits);
					if (text.Length > 1 && text.Length == text2.Length && text.EndsWith("_") && text2.EndsWith("_") && !string.IsNullOrEmpty(text) && text == text2)
					{
						partName = text.Remove(text.Length - 1);
						return true;
					}
				}
				return string.IsNullOrEmpty(part1) && string.IsNullOrEmpty(part2);
			}

			/// <summary>
			/// Builds a condensed view of a range partitioning without changing Rules. It runs only
			/// when the first rule is a range rule, and then casts every rule to PartitionRange, so
			/// the list must hold range rules only. Default rules are skipped and don't break a
			/// run. Each remaining rule either extends the current merged entry or starts a new
			/// copy with an empty child table name and 0 estimated rows.
			/// </summary>
			public List<PartitionRange> Ranges
			{
				get
				{
					List<PartitionRange> list = new List<PartitionRange>();
					if (Rules.Count > 0 && Rules[0].Type == PartitionType.Range)
					{
						PartitionRange partitionRange = null;
						string partName = string.Empty;
						string previousPartitionName = string.Empty;
						foreach (PartitionRange partitionRange2 in Rules)
						{
							if (!partitionRange2.IsDefault)
							{
								// Merges when this rule starts exactly where the merged entry
								// ends, has the same interval, and its name is in the same
								// numbered series as the previous rule's name. Example: sales_1
								// from 1 to 10 and sales_2 from 10 to 20 become one entry named
								// sales running from 1 to 20. Contiguous unnamed ranges merge as
								// well and keep their empty name.
								if (partitionRange != null && partitionRange2.RangeStart == partitionRange.RangeEnd && partitionRange2.Interval == partitionRange.Interval && AreTheSamePartitionNames(partitionRange2.PartitionName, previousPartitionName, out partName))
								{
									// Only the end moves: the start, the inclusion flags and the
									// rule ID stay those of the first rule in the run.
									partitionRange.RangeEnd = partitionRange2.RangeEnd;
									if (!string.IsNullOrEmpty(partName))
									{
										partitionRange.PartitionName = partName;
									}
								}
								else
								{
									// A break in the chain drops the current entry so that the
									// next step starts a fresh copy.
									partitionRange = null;
								}
								if (partitionRange == null)
								{
									// Later merges change this copy, not the original rule, so
									// Rules keeps its own bounds and names.
									partitionRange = new PartitionRange(partitionRange2.RuleID, partitionRange2.RangeStart, partitionRange2.RangeEnd, partitionRange2.Interval, partitionRange2.RangeStartIncluded, partitionRange2.RangeEndIncluded, partitionRange2.PartitionName, partitionRange2.IsDefault, partitionRange2.IsTemplate, partitionRange2.TableSpace, string.Empty, partitionRange2.StorageOptions, 0L, partitionRange2.Level);
									list.Add(partitionRange);
								}
								// Tracks the original name of the last non-default rule. Comparing
								// against it, rather than the merged name, lets a run of three or
								// more keep merging after the merged name has lost its number
								// suffix.
								previousPartitionName = partitionRange2.PartitionName;
							}
						}
					}
					return list;
				}
			}

			/// <summary>
			/// Returns the non-default rules themselves, not copies, when the first rule is a list
			/// rule; every rule is cast to PartitionList. Otherwise returns an empty list.
			/// </summary>
			public List<PartitionList> ListValues
			{
				get
				{
					List<PartitionList> list = new List<PartitionList>();
					if (Rules.Count > 0 && Rules[0].Type == PartitionType.List)
					{
						foreach (PartitionList partitionList in Rules)
						{
							if (!partitionList.IsDefault)
							{
								list.Add(partitionList);
							}
						}
					}
					return list;
				}
			}
		}

		/// <summary>
		/// Owns the root TablePartition, whose ID is this object's own id.
		/// </summary>
		public class PartitionInfo : DBObjectInfo
		{
			public TablePartition Partition
			{
				get;
				set;
			}

			public string PartitionString
			{
				get;
				set;
			}

			public PartitionInfo(long id, string owner, string schema, string name, string description, PartitionType type) : base(id, owner, schema, name, description)
			{
				Partition = new TablePartition(id);
			}

			/// <summary>
			/// Places a new range rule in the tree. parentRuleID is looked up across the whole
			/// tree, and when no rule has that ID the new rule goes into the root, whatever
			/// partitionID says. When the parent exists, the sub-partition with partitionID beneath
			/// it is reused or created. Because of this, a child added before its parent lands in
			/// the root. Each call overwrites the target partition's Columns.
			/// </summary>
			public PartitionRule AddRange(long partitionID, long ruleID, long parentRuleID, List<string> columns, string start, string end, string interval, bool includeStart, bool includeEnd, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level)
			{
				// Example: AddRange(10, 1, 0, ...) finds no rule 0 and adds rule 1 to the root.
				// AddRange(20, 5, 1, ...) then finds rule 1 and no partition 20 under it, so it
				// creates that partition and adds rule 5 there.
				PartitionRule partitionRule = Partition.FindRuleByID(parentRuleID);
				TablePartition tablePartition = (partitionRule != null) ? partitionRule.FindPartitionByID(partitionID) : Partition;
				// Reached only when the parent rule exists but has no partition with partitionID
				// beneath it, so partitionRule is not null here.
				if (tablePartition == null)
				{
					tablePartition = new TablePartition(partitionID);
					partitionRule.SubPartitions.Add(tablePartition);
				}
				tablePartition.Columns = columns;
				PartitionRange partitionRange = new PartitionRange(ruleID, start, end, interval, includeStart, includeEnd, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level);
				tablePartition.Rules.Add(partitionRange);
				return partitionRange;
			}

			/// <summary>
			/// Uses the same placement as AddRange and adds a PartitionList carrying its values
			/// string.
			/// </summary>
			public PartitionRule AddList(long partitionID, long ruleID, long parentRuleID, List<string> columns, string values, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level)
			{
				PartitionRule partitionRule = Partition.FindRuleByID(parentRuleID);
				TablePartition tablePartition = (partitionRule != null) ? partitionRule.FindPartitionByID(partitionID) : Partition;
				if (tablePartition == null)
				{
					tablePartition = new TablePartition(partitionID);
					partitionRule.SubPartitions.Add(tablePartition);
				}
				tablePartition.Columns = columns;
				PartitionList partitionList = new PartitionList(ruleID, values, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level);
				tablePartition.Rules.Add(partitionList);
				return partitionList;
			}

			/// <summary>
			/// Uses the same placement for a hash rule. Rule kinds can be mixed within one
			/// TablePartition, but Ranges and ListValues cast every rule to a single kind.
			/// </summary>
			public PartitionRule AddHash(long partitionID, long ruleID, long parentRuleID, List<string> columns, string partitionName, bool isDefault, bool isTemplate, string tableSpace, string childTableName, Dictionary<string, string> storageOptions, long estimatedRows, short level)
			{
				PartitionRule partitionRule = Partition.FindRuleByID(parentRuleID);
				TablePartition tablePartition = (partitionRule != null) ? partitionRule.FindPartitionByID(partitionID) : Partition;
				if (tablePartition == null)
				{
					tablePartition = new TablePartition(partitionID);
					partitionRule.SubPartitions.Add(tablePartition);
				}
				tablePartition.Columns = columns;
				PartitionHash partitionHash = new PartitionHash(ruleID, partitionName, isDefault, isTemplate, tableSpace, childTableName, storageOptions, estimatedRows, level);
				tablePartition.Rules.Add(partitionHash);
				return partitionHash;
			}
		}

		public class SchemaInfo : DBObjectInfo
		{
			/// <summary>
			/// Passes an empty schema to the base, so the inherited logic would use the owner as
			/// qualifier; the override below prevents that.
			/// </summary>
			public SchemaInfo(long id, string owner, string name, string description) : base(id, owner, string.Empty, name, description)
			{
			}

			/// <summary>
			/// Always qualifies with an empty string, so a schema formats as its own name whatever
			/// Owner holds.
			/// </summary>
			public override string GetQualifiedName(bool forceQuotes, bool isLowerCaseServer, bool isCaseSensitiveServer)
			{
				return SqlUtils.GetQualifiedName(string.Empty, Name, forceQuotes, isLowerCaseServer, isCaseSensitiveServer);
			}
		}

		public class ResourceQueueInfo : DBObjectInfo
		{
			public int ActiveStatements
			{
				get;
				set;
			}

			public double MaxCost
			{
				get;
				set;
			}

			public double MinCost
			{
				get;
				set;
			}

			public bool CostOvercommit
			{
				get;
				set;
			}

			public string Priority
			{
				get;
				set;
			}

			/// <summary>
			/// Numeric limits start at -1 and -1.0, Priority starts empty and CostOvercommit starts
			/// false.
			/// </summary>
			public ResourceQueueInfo(long id, string owner, string schema, string name, string description) : base(id, owner, schema, name, description)
			{
				ActiveStatements = -1;
				MaxCost = -1.0;
				MinCost = -1.0;
				CostOvercommit = false;
				Priority = string.Empty;
			}
		}

		/// <summary>
		/// Not derived from OwnedNamedObject, so it carries only an ID, name and format and has no
		/// qualified-name helpers.
		/// </summary>
		public class ExtTableInfo
		{
			public long ID
			{
				get;
				set;
			}

			public string Name
			{
				get;
				set;
			}

			public string Format
			{
				get;
				set;
			}

			public bool IsSystem
			{
				get;
				set;
			}

			public ExtTableInfo(long id, string name, string format)
			{
				ID = id;
				Name = name;
				Format = format;
				IsSystem = false;
			}
		}

		public class ExtTableInfoGreenplum : ExtTableInfo
		{
			public List<string> Locations
			{
				get;
				set;
			}

			public string FormatOptions
			{
				get;
				set;
			}

			public string Command
			{
				get;
				set;
			}

			public int RejectLimit
			{
				get;
				set;
			}

			public bool RejectLimitInRows
			{
				get;
				set;
			}

			public string ErrTableName
			{
				get;
				set;
			}

			public string ErrTableSchema
			{
				get;
				set;
			}

			public string Encoding
			{
				get;
				set;
			}

			public bool IsWritable
			{
				get;
				set;
			}

			/// <summary>
			/// Stores the Locations list by reference, as passed.
			/// </summary>
			public ExtTableInfoGreenplum(long id, string name, string format, List<string> locations, string formatOptions, string command, int rejectLimit, bool rejectLimitInRows, string errTableName, string errTableSchema, string encoding, bool isWritable) : base(id, name, format)
			{
				Locations = locations;
				FormatOptions = formatOptions;
				Command = command;
				RejectLimit = rejectLimit;
				RejectLimitInRows = rejectLimitInRows;
				ErrTableName = errTableName;
				ErrTableSchema = errTableSchema;
				Encoding = encoding;
				IsWritable = isWritable;
			}
		}

		public class ExtTableInfoNetezza : ExtTableInfo
		{
			public string Delimiter
			{
				get;
				set;
			}

			public string NullValue
			{
				get;
				set;
			}

			public string Escape
			{
				get;
				set;
			}

			public string DataObject
			{
				get;
				set;
			}

			public long MaxErrors
			{
				get;
				set;
			}

			public string RejectFile
			{
				get;
				set;
			}

			public string DateStyle
			{
				get;
				set;
			}

			public string CodeSet
			{
				get;
				set;
			}

			public string QuotedValue
			{
				get;
				set;
			}

			public bool CrInString
			{
				get;
				set;
			}

			public bool TruncString
			{
				get;
				set;
			}

			public string DateDelim
			{
				get;
				set;
			}

			public string TimeStyle
			{
				get;
				set;
			}

			public string TimeDelim
			{
				get;
				set;
			}

			public string BoolStyle
			{
				get;
				set;
			}

			public bool CtrlChars
			{
				get;
				set;
			}

			public string LogDir
			{
				get;
				set;
			}

			public long MaxRows
			{
				get;
				set;
			}

			public bool RequireQuotes
			{
				get;
				set;
			}

			public bool IgnoreZero
			{
				get;
				set;
			}

			public bool TimeExtraZeros
			{
				get;
				set;
			}

			public short Y2Base
			{
				get;
				set;
			}

			public bool FillRecord
			{
				get;
				set;
			}

			public bool Compress
			{
				get;
				set;
			}

			public string Encoding
			{
				get;
				set;
			}

			public string RemoteSource
			{
				get;
				set;
			}

			public int SocketBufSize
			{
				get;
				set;
			}

			public bool AdjustDistZeroInt
			{
				get;
				set;
			}

			public long SkipRows
			{
				get;
				set;
			}

			/// <summary>
			/// Assigns each option straight from its argument. The parameter order differs from the
			/// property order, and format, near the end, goes to the base.
			/// </summary>
			public ExtTableInfoNetezza(long id, string name, string dataObject, long maxErrors, string delimiter, string rejectFile, string dateStyle, string codeSet, string quotedValue, string nullValue, string escape, bool crInString, bool truncString, string dateDelim, string timeStyle, string timeDelim, string boolStyle, bool ctrlChars, string logDir, long maxRows, bool requireQuotes, bool ignoreZero, bool timeExtraZeros, short y2Base, bool fillRecord, string format, bool compress, string encoding, string remoteSource, int socketBufSize, bool adjustDistZeroInt, long skipRows) : base(id, name, format)
			{
				Delimiter = delimiter;
				NullValue = nullValue;
				Escape = escape;
				DataObject = dataObject;
				MaxErrors = maxErrors;
				RejectFile = rejectFile;
				DateStyle = dateStyle;
				CodeSet = codeSet;
				QuotedValue = quotedValue;
				CrInString = crInString;
				TruncString = truncString;
				DateDelim = dateDelim;
				TimeStyle = timeStyle;
				TimeDelim = timeDelim;
				BoolStyle = boolStyle;
				CtrlChars = ctrlChars;
				LogDir = logDir;
				MaxRows = maxRows;
				RequireQuotes = requireQuotes;
				IgnoreZero = ignoreZero;
				TimeExtraZeros = timeExtraZeros;
				Y2Base = y2Base;
				FillRecord = fillRecord;
				Compress = compress;
				Encoding = encoding;
				RemoteSource = remoteSource;
				SocketBufSize = socketBufSize;
				AdjustDistZeroInt = adjustDistZeroInt;
				SkipRows = skipRows;
			}
		}

		public class UserInfo : DBObjectInfo
		{
			public DateTime CreateDate
			{
				get;
				set;
			}

			public DateTime ValidUntil
			{
				get;
				set;
			}

			public int RowLimit
			{
				get;
				set;
			}

			public int SessionTimeout
			{
				get;
				set;
			}

			public int QueryTimeout
			{
				get;
				set;
			}

			public string DefPriority
			{
				get;
				set;
			}

			public string MaxPriority
			{
				get;
				set;
			}

			public string ResourceGroup
			{
				get;
				set;
			}

			public bool Locked
			{
				get;
				set;
			}

			public bool IsGroup
			{
				get;
				set;
			}

			public bool IsSuperUser
			{
				get;
				set;
			}

			public bool InheritsPermissions
			{
				get;
				set;
			}

			public bool CanCreateRole
			{
				get;
				set;
			}

			public bool CanCreateDB
			{
				get;
				set;
			}

			public bool CanUpdateCatalog
			{
				get;
				set;
			}

			public int ConnectionLimit
			{
				get;
				set;
			}

			public bool CanCreateExtTable
			{
				get;
				set;
			}

			public string ResourceQueue
			{
				get;
				set;
			}

			public bool CanCreateUsers
			{
				get;
				set;
			}

			public string SecurityLabel
			{
				get;
				set;
			}

			public List<UserInfo> Users
			{
				get;
				set;
			}

			/// <summary>
			/// Passes an empty description to the base and sets SecurityLabel empty. CanCreateUsers
			/// stays false and Users stays null until assigned.
			/// </summary>
			public UserInfo(long id, string owner, string schema, string name, DateTime createDate, DateTime validUntil, int rowLimit, int sessionTimeout, int queryTimeout, string defPriority, string maxPriority, string resourceGroup, bool locked, bool isGroup, bool isSuperUser, bool inheritsPermissions, bool canCreateRole, bool canCreateDB, bool canUpdateCatalog, int connectionLimit, bool canCreateExtTable, string resourceQueue) : base(id, owner, schema, name, string.Empty)
			{
				CreateDate = createDate;
				ValidUntil = validUntil;
				RowLimit = rowLimit;
				SessionTimeout = sessionTimeout;
				QueryTimeout = queryTimeout;
				DefPriority = defPriority;
				MaxPriority = maxPriority;
				ResourceGroup = resourceGroup;
				Locked = locked;
				IsGroup = isGroup;
				IsSuperUser = isSuperUser;
				InheritsPermissions = inheritsPermissions;
				CanCreateRole = canCreateRole;
				CanCreateDB = canCreateDB;
				CanUpdateCatalog = canUpdateCatalog;
				ConnectionLimit = connectionLimit;
				CanCreateExtTable = canCreateExtTable;
				ResourceQueue = resourceQueue;
				SecurityLabel = string.Empty;
			}
		}

		/// <summary>
		/// Shares UserInfo's settings apart from ValidUntil, ResourceGroup, Locked, IsGroup,
		/// CanCreateUsers and Users, and adds GRORSGPercent. The two types share no base beyond
		/// DBObjectInfo, so code handling both treats them separately.
		/// </summary>
		public class GroupInfo : DBObjectInfo
		{
			public DateTime CreateDate
			{
				get;
				set;
			}

			public int RowLimit
			{
				get;
				set;
			}

			public int SessionTimeout
			{
				get;
				set;
			}

			public int QueryTimeout
			{
				get;
				set;
			}

			public string DefPriority
			{
				get;
				set;
			}

			public string MaxPriority
			{
				get;
				set;
			}

			public int GRORSGPercent
			{
				get;
				set;
			}

			public bool IsSuperUser
			{
				get;
				set;
			}

			public bool InheritsPermissions
			{
				get;
				set;
			}

			public bool CanCreateRole
			{
				get;
				set;
			}

			public bool CanCreateDB
			{
				get;
				set;
			}

			public bool CanUpdateCatalog
			{
				get;
				set;
			}

			public int ConnectionLimit
			{
				get;
				set;
			}

			public bool CanCreateExtTable
			{
				get;
				set;
			}

			public string ResourceQueue
			{
				get;
				set;
			}

			public string SecurityLabel
			{
				get;
				set;
			}

			public GroupInfo(long id, string owner, string schema, string name, DateTime createDate, int rowLimit, int sessionTimeout, int queryTimeout, string defPriority, string maxPriority, int grorsgPercent, bool isSuperUser, bool inheritsPermissions, bool canCreateRole, bool canCreateDB, bool canUpdateCatalog, int connectionLimit, bool canCreateExtTable, string resourceQueue) : base(id, owner, schema, name, string.Empty)
			{
				CreateDate = createDate;
				RowLimit = rowLimit;
				SessionTimeout = sessionTimeout;
				QueryTimeout = queryTimeout;
				DefPriority = defPriority;
				MaxPriority = maxPriority;
				GRORSGPercent = grorsgPercent;
				IsSuperUser = isSuperUser;
				InheritsPermissions = inheritsPermissions;
				CanCreateRole = canCreateRole;
				CanCreateDB = canCreateDB;
				CanUpdateCatalog = canUpdateCatalog;
				ConnectionLimit = connectionLimit;
				CanCreateExtTable = canCreateExtTable;
				ResourceQueue = resourceQueue;
				SecurityLabel = string.Empty;
			}
		}

		public class UserGroupInfo
		{
			public GroupInfo Group
			{
				get;
				set;
			}

			public List<UserInfo> Users
			{
				get;
				set;
			}

			/// <summary>
			/// Stores the group as given and starts Users as an empty list.
			/// </summary>
			public UserGroupInfo(GroupInfo group)
			{
				Group = group;
				Users = new List<UserInfo>();
			}
		}

		/// <summary>
		/// Three public counters that start at 0, unlike DBObjectInfo's DistributeOnCount and
		/// OrganizeOnCount, which start at -1.
		/// </summary>
		public class ColumnCountsEntry
		{
			public int count;

			public int distributeOnCount;

			public int organizeOnCount;
		}

		public class FileSpaceInfo : DBObjectInfo
		{
			public FileSpaceInfo(long id, string owner, string schema, string name, string description) : base(id, owner, schema, name, description)
			{
			}
		}

		/// <summary>
		/// Plain holder whose properties start at their defaults: null strings and a SegmentID of
		/// 0.
		/// </summary>
		public class TableSpaceLocation
		{
			public long SegmentID
			{
				get;
				set;
			}

			public string Host
			{
				get;
				set;
			}

			public string Directory
			{
				get;
				set;
			}

			public string Role
			{
				get;
				set;
			}
		}

		public class TableSpaceInfo : DBObjectInfo
		{
			public List<TableSpaceLocation> Locations
			{
				get;
				set;
			}

			/// <summary>
			/// The constructor leaves Locations null.
			/// </summary>
			public TableSpaceInfo(long id, string owner, string schema, string name, string description) : base(id, owner, schema, name, description)
			{
			}
		}
	}
}
