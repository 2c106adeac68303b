/*
 * Defines the metastore's data structures as Thrift structs that read themselves from and write
 * themselves to a TProtocol stream, plus three enums sent as 32-bit integers and ten exception
 * types that carry one message string. Each struct keeps its values in private fields behind
 * properties whose setters also raise a flag in the public __isset struct. Read walks the incoming
 * fields until the stop marker, picks the target by field id, and skips any field whose id or wire
 * type it does not expect. Write sends only flagged fields, and for reference types only non-null
 * ones. Nested structs, lists and maps are handled by calling each element's own Read and Write.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

// Metastore types of Hive 0.12 hive_metastore.thrift, written in the style of the generated code around them.
namespace thrift012.org.apache.hadoop.hive.metastore.api
{
  /// <summary>
  /// Sent on the wire as a plain int: HiveObjectRef writes (int)ObjectType and casts the int back
  /// on read. A cast from an integer the enum does not name, e.g. 9, still succeeds and gives an
  /// unnamed value, since C# enum casts do not check the range.
  /// </summary>
  public enum HiveObjectType
  {
    /// <summary>
    /// Numbering starts at 1, so 0, which is what an ObjectType that was never set holds, names
    /// none of the members.
    /// </summary>
    GLOBAL = 1,
    DATABASE = 2,
    TABLE = 3,
    PARTITION = 4,
    COLUMN = 5,
  }

  /// <summary>
  /// Used for PrivilegeGrantInfo.GrantorType and HiveObjectPrivilege.PrincipalType, both sent as
  /// int; as with HiveObjectType, 0 names no member and is what an unset field holds.
  /// </summary>
  public enum PrincipalType
  {
    USER = 1,
    ROLE = 2,
    GROUP = 3,
  }

  public enum PartitionEventType
  {
    LOAD_DONE = 1,
  }

  [Serializable]
  public partial class FieldSchema : TBase
  {
    /// <summary>
    /// Describes one column as three strings: name (field 1), type (field 2) and comment (field 3).
    /// Type, StorageDescriptor, Table and Schema hold lists of these, and each list element goes
    /// through this class's own Read and Write.
    /// </summary>
    private string _name;
    private string _type;
    private string _comment;

    /// <summary>
    /// Assigning through the property raises the matching flag even when the value is null; no
    /// setter ever lowers a flag, so it stays raised until a caller clears it by hand.
    /// </summary>
    public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
    public string Type { get { return _type; } set { __isset.type = true; this._type = value; } }
    public string Comment { get { return _comment; } set { __isset.comment = true; this._comment = value; } }

    /// <summary>
    /// __isset is a public field of struct type, so a caller can clear a flag in place, e.g.
    /// fs.__isset.comment = false, after which Write leaves the comment out although _comment still
    /// holds its text. Copying the struct first, as in var f = fs.__isset; f.comment = false,
    /// changes only the copy.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool type;
      public bool comment;
    }

    /// <summary>
    /// A new instance has every field null and every flag false, so writing it at once yields an
    /// empty struct: the begin marker, the stop field and the end marker only.
    /// </summary>
    public FieldSchema() { }

    public void Read (TProtocol iprot)
    {
      // Read fills the object it is called on and never clears it first: a field absent from the
      // stream keeps its current value and flag. Every caller in this file reads into a fresh
      // instance, so there absent fields stay null and unflagged.
      iprot.ReadStructBegin();
      // The loop ends only on the stop field; if the stream breaks off, whatever exception the
      // protocol raises passes out of Read unchanged, leaving the fields read so far in place.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // Dispatch is by numeric id, not by name, so renaming a property changes nothing on the
        // wire, while changing an id breaks the exchange with the other side.
        switch (field.ID)
        {
          case 1:
            // A known id with an unexpected wire type, e.g. field 1 arriving as I32, is skipped
            // whole rather than misread, so Name stays unset and the stream stays aligned.
            if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { Type = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { Comment = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // Ids this class does not know, e.g. a field 4 from a newer sender, are skipped together
          // with their contents, so data with extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, skipped ones included, so the protocol sees a
        // matching end for each begin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FieldSchema");
      oprot.WriteStructBegin(struc);
      // Both conditions count: a property set to null has its flag raised but is still left out,
      // and a value whose flag was cleared by hand is left out as well.
      if (Name != null && __isset.name) {
        oprot.WriteFieldBegin(new TField("name", TType.String, 1));
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Type != null && __isset.type) {
        oprot.WriteFieldBegin(new TField("type", TType.String, 2));
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Comment != null && __isset.comment) {
        oprot.WriteFieldBegin(new TField("comment", TType.String, 3));
        oprot.WriteString(Comment);
        oprot.WriteFieldEnd();
      }
      // The stop field tells the reader's loop where this struct ends; without it the reader would
      // take the following bytes as more fields of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Type : TBase
  {
    /// <summary>
    /// Describes a named type: name (1), type1 (2), type2 (3) and a list of FieldSchema (4).
    /// Because the class is named Type, an unqualified Type inside this namespace means this class,
    /// and System.Type needs its full name here.
    /// </summary>
    private string _name;
    private string _type1;
    private string _type2;
    private List<FieldSchema> _fields;

    /// <summary>
    /// The four properties have independent flags; setting Name alone leaves type1, type2 and
    /// fields off the wire.
    /// </summary>
    public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
    public string Type1 { get { return _type1; } set { __isset.type1 = true; this._type1 = value; } }
    public string Type2 { get { return _type2; } set { __isset.type2 = true; this._type2 = value; } }
    public List<FieldSchema> Fields { get { return _fields; } set { __isset.fields = true; this._fields = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool type1;
      public bool type2;
      public bool fields;
    }

    public Type() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { Type1 = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { Type2 = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            // A list field is read by taking the element count from the header, then reading
            // exactly that many FieldSchema structs, each into a fresh instance.
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a fields entry that appears twice in the
                // stream keeps only the second list's elements instead of appending them.
                Fields = new List<FieldSchema>();
                TList _list1 = iprot.ReadListBegin();
                for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  FieldSchema _elem1;
                  _elem1 = new FieldSchema();
                  _elem1.Read(iprot);
                  Fields.Add(_elem1);
                }
                // ReadListEnd closes the list before ReadFieldEnd closes the field; the two ends
                // come in this order, matching the begins.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Type");
      oprot.WriteStructBegin(struc);
      if (Name != null && __isset.name) {
        oprot.WriteFieldBegin(new TField("name", TType.String, 1));
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Type1 != null && __isset.type1) {
        oprot.WriteFieldBegin(new TField("type1", TType.String, 2));
        oprot.WriteString(Type1);
        oprot.WriteFieldEnd();
      }
      if (Type2 != null && __isset.type2) {
        oprot.WriteFieldBegin(new TField("type2", TType.String, 3));
        oprot.WriteString(Type2);
        oprot.WriteFieldEnd();
      }
      // The count goes into the list header before any element, and the reader on the other side
      // reads exactly that many elements, so the header count and the number of elements written
      // must agree.
      if (Fields != null && __isset.fields) {
        oprot.WriteFieldBegin(new TField("fields", TType.List, 4));
        // The element type is declared as Struct, which matches the reader's TType.List check and
        // its per-element FieldSchema.Read.
        oprot.WriteListBegin(new TList(TType.Struct, Fields.Count));
        foreach (FieldSchema _iter2 in Fields)
        {
          // Each element writes its own begin, fields, stop and end; every entry must be an
          // instance, since a null entry has no Write to call.
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class HiveObjectRef : TBase
  {
    /// <summary>
    /// Points at the object a privilege applies to: objectType (1, an int holding a
    /// HiveObjectType), dbName (2), objectName (3), partValues (4, a list of strings) and
    /// columnName (5). HiveObjectPrivilege holds one of these as its field 1.
    /// </summary>
    private HiveObjectType _objectType;
    private string _dbName;
    private string _objectName;
    private List<string> _partValues;
    private string _columnName;

    /// <summary>
    /// ObjectType is a value type: an unset instance returns 0, which names no HiveObjectType
    /// member, and only __isset.objectType tells an unset field from a set one.
    /// </summary>
    public HiveObjectType ObjectType { get { return _objectType; } set { __isset.objectType = true; this._objectType = value; } }
    public string DbName { get { return _dbName; } set { __isset.dbName = true; this._dbName = value; } }
    public string ObjectName { get { return _objectName; } set { __isset.objectName = true; this._objectName = value; } }
    public List<string> PartValues { get { return _partValues; } set { __isset.partValues = true; this._partValues = value; } }
    public string ColumnName { get { return _columnName; } set { __isset.columnName = true; this._columnName = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool objectType;
      public bool dbName;
      public bool objectName;
      public bool partValues;
      public bool columnName;
    }

    public HiveObjectRef() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The int read from the stream is cast straight to the enum, so values outside 1 to 5
            // are kept exactly as they come.
            if (field.Type == TType.I32) { ObjectType = (HiveObjectType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { DbName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { ObjectName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            // partValues is a list of plain strings, so each element is a single ReadString with
            // no struct framing around it.
            if (field.Type == TType.List) {
              {
                // Each list read allocates a new List, so a caller still holding the old
                // PartValues list keeps seeing the earlier contents after Read.
                PartValues = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for (int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  PartValues.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) { ColumnName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HiveObjectRef");
      oprot.WriteStructBegin(struc);
      // For the enum only the flag decides: a flagged ObjectType of 0 is still written, as the int
      // 0, since a value type has no null to test.
      if (__isset.objectType) {
        oprot.WriteFieldBegin(new TField("objectType", TType.I32, 1));
        oprot.WriteI32((int)ObjectType);
        oprot.WriteFieldEnd();
      }
      if (DbName != null && __isset.dbName) {
        oprot.WriteFieldBegin(new TField("dbName", TType.String, 2));
        oprot.WriteString(DbName);
        oprot.WriteFieldEnd();
      }
      if (ObjectName != null && __isset.objectName) {
        oprot.WriteFieldBegin(new TField("objectName", TType.String, 3));
        oprot.WriteString(ObjectName);
        oprot.WriteFieldEnd();
      }
      if (PartValues != null && __isset.partValues) {
        oprot.WriteFieldBegin(new TField("partValues", TType.List, 4));
        // The header declares String elements and PartValues.Count items; each WriteString that
        // follows is one item, e.g. values ["2013", "01"] give a header of count 2 and two
        // strings.
        oprot.WriteListBegin(new TList(TType.String, PartValues.Count));
        foreach (string _iter4 in PartValues)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ColumnName != null && __isset.columnName) {
        oprot.WriteFieldBegin(new TField("columnName", TType.String, 5));
        oprot.WriteString(ColumnName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class PrivilegeGrantInfo : TBase
  {
    /// <summary>
    /// Describes one granted privilege: privilege (1), createTime (2, a 32-bit int), grantor (3),
    /// grantorType (4, a PrincipalType sent as int) and grantOption (5, a bool).
    /// PrincipalPrivilegeSet keeps lists of these per principal, and HiveObjectPrivilege holds one.
    /// </summary>
    private string _privilege;
    private int _createTime;
    private string _grantor;
    private PrincipalType _grantorType;
    private bool _grantOption;

    public string Privilege { get { return _privilege; } set { __isset.privilege = true; this._privilege = value; } }
    /// <summary>
    /// CreateTime is written whenever its flag is set, even at 0; a never-set CreateTime also
    /// returns 0, so check __isset.createTime to tell the two apart.
    /// </summary>
    public int CreateTime { get { return _createTime; } set { __isset.createTime = true; this._createTime = value; } }
    public string Grantor { get { return _grantor; } set { __isset.grantor = true; this._grantor = value; } }
    public PrincipalType GrantorType { get { return _grantorType; } set { __isset.grantorType = true; this._grantorType = value; } }
    public bool GrantOption { get { return _grantOption; } set { __isset.grantOption = true; this._grantOption = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool privilege;
      public bool createTime;
      public bool grantor;
      public bool grantorType;
      public bool grantOption;
    }

    public PrivilegeGrantInfo() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Privilege = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            // Each case checks the wire type before reading: an I64 arriving for createTime is
            // skipped instead of being read as an I32, which would leave the stream out of step.
            if (field.Type == TType.I32) { CreateTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { Grantor = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            // The grantor type comes as I32 and is cast to PrincipalType without a range check.
            if (field.Type == TType.I32) { GrantorType = (PrincipalType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            // grantOption must come as Bool; a 0/1 integer under id 5 is skipped, and GrantOption
            // stays false and unflagged.
            if (field.Type == TType.Bool) { GrantOption = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrivilegeGrantInfo");
      oprot.WriteStructBegin(struc);
      if (Privilege != null && __isset.privilege) {
        oprot.WriteFieldBegin(new TField("privilege", TType.String, 1));
        oprot.WriteString(Privilege);
        oprot.WriteFieldEnd();
      }
      // The int fields have no null to test, so only their flags decide whether they are sent.
      if (__isset.createTime) {
        oprot.WriteFieldBegin(new TField("createTime", TType.I32, 2));
        oprot.WriteI32(CreateTime);
        oprot.WriteFieldEnd();
      }
      if (Grantor != null && __isset.grantor) {
        oprot.WriteFieldBegin(new TField("grantor", TType.String, 3));
        oprot.WriteString(Grantor);
        oprot.WriteFieldEnd();
      }
      if (__isset.grantorType) {
        oprot.WriteFieldBegin(new TField("grantorType", TType.I32, 4));
        oprot.WriteI32((int)GrantorType);
        oprot.WriteFieldEnd();
      }
      // A flagged GrantOption of false is written as false; with the flag clear nothing is
      // written, and the reader then treats the field as absent.
      if (__isset.grantOption) {
        oprot.WriteFieldBegin(new TField("grantOption", TType.Bool, 5));
        oprot.WriteBool(GrantOption);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class HiveObjectPrivilege : TBase
  {
    /// <summary>
    /// Ties a principal to a privilege on an object: hiveObject (1, a HiveObjectRef struct),
    /// principalName (2), principalType (3, a PrincipalType as int) and grantInfo (4, a
    /// PrivilegeGrantInfo struct). PrivilegeBag carries a list of these.
    /// </summary>
    private HiveObjectRef _hiveObject;
    private string _principalName;
    private PrincipalType _principalType;
    private PrivilegeGrantInfo _grantInfo;

    public HiveObjectRef HiveObject { get { return _hiveObject; } set { __isset.hiveObject = true; this._hiveObject = value; } }
    public string PrincipalName { get { return _principalName; } set { __isset.principalName = true; this._principalName = value; } }
    /// <summary>
    /// The property shares its name with its type, PrincipalType; C# allows this, and in Read the
    /// cast (PrincipalType) still resolves to the enum.
    /// </summary>
    public PrincipalType PrincipalType { get { return _principalType; } set { __isset.principalType = true; this._principalType = value; } }
    public PrivilegeGrantInfo GrantInfo { get { return _grantInfo; } set { __isset.grantInfo = true; this._grantInfo = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool hiveObject;
      public bool principalName;
      public bool principalType;
      public bool grantInfo;
    }

    public HiveObjectPrivilege() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A nested struct is read by making a fresh HiveObjectRef, assigning it through the
            // property, which raises the flag, and then letting it read its own fields up to its
            // own stop marker.
            if (field.Type == TType.Struct) { HiveObject = new HiveObjectRef(); HiveObject.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { PrincipalName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            // The principal type is an int on the wire and becomes the enum by a plain cast.
            if (field.Type == TType.I32) { PrincipalType = (PrincipalType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            // GrantInfo is read the same way as HiveObject: a fresh instance assigned first, then
            // filled by its own Read.
            if (field.Type == TType.Struct) { GrantInfo = new PrivilegeGrantInfo(); GrantInfo.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HiveObjectPrivilege");
      oprot.WriteStructBegin(struc);
      // A nested struct is sent only when it is non-null and its flag is set; a HiveObjectRef with
      // no flags raised still goes out as an empty struct.
      if (HiveObject != null && __isset.hiveObject) {
        oprot.WriteFieldBegin(new TField("hiveObject", TType.Struct, 1));
        // The nested struct writes its own begin, fields, stop and end between this field's begin
        // and end markers.
        HiveObject.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PrincipalName != null && __isset.principalName) {
        oprot.WriteFieldBegin(new TField("principalName", TType.String, 2));
        oprot.WriteString(PrincipalName);
        oprot.WriteFieldEnd();
      }
      // The principal type goes out as its int value whenever flagged.
      if (__isset.principalType) {
        oprot.WriteFieldBegin(new TField("principalType", TType.I32, 3));
        oprot.WriteI32((int)PrincipalType);
        oprot.WriteFieldEnd();
      }
      if (GrantInfo != null && __isset.grantInfo) {
        oprot.WriteFieldBegin(new TField("grantInfo", TType.Struct, 4));
        GrantInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class PrivilegeBag : TBase
  {
    /// <summary>
    /// Wraps a single list of HiveObjectPrivilege as field 1, so a batch of grants travels as one
    /// struct.
    /// </summary>
    private List<HiveObjectPrivilege> _privileges;

    /// <summary>
    /// Assigning the list raises the flag; adding to the list afterwards needs no further
    /// assignment, since Write reads the current list.
    /// </summary>
    public List<HiveObjectPrivilege> Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool privileges;
    }

    public PrivilegeBag() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Each element runs its own Read, which in turn reads its nested HiveObjectRef and
                // PrivilegeGrantInfo, so one list read descends three struct levels.
                Privileges = new List<HiveObjectPrivilege>();
                TList _list5 = iprot.ReadListBegin();
                for (int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  HiveObjectPrivilege _elem5;
                  _elem5 = new HiveObjectPrivilege();
                  // Elements are read in wire order and appended, so the list keeps the sender's
                  // order.
                  _elem5.Read(iprot);
                  Privileges.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrivilegeBag");
      oprot.WriteStructBegin(struc);
      // An empty list with its flag set is still written, as a header with count 0, which a reader
      // here turns into an empty list rather than leaving Privileges null.
      if (Privileges != null && __isset.privileges) {
        oprot.WriteFieldBegin(new TField("privileges", TType.List, 1));
        // The header declares Struct elements and Privileges.Count items.
        oprot.WriteListBegin(new TList(TType.Struct, Privileges.Count));
        foreach (HiveObjectPrivilege _iter6 in Privileges)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class PrincipalPrivilegeSet : TBase
  {
    /// <summary>
    /// Groups grants by principal in three maps, each from a principal name to that principal's
    /// list of PrivilegeGrantInfo: users (1), groups (2) and roles (3). Database, Table and
    /// Partition hold one of these as their privileges field.
    /// </summary>
    private Dictionary<string, List<PrivilegeGrantInfo>> _userPrivileges;
    private Dictionary<string, List<PrivilegeGrantInfo>> _groupPrivileges;
    private Dictionary<string, List<PrivilegeGrantInfo>> _rolePrivileges;

    /// <summary>
    /// The three maps are separate, so one name can appear as a user, a group and a role at once
    /// without clashing.
    /// </summary>
    public Dictionary<string, List<PrivilegeGrantInfo>> UserPrivileges { get { return _userPrivileges; } set { __isset.userPrivileges = true; this._userPrivileges = value; } }
    public Dictionary<string, List<PrivilegeGrantInfo>> GroupPrivileges { get { return _groupPrivileges; } set { __isset.groupPrivileges = true; this._groupPrivileges = value; } }
    public Dictionary<string, List<PrivilegeGrantInfo>> RolePrivileges { get { return _rolePrivileges; } set { __isset.rolePrivileges = true; this._rolePrivileges = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userPrivileges;
      public bool groupPrivileges;
      public bool rolePrivileges;
    }

    public PrincipalPrivilegeSet() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A map field carries one header with the entry count; each entry is then a key string
            // followed by a whole list, with its own header, elements and end.
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one, so a second userPrivileges field in
                // the stream drops the first one's entries.
                UserPrivileges = new Dictionary<string, List<PrivilegeGrantInfo>>();
                TMap _map7 = iprot.ReadMapBegin();
                for (int _i7 = 0; _i7 < _map7.Count; ++_i7)
                {
                  string _key7;
                  List<PrivilegeGrantInfo> _val7;
                  // The key is read before its list, the order in which the writer sends them;
                  // there is no framing between entries.
                  _key7 = iprot.ReadString();
                  {
                    // Each entry's list is built fresh and read through PrivilegeGrantInfo.Read,
                    // one element per count in the list header.
                    _val7 = new List<PrivilegeGrantInfo>();
                    TList _list8 = iprot.ReadListBegin();
                    for (int _i8 = 0; _i8 < _list8.Count; ++_i8)
                    {
                      PrivilegeGrantInfo _elem8;
                      _elem8 = new PrivilegeGrantInfo();
                      _elem8.Read(iprot);
                      _val7.Add(_elem8);
                    }
                    iprot.ReadListEnd();
                  }
                  // Indexer assignment means a key seen twice keeps only its last list, e.g.
                  // entries "a" with [x] then "a" with [y] leave one key holding [y], though the
                  // header counted 2.
                  UserPrivileges[_key7] = _val7;
                }
                // ReadMapEnd comes only after every entry's ReadListEnd.
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Group privileges use the same layout as user privileges under id 2.
            if (field.Type == TType.Map) {
              {
                GroupPrivileges = new Dictionary<string, List<PrivilegeGrantInfo>>();
                TMap _map9 = iprot.ReadMapBegin();
                for (int _i9 = 0; _i9 < _map9.Count; ++_i9)
                {
                  string _key9;
                  List<PrivilegeGrantInfo> _val9;
                  _key9 = iprot.ReadString();
                  {
                    _val9 = new List<PrivilegeGrantInfo>();
                    TList _list10 = iprot.ReadListBegin();
                    for (int _i10 = 0; _i10 < _list10.Count; ++_i10)
                    {
                      PrivilegeGrantInfo _elem10;
                      _elem10 = new PrivilegeGrantInfo();
                      _elem10.Read(iprot);
                      _val9.Add(_elem10);
                    }
                    iprot.ReadListEnd();
                  }
                  GroupPrivileges[_key9] = _val9;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Role privileges use the same layout under id 3.
            if (field.Type == TType.Map) {
              {
                RolePrivileges = new Dictionary<string, List<PrivilegeGrantInfo>>();
                TMap _map11 = iprot.ReadMapBegin();
                for (int _i11 = 0; _i11 < _map11.Count; ++_i11)
                {
                  string _key11;
                  List<PrivilegeGrantInfo> _val11;
                  _key11 = iprot.ReadString();
                  {
                    _val11 = new List<PrivilegeGrantInfo>();
                    TList _list12 = iprot.ReadListBegin();
                    for (int _i12 = 0; _i12 < _list12.Count; ++_i12)
                    {
                      PrivilegeGrantInfo _elem12;
                      _elem12 = new PrivilegeGrantInfo();
                      _elem12.Read(iprot);
                      _val11.Add(_elem12);
                    }
                    iprot.ReadListEnd();
                  }
                  RolePrivileges[_key11] = _val11;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrincipalPrivilegeSet");
      oprot.WriteStructBegin(struc);
      // Each map is written only when non-null and flagged, so a set with only RolePrivileges
      // assigned sends field 3 alone.
      if (UserPrivileges != null && __isset.userPrivileges) {
        oprot.WriteFieldBegin(new TField("userPrivileges", TType.Map, 1));
        // The map header declares String keys and List values; the element type of each list is
        // given separately in that list's own header.
        oprot.WriteMapBegin(new TMap(TType.String, TType.List, UserPrivileges.Count));
        // Entries go out in the dictionary's enumeration order, which is the order a reader here
        // inserts them on the other side.
        foreach (string _iter13 in UserPrivileges.Keys)
        {
          oprot.WriteString(_iter13);
          // Each value list must be non-null, since its Count goes into the list header; the
          // dictionary is looked up again by key for the count and for the loop.
          oprot.WriteListBegin(new TList(TType.Struct, UserPrivileges[_iter13].Count));
          foreach (PrivilegeGrantInfo _iter14 in UserPrivileges[_iter13])
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // Groups follow the same layout as users, with field id 2.
      if (GroupPrivileges != null && __isset.groupPrivileges) {
        oprot.WriteFieldBegin(new TField("groupPrivileges", TType.Map, 2));
        oprot.WriteMapBegin(new TMap(TType.String, TType.List, GroupPrivileges.Count));
        foreach (string _iter15 in GroupPrivileges.Keys)
        {
          oprot.WriteString(_iter15);
          oprot.WriteListBegin(new TList(TType.Struct, GroupPrivileges[_iter15].Count));
          foreach (PrivilegeGrantInfo _iter16 in GroupPrivileges[_iter15])
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // Roles follow the same layout, with field id 3.
      if (RolePrivileges != null && __isset.rolePrivileges) {
        oprot.WriteFieldBegin(new TField("rolePrivileges", TType.Map, 3));
        oprot.WriteMapBegin(new TMap(TType.String, TType.List, RolePrivileges.Count));
        foreach (string _iter17 in RolePrivileges.Keys)
        {
          oprot.WriteString(_iter17);
          oprot.WriteListBegin(new TList(TType.Struct, RolePrivileges[_iter17].Count));
          foreach (PrivilegeGrantInfo _iter18 in RolePrivileges[_iter17])
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Role : TBase
  {
    /// <summary>
    /// Describes a role by roleName (1), createTime (2, an int) and ownerName (3).
    /// </summary>
    private string _roleName;
    private int _createTime;
    private string _ownerName;

    public string RoleName { get { return _roleName; } set { __isset.roleName = true; this._roleName = value; } }
    /// <summary>
    /// Like the other int fields in this file, CreateTime reads 0 when unset; its flag is the only
    /// sign of whether it was given.
    /// </summary>
    public int CreateTime { get { return _createTime; } set { __isset.createTime = true; this._createTime = value; } }
    public string OwnerName { get { return _ownerName; } set { __isset.ownerName = true; this._ownerName = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool roleName;
      public bool createTime;
      public bool ownerName;
    }

    public Role() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { RoleName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            // A matching I32 sets CreateTime and its flag together through the property, so a read
            // value of 0 still counts as set and is written back out.
            if (field.Type == TType.I32) { CreateTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { OwnerName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Role");
      oprot.WriteStructBegin(struc);
      // The two strings are sent only when non-null and flagged; the int only when flagged.
      if (RoleName != null && __isset.roleName) {
        oprot.WriteFieldBegin(new TField("roleName", TType.String, 1));
        oprot.WriteString(RoleName);
        oprot.WriteFieldEnd();
      }
      if (__isset.createTime) {
        oprot.WriteFieldBegin(new TField("createTime", TType.I32, 2));
        oprot.WriteI32(CreateTime);
        oprot.WriteFieldEnd();
      }
      if (OwnerName != null && __isset.ownerName) {
        oprot.WriteFieldBegin(new TField("ownerName", TType.String, 3));
        oprot.WriteString(OwnerName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Database : TBase
  {
    /// <summary>
    /// Describes a database: name (1), description (2), locationUri (3), parameters (4, a
    /// string-to-string map) and privileges (5, a PrincipalPrivilegeSet struct).
    /// </summary>
    private string _name;
    private string _description;
    private string _locationUri;
    private Dictionary<string, string> _parameters;
    private PrincipalPrivilegeSet _privileges;

    public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
    public string Description { get { return _description; } set { __isset.description = true; this._description = value; } }
    public string LocationUri { get { return _locationUri; } set { __isset.locationUri = true; this._locationUri = value; } }
    /// <summary>
    /// Parameters is the dictionary itself, not a copy, so entries added after assignment are
    /// written too.
    /// </summary>
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }
    public PrincipalPrivilegeSet Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool description;
      public bool locationUri;
      public bool parameters;
      public bool privileges;
    }

    public Database() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { Description = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { LocationUri = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // The map is read entry by entry as two strings, key then value; a duplicate key
                // keeps the last value read.
                Parameters = new Dictionary<string, string>();
                TMap _map19 = iprot.ReadMapBegin();
                for (int _i19 = 0; _i19 < _map19.Count; ++_i19)
                {
                  string _key19;
                  string _val19;
                  // The key string must be read before its value string, matching the writer's
                  // order.
                  _key19 = iprot.ReadString();
                  _val19 = iprot.ReadString();
                  Parameters[_key19] = _val19;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Reading the nested set descends into up to three maps of lists of structs before
            // control returns here for the next field.
            if (field.Type == TType.Struct) { Privileges = new PrincipalPrivilegeSet(); Privileges.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Database");
      oprot.WriteStructBegin(struc);
      if (Name != null && __isset.name) {
        oprot.WriteFieldBegin(new TField("name", TType.String, 1));
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        oprot.WriteFieldBegin(new TField("description", TType.String, 2));
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (LocationUri != null && __isset.locationUri) {
        oprot.WriteFieldBegin(new TField("locationUri", TType.String, 3));
        oprot.WriteString(LocationUri);
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 4));
        // Both key and value types are declared String, and Parameters.Count entries follow, each
        // as key then value.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter20 in Parameters.Keys)
        {
          oprot.WriteString(_iter20);
          // The value is fetched by key for each entry, so each value is written right after its
          // own key.
          oprot.WriteString(Parameters[_iter20]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // Privileges is written last, in id order, only when non-null and flagged.
      if (Privileges != null && __isset.privileges) {
        oprot.WriteFieldBegin(new TField("privileges", TType.Struct, 5));
        Privileges.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class SerDeInfo : TBase
  {
    /// <summary>
    /// Names a serializer: name (1), serializationLib (2) and its parameters (3, a string-to-string
    /// map). StorageDescriptor holds one as its field 7.
    /// </summary>
    private string _name;
    private string _serializationLib;
    private Dictionary<string, string> _parameters;

    public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
    public string SerializationLib { get { return _serializationLib; } set { __isset.serializationLib = true; this._serializationLib = value; } }
    /// <summary>
    /// All three fields are optional on the wire; a SerDeInfo with only SerializationLib set sends
    /// field 2 alone.
    /// </summary>
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool serializationLib;
      public bool parameters;
    }

    public SerDeInfo() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { SerializationLib = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            // Field 3 must arrive as a Map; anything else under id 3 is skipped whole, leaving
            // Parameters null.
            if (field.Type == TType.Map) {
              {
                Parameters = new Dictionary<string, string>();
                TMap _map21 = iprot.ReadMapBegin();
                for (int _i21 = 0; _i21 < _map21.Count; ++_i21)
                {
                  string _key21;
                  string _val21;
                  _key21 = iprot.ReadString();
                  _val21 = iprot.ReadString();
                  Parameters[_key21] = _val21;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SerDeInfo");
      oprot.WriteStructBegin(struc);
      if (Name != null && __isset.name) {
        oprot.WriteFieldBegin(new TField("name", TType.String, 1));
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (SerializationLib != null && __isset.serializationLib) {
        oprot.WriteFieldBegin(new TField("serializationLib", TType.String, 2));
        oprot.WriteString(SerializationLib);
        oprot.WriteFieldEnd();
      }
      // A Parameters dictionary that is assigned but empty is written as a map header with count
      // 0.
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 3));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter22 in Parameters.Keys)
        {
          oprot.WriteString(_iter22);
          oprot.WriteString(Parameters[_iter22]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Order : TBase
  {
    /// <summary>
    /// One sort column: col (1, the column name) and order (2, an int). StorageDescriptor.SortCols
    /// holds a list of these.
    /// </summary>
    private string _col;
    private int _order;

    public string Col { get { return _col; } set { __isset.col = true; this._col = value; } }
    /// <summary>
    /// The property is named OrderValue because C# forbids a member named like its enclosing class;
    /// the wire name stays "order", and so does the flag.
    /// </summary>
    public int OrderValue { get { return _order; } set { __isset.order = true; this._order = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool col;
      public bool order;
    }

    public Order() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Col = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            // The int is taken as sent; no range or allowed set of values is checked here.
            if (field.Type == TType.I32) { OrderValue = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Order");
      oprot.WriteStructBegin(struc);
      // The column name is sent only when non-null and flagged.
      if (Col != null && __isset.col) {
        oprot.WriteFieldBegin(new TField("col", TType.String, 1));
        oprot.WriteString(Col);
        oprot.WriteFieldEnd();
      }
      // OrderValue goes out whenever flagged, 0 included.
      if (__isset.order) {
        oprot.WriteFieldBegin(new TField("order", TType.I32, 2));
        oprot.WriteI32(OrderValue);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class SkewedInfo : TBase
  {
    /// <summary>
    /// Lists skewed columns: skewedColNames (1, a list of strings) and skewedColValues (2, a list
    /// of lists of strings).
    /// </summary>
    private List<string> _skewedColNames;
    private List<List<string>> _skewedColValues;

    public List<string> SkewedColNames { get { return _skewedColNames; } set { __isset.skewedColNames = true; this._skewedColNames = value; } }
    /// <summary>
    /// The outer list is held by reference, so inner lists added after assignment are written too.
    /// </summary>
    public List<List<string>> SkewedColValues { get { return _skewedColValues; } set { __isset.skewedColValues = true; this._skewedColValues = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool skewedColNames;
      public bool skewedColValues;
    }

    public SkewedInfo() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                SkewedColNames = new List<string>();
                TList _list23 = iprot.ReadListBegin();
                for (int _i23 = 0; _i23 < _list23.Count; ++_i23)
                {
                  string _elem23;
                  _elem23 = iprot.ReadString();
                  SkewedColNames.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A list of lists is read as an outer header, then for each outer element a full inner
            // list of header, strings and end, e.g. an outer count of 2 followed by inner lists
            // ["1", "a"] and ["2", "b"].
            if (field.Type == TType.List) {
              {
                // The outer list is rebuilt from scratch on each read of field 2.
                SkewedColValues = new List<List<string>>();
                TList _list24 = iprot.ReadListBegin();
                for (int _i24 = 0; _i24 < _list24.Count; ++_i24)
                {
                  List<string> _elem24;
                  {
                    // Each inner list gets its own fresh List and its own count from its own
                    // header.
                    _elem24 = new List<string>();
                    TList _list25 = iprot.ReadListBegin();
                    for (int _i25 = 0; _i25 < _list25.Count; ++_i25)
                    {
                      string _elem25;
                      _elem25 = iprot.ReadString();
                      _elem24.Add(_elem25);
                    }
                    // Each inner ReadListEnd comes before the next inner header; the outer
                    // ReadListEnd only after all of them.
                    iprot.ReadListEnd();
                  }
                  // Inner lists are appended in wire order, so the outer list keeps the sender's
                  // order.
                  SkewedColValues.Add(_elem24);
                }
                // The outer list end closes field 2; ReadFieldEnd follows after the switch.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkewedInfo");
      oprot.WriteStructBegin(struc);
      if (SkewedColNames != null && __isset.skewedColNames) {
        oprot.WriteFieldBegin(new TField("skewedColNames", TType.List, 1));
        oprot.WriteListBegin(new TList(TType.String, SkewedColNames.Count));
        foreach (string _iter26 in SkewedColNames)
        {
          oprot.WriteString(_iter26);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (SkewedColValues != null && __isset.skewedColValues) {
        oprot.WriteFieldBegin(new TField("skewedColValues", TType.List, 2));
        // The outer header declares List elements; each inner list then writes its own header with
        // String elements and its own count.
        oprot.WriteListBegin(new TList(TType.List, SkewedColValues.Count));
        foreach (List<string> _iter27 in SkewedColValues)
        {
          // Every inner list must be non-null, since its Count is read for the inner header.
          oprot.WriteListBegin(new TList(TType.String, _iter27.Count));
          foreach (string _iter28 in _iter27)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class StorageDescriptor : TBase
  {
    /// <summary>
    /// Describes how and where data is stored: cols (1), location (2), input and output format (3,
    /// 4), compressed (5), numBuckets (6), serdeInfo (7), bucketCols (8), sortCols (9), parameters
    /// (10), skewedInfo (11) and storedAsSubDirectories (12). Table, Partition and Index each hold
    /// one.
    /// </summary>
    private List<FieldSchema> _cols;
    private string _location;
    private string _inputFormat;
    private string _outputFormat;
    private bool _compressed;
    private int _numBuckets;
    private SerDeInfo _serdeInfo;
    private List<string> _bucketCols;
    private List<Order> _sortCols;
    private Dictionary<string, string> _parameters;
    private SkewedInfo _skewedInfo;
    private bool _storedAsSubDirectories;

    public List<FieldSchema> Cols { get { return _cols; } set { __isset.cols = true; this._cols = value; } }
    public string Location { get { return _location; } set { __isset.location = true; this._location = value; } }
    public string InputFormat { get { return _inputFormat; } set { __isset.inputFormat = true; this._inputFormat = value; } }
    public string OutputFormat { get { return _outputFormat; } set { __isset.outputFormat = true; this._outputFormat = value; } }
    /// <summary>
    /// Compressed and StoredAsSubDirectories are bools and NumBuckets is an int; all three are
    /// written whenever flagged, false and 0 included.
    /// </summary>
    public bool Compressed { get { return _compressed; } set { __isset.compressed = true; this._compressed = value; } }
    /// <summary>
    /// NumBuckets is kept as sent; nothing here checks it against the bucket column list.
    /// </summary>
    public int NumBuckets { get { return _numBuckets; } set { __isset.numBuckets = true; this._numBuckets = value; } }
    public SerDeInfo SerdeInfo { get { return _serdeInfo; } set { __isset.serdeInfo = true; this._serdeInfo = value; } }
    public List<string> BucketCols { get { return _bucketCols; } set { __isset.bucketCols = true; this._bucketCols = value; } }
    public List<Order> SortCols { get { return _sortCols; } set { __isset.sortCols = true; this._sortCols = value; } }
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }
    public SkewedInfo SkewedInfo { get { return _skewedInfo; } set { __isset.skewedInfo = true; this._skewedInfo = value; } }
    public bool StoredAsSubDirectories { get { return _storedAsSubDirectories; } set { __isset.storedAsSubDirectories = true; this._storedAsSubDirectories = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cols;
      public bool location;
      public bool inputFormat;
      public bool outputFormat;
      public bool compressed;
      public bool numBuckets;
      public bool serdeInfo;
      public bool bucketCols;
      public bool sortCols;
      public bool parameters;
      public bool skewedInfo;
      public bool storedAsSubDirectories;
    }

    public StorageDescriptor() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // Twelve ids are matched; any other id is skipped, so fields this class does not know are
        // passed over.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                Cols = new List<FieldSchema>();
                TList _list29 = iprot.ReadListBegin();
                for (int _i29 = 0; _i29 < _list29.Count; ++_i29)
                {
                  FieldSchema _elem29;
                  _elem29 = new FieldSchema();
                  _elem29.Read(iprot);
                  Cols.Add(_elem29);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) { Location = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { InputFormat = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.String) { OutputFormat = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.Bool) { Compressed = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            if (field.Type == TType.I32) { NumBuckets = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 7:
            // SerdeInfo is read as a nested struct into a fresh instance, the same way as
            // SkewedInfo under id 11.
            if (field.Type == TType.Struct) { SerdeInfo = new SerDeInfo(); SerdeInfo.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Bucket columns under id 8 are plain strings, each one ReadString.
                BucketCols = new List<string>();
                TList _list30 = iprot.ReadListBegin();
                for (int _i30 = 0; _i30 < _list30.Count; ++_i30)
                {
                  string _elem30;
                  _elem30 = iprot.ReadString();
                  BucketCols.Add(_elem30);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                // Sort columns are structs, each read by Order.Read, unlike the string bucket
                // columns.
                SortCols = new List<Order>();
                TList _list31 = iprot.ReadListBegin();
                for (int _i31 = 0; _i31 < _list31.Count; ++_i31)
                {
                  Order _elem31;
                  _elem31 = new Order();
                  _elem31.Read(iprot);
                  SortCols.Add(_elem31);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              {
                Parameters = new Dictionary<string, string>();
                TMap _map32 = iprot.ReadMapBegin();
                for (int _i32 = 0; _i32 < _map32.Count; ++_i32)
                {
                  string _key32;
                  string _val32;
                  _key32 = iprot.ReadString();
                  _val32 = iprot.ReadString();
                  Parameters[_key32] = _val32;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            // The property SkewedInfo shares its name with its type, which C# allows; here the new
            // SkewedInfo() refers to the type.
            if (field.Type == TType.Struct) { SkewedInfo = new SkewedInfo(); SkewedInfo.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 12:
            if (field.Type == TType.Bool) { StoredAsSubDirectories = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StorageDescriptor");
      oprot.WriteStructBegin(struc);
      // Columns are written first as a Struct list, each through FieldSchema.Write.
      if (Cols != null && __isset.cols) {
        oprot.WriteFieldBegin(new TField("cols", TType.List, 1));
        oprot.WriteListBegin(new TList(TType.Struct, Cols.Count));
        foreach (FieldSchema _iter33 in Cols)
        {
          _iter33.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Location != null && __isset.location) {
        oprot.WriteFieldBegin(new TField("location", TType.String, 2));
        oprot.WriteString(Location);
        oprot.WriteFieldEnd();
      }
      if (InputFormat != null && __isset.inputFormat) {
        oprot.WriteFieldBegin(new TField("inputFormat", TType.String, 3));
        oprot.WriteString(InputFormat);
        oprot.WriteFieldEnd();
      }
      if (OutputFormat != null && __isset.outputFormat) {
        oprot.WriteFieldBegin(new TField("outputFormat", TType.String, 4));
        oprot.WriteString(OutputFormat);
        oprot.WriteFieldEnd();
      }
      // The bool is written whenever flagged, so a set false is sent and an unset one is not.
      if (__isset.compressed) {
        oprot.WriteFieldBegin(new TField("compressed", TType.Bool, 5));
        oprot.WriteBool(Compressed);
        oprot.WriteFieldEnd();
      }
      // NumBuckets is sent as it stands, negative values included.
      if (__isset.numBuckets) {
        oprot.WriteFieldBegin(new TField("numBuckets", TType.I32, 6));
        oprot.WriteI32(NumBuckets);
        oprot.WriteFieldEnd();
      }
      // Nested structs are written only when non-null and flagged; a SerdeInfo with no flags set
      // still goes out as an empty struct.
      if (SerdeInfo != null && __isset.serdeInfo) {
        oprot.WriteFieldBegin(new TField("serdeInfo", TType.Struct, 7));
        SerdeInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BucketCols != null && __isset.bucketCols) {
        oprot.WriteFieldBegin(new TField("bucketCols", TType.List, 8));
        oprot.WriteListBegin(new TList(TType.String, BucketCols.Count));
        foreach (string _iter34 in BucketCols)
        {
          oprot.WriteString(_iter34);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Sort columns go out as a Struct list, each through Order.Write.
      if (SortCols != null && __isset.sortCols) {
        oprot.WriteFieldBegin(new TField("sortCols", TType.List, 9));
        oprot.WriteListBegin(new TList(TType.Struct, SortCols.Count));
        foreach (Order _iter35 in SortCols)
        {
          _iter35.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 10));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter36 in Parameters.Keys)
        {
          oprot.WriteString(_iter36);
          oprot.WriteString(Parameters[_iter36]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (SkewedInfo != null && __isset.skewedInfo) {
        oprot.WriteFieldBegin(new TField("skewedInfo", TType.Struct, 11));
        SkewedInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.storedAsSubDirectories) {
        oprot.WriteFieldBegin(new TField("storedAsSubDirectories", TType.Bool, 12));
        oprot.WriteBool(StoredAsSubDirectories);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Table : TBase
  {
    /// <summary>
    /// Describes a table: tableName (1), dbName (2), owner (3), createTime, lastAccessTime and
    /// retention (4 to 6, ints), sd (7, a StorageDescriptor), partitionKeys (8, a list of
    /// FieldSchema), parameters (9, a map), viewOriginalText and viewExpandedText (10, 11),
    /// tableType (12) and privileges (13).
    /// </summary>
    private string _tableName;
    private string _dbName;
    private string _owner;
    private int _createTime;
    private int _lastAccessTime;
    private int _retention;
    private StorageDescriptor _sd;
    private List<FieldSchema> _partitionKeys;
    private Dictionary<string, string> _parameters;
    private string _viewOriginalText;
    private string _viewExpandedText;
    private string _tableType;
    private PrincipalPrivilegeSet _privileges;

    public string TableName { get { return _tableName; } set { __isset.tableName = true; this._tableName = value; } }
    public string DbName { get { return _dbName; } set { __isset.dbName = true; this._dbName = value; } }
    public string Owner { get { return _owner; } set { __isset.owner = true; this._owner = value; } }
    /// <summary>
    /// The three int properties have their own flags; setting LastAccessTime leaves CreateTime
    /// unflagged and unsent.
    /// </summary>
    public int CreateTime { get { return _createTime; } set { __isset.createTime = true; this._createTime = value; } }
    public int LastAccessTime { get { return _lastAccessTime; } set { __isset.lastAccessTime = true; this._lastAccessTime = value; } }
    public int Retention { get { return _retention; } set { __isset.retention = true; this._retention = value; } }
    /// <summary>
    /// Sd is held by reference; changes to the StorageDescriptor after assignment show up when the
    /// table is written.
    /// </summary>
    public StorageDescriptor Sd { get { return _sd; } set { __isset.sd = true; this._sd = value; } }
    public List<FieldSchema> PartitionKeys { get { return _partitionKeys; } set { __isset.partitionKeys = true; this._partitionKeys = value; } }
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }
    public string ViewOriginalText { get { return _viewOriginalText; } set { __isset.viewOriginalText = true; this._viewOriginalText = value; } }
    public string ViewExpandedText { get { return _viewExpandedText; } set { __isset.viewExpandedText = true; this._viewExpandedText = value; } }
    public string TableType { get { return _tableType; } set { __isset.tableType = true; this._tableType = value; } }
    public PrincipalPrivilegeSet Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tableName;
      public bool dbName;
      public bool owner;
      public bool createTime;
      public bool lastAccessTime;
      public bool retention;
      public bool sd;
      public bool partitionKeys;
      public bool parameters;
      public bool viewOriginalText;
      public bool viewExpandedText;
      public bool tableType;
      public bool privileges;
    }

    public Table() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { TableName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { DbName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { Owner = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I32) { CreateTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.I32) { LastAccessTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            if (field.Type == TType.I32) { Retention = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 7:
            // Reading sd descends into StorageDescriptor.Read, which reads columns, serde, sort
            // columns and skew info before the loop here takes the next field.
            if (field.Type == TType.Struct) { Sd = new StorageDescriptor(); Sd.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Partition keys are FieldSchema structs like the storage columns, but they sit
                // here in field 8 rather than inside sd.
                PartitionKeys = new List<FieldSchema>();
                TList _list37 = iprot.ReadListBegin();
                for (int _i37 = 0; _i37 < _list37.Count; ++_i37)
                {
                  FieldSchema _elem37;
                  _elem37 = new FieldSchema();
                  _elem37.Read(iprot);
                  PartitionKeys.Add(_elem37);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                // Table parameters are a separate map from the storage parameters in sd; a key in
                // one is not looked up in the other.
                Parameters = new Dictionary<string, string>();
                TMap _map38 = iprot.ReadMapBegin();
                for (int _i38 = 0; _i38 < _map38.Count; ++_i38)
                {
                  string _key38;
                  string _val38;
                  _key38 = iprot.ReadString();
                  _val38 = iprot.ReadString();
                  Parameters[_key38] = _val38;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            // The two view texts are plain strings, read whatever tableType holds.
            if (field.Type == TType.String) { ViewOriginalText = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 11:
            if (field.Type == TType.String) { ViewExpandedText = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 12:
            if (field.Type == TType.String) { TableType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 13:
            // Privileges is read as a nested PrincipalPrivilegeSet into a fresh instance.
            if (field.Type == TType.Struct) { Privileges = new PrincipalPrivilegeSet(); Privileges.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Table");
      oprot.WriteStructBegin(struc);
      // Fields are written in id order, 1 through 13; readers here do not rely on that order,
      // since they dispatch by id.
      if (TableName != null && __isset.tableName) {
        oprot.WriteFieldBegin(new TField("tableName", TType.String, 1));
        oprot.WriteString(TableName);
        oprot.WriteFieldEnd();
      }
      if (DbName != null && __isset.dbName) {
        oprot.WriteFieldBegin(new TField("dbName", TType.String, 2));
        oprot.WriteString(DbName);
        oprot.WriteFieldEnd();
      }
      if (Owner != null && __isset.owner) {
        oprot.WriteFieldBegin(new TField("owner", TType.String, 3));
        oprot.WriteString(Owner);
        oprot.WriteFieldEnd();
      }
      // The three ints are each written only when flagged.
      if (__isset.createTime) {
        oprot.WriteFieldBegin(new TField("createTime", TType.I32, 4));
        oprot.WriteI32(CreateTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastAccessTime) {
        oprot.WriteFieldBegin(new TField("lastAccessTime", TType.I32, 5));
        oprot.WriteI32(LastAccessTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.retention) {
        oprot.WriteFieldBegin(new TField("retention", TType.I32, 6));
        oprot.WriteI32(Retention);
        oprot.WriteFieldEnd();
      }
      if (Sd != null && __isset.sd) {
        oprot.WriteFieldBegin(new TField("sd", TType.Struct, 7));
        Sd.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PartitionKeys != null && __isset.partitionKeys) {
        oprot.WriteFieldBegin(new TField("partitionKeys", TType.List, 8));
        oprot.WriteListBegin(new TList(TType.Struct, PartitionKeys.Count));
        foreach (FieldSchema _iter39 in PartitionKeys)
        {
          _iter39.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 9));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter40 in Parameters.Keys)
        {
          oprot.WriteString(_iter40);
          oprot.WriteString(Parameters[_iter40]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (ViewOriginalText != null && __isset.viewOriginalText) {
        oprot.WriteFieldBegin(new TField("viewOriginalText", TType.String, 10));
        oprot.WriteString(ViewOriginalText);
        oprot.WriteFieldEnd();
      }
      if (ViewExpandedText != null && __isset.viewExpandedText) {
        oprot.WriteFieldBegin(new TField("viewExpandedText", TType.String, 11));
        oprot.WriteString(ViewExpandedText);
        oprot.WriteFieldEnd();
      }
      if (TableType != null && __isset.tableType) {
        oprot.WriteFieldBegin(new TField("tableType", TType.String, 12));
        oprot.WriteString(TableType);
        oprot.WriteFieldEnd();
      }
      if (Privileges != null && __isset.privileges) {
        oprot.WriteFieldBegin(new TField("privileges", TType.Struct, 13));
        Privileges.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Partition : TBase
  {
    /// <summary>
    /// Describes one partition: values (1, a list of strings), dbName (2), tableName (3),
    /// createTime and lastAccessTime (4, 5), sd (6), parameters (7) and privileges (8). Ids differ
    /// from Table's, e.g. sd is 6 here and 7 there.
    /// </summary>
    private List<string> _values;
    private string _dbName;
    private string _tableName;
    private int _createTime;
    private int _lastAccessTime;
    private StorageDescriptor _sd;
    private Dictionary<string, string> _parameters;
    private PrincipalPrivilegeSet _privileges;

    /// <summary>
    /// Values is held by reference, like the other list properties.
    /// </summary>
    public List<string> Values { get { return _values; } set { __isset.values = true; this._values = value; } }
    public string DbName { get { return _dbName; } set { __isset.dbName = true; this._dbName = value; } }
    public string TableName { get { return _tableName; } set { __isset.tableName = true; this._tableName = value; } }
    public int CreateTime { get { return _createTime; } set { __isset.createTime = true; this._createTime = value; } }
    public int LastAccessTime { get { return _lastAccessTime; } set { __isset.lastAccessTime = true; this._lastAccessTime = value; } }
    public StorageDescriptor Sd { get { return _sd; } set { __isset.sd = true; this._sd = value; } }
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }
    public PrincipalPrivilegeSet Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool values;
      public bool dbName;
      public bool tableName;
      public bool createTime;
      public bool lastAccessTime;
      public bool sd;
      public bool parameters;
      public bool privileges;
    }

    public Partition() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Values holds one string per entry, read in wire order; the list itself does not
                // carry column names.
                Values = new List<string>();
                TList _list41 = iprot.ReadListBegin();
                for (int _i41 = 0; _i41 < _list41.Count; ++_i41)
                {
                  string _elem41;
                  _elem41 = iprot.ReadString();
                  Values.Add(_elem41);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) { DbName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { TableName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I32) { CreateTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.I32) { LastAccessTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            // The partition's own StorageDescriptor is read into a fresh instance, independent of
            // the table's.
            if (field.Type == TType.Struct) { Sd = new StorageDescriptor(); Sd.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                Parameters = new Dictionary<string, string>();
                TMap _map42 = iprot.ReadMapBegin();
                for (int _i42 = 0; _i42 < _map42.Count; ++_i42)
                {
                  string _key42;
                  string _val42;
                  _key42 = iprot.ReadString();
                  _val42 = iprot.ReadString();
                  Parameters[_key42] = _val42;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) { Privileges = new PrincipalPrivilegeSet(); Privileges.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Partition");
      oprot.WriteStructBegin(struc);
      // Values goes out as a String list with Values.Count items.
      if (Values != null && __isset.values) {
        oprot.WriteFieldBegin(new TField("values", TType.List, 1));
        oprot.WriteListBegin(new TList(TType.String, Values.Count));
        foreach (string _iter43 in Values)
        {
          oprot.WriteString(_iter43);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DbName != null && __isset.dbName) {
        oprot.WriteFieldBegin(new TField("dbName", TType.String, 2));
        oprot.WriteString(DbName);
        oprot.WriteFieldEnd();
      }
      if (TableName != null && __isset.tableName) {
        oprot.WriteFieldBegin(new TField("tableName", TType.String, 3));
        oprot.WriteString(TableName);
        oprot.WriteFieldEnd();
      }
      if (__isset.createTime) {
        oprot.WriteFieldBegin(new TField("createTime", TType.I32, 4));
        oprot.WriteI32(CreateTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastAccessTime) {
        oprot.WriteFieldBegin(new TField("lastAccessTime", TType.I32, 5));
        oprot.WriteI32(LastAccessTime);
        oprot.WriteFieldEnd();
      }
      // sd is field 6 here, so a Table's sd must not be copied across by id.
      if (Sd != null && __isset.sd) {
        oprot.WriteFieldBegin(new TField("sd", TType.Struct, 6));
        Sd.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 7));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter44 in Parameters.Keys)
        {
          oprot.WriteString(_iter44);
          oprot.WriteString(Parameters[_iter44]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (Privileges != null && __isset.privileges) {
        oprot.WriteFieldBegin(new TField("privileges", TType.Struct, 8));
        Privileges.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Index : TBase
  {
    /// <summary>
    /// Describes an index: indexName (1), indexHandlerClass (2), dbName (3), origTableName (4),
    /// createTime and lastAccessTime (5, 6), indexTableName (7), sd (8), parameters (9) and
    /// deferredRebuild (10, a bool).
    /// </summary>
    private string _indexName;
    private string _indexHandlerClass;
    private string _dbName;
    private string _origTableName;
    private int _createTime;
    private int _lastAccessTime;
    private string _indexTableName;
    private StorageDescriptor _sd;
    private Dictionary<string, string> _parameters;
    private bool _deferredRebuild;

    public string IndexName { get { return _indexName; } set { __isset.indexName = true; this._indexName = value; } }
    public string IndexHandlerClass { get { return _indexHandlerClass; } set { __isset.indexHandlerClass = true; this._indexHandlerClass = value; } }
    public string DbName { get { return _dbName; } set { __isset.dbName = true; this._dbName = value; } }
    /// <summary>
    /// OrigTableName and IndexTableName are separate strings at ids 4 and 7.
    /// </summary>
    public string OrigTableName { get { return _origTableName; } set { __isset.origTableName = true; this._origTableName = value; } }
    public int CreateTime { get { return _createTime; } set { __isset.createTime = true; this._createTime = value; } }
    public int LastAccessTime { get { return _lastAccessTime; } set { __isset.lastAccessTime = true; this._lastAccessTime = value; } }
    public string IndexTableName { get { return _indexTableName; } set { __isset.indexTableName = true; this._indexTableName = value; } }
    public StorageDescriptor Sd { get { return _sd; } set { __isset.sd = true; this._sd = value; } }
    public Dictionary<string, string> Parameters { get { return _parameters; } set { __isset.parameters = true; this._parameters = value; } }
    public bool DeferredRebuild { get { return _deferredRebuild; } set { __isset.deferredRebuild = true; this._deferredRebuild = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool indexName;
      public bool indexHandlerClass;
      public bool dbName;
      public bool origTableName;
      public bool createTime;
      public bool lastAccessTime;
      public bool indexTableName;
      public bool sd;
      public bool parameters;
      public bool deferredRebuild;
    }

    public Index() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { IndexName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { IndexHandlerClass = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { DbName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.String) { OrigTableName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.I32) { CreateTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            if (field.Type == TType.I32) { LastAccessTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 7:
            if (field.Type == TType.String) { IndexTableName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 8:
            // The index has its own StorageDescriptor at id 8, read into a fresh instance.
            if (field.Type == TType.Struct) { Sd = new StorageDescriptor(); Sd.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                Parameters = new Dictionary<string, string>();
                TMap _map45 = iprot.ReadMapBegin();
                for (int _i45 = 0; _i45 < _map45.Count; ++_i45)
                {
                  string _key45;
                  string _val45;
                  _key45 = iprot.ReadString();
                  _val45 = iprot.ReadString();
                  Parameters[_key45] = _val45;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            // deferredRebuild must arrive as Bool; otherwise it is skipped, and DeferredRebuild
            // stays false and unflagged.
            if (field.Type == TType.Bool) { DeferredRebuild = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Index");
      oprot.WriteStructBegin(struc);
      // The string fields are written in id order when non-null and flagged.
      if (IndexName != null && __isset.indexName) {
        oprot.WriteFieldBegin(new TField("indexName", TType.String, 1));
        oprot.WriteString(IndexName);
        oprot.WriteFieldEnd();
      }
      if (IndexHandlerClass != null && __isset.indexHandlerClass) {
        oprot.WriteFieldBegin(new TField("indexHandlerClass", TType.String, 2));
        oprot.WriteString(IndexHandlerClass);
        oprot.WriteFieldEnd();
      }
      if (DbName != null && __isset.dbName) {
        oprot.WriteFieldBegin(new TField("dbName", TType.String, 3));
        oprot.WriteString(DbName);
        oprot.WriteFieldEnd();
      }
      if (OrigTableName != null && __isset.origTableName) {
        oprot.WriteFieldBegin(new TField("origTableName", TType.String, 4));
        oprot.WriteString(OrigTableName);
        oprot.WriteFieldEnd();
      }
      if (__isset.createTime) {
        oprot.WriteFieldBegin(new TField("createTime", TType.I32, 5));
        oprot.WriteI32(CreateTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastAccessTime) {
        oprot.WriteFieldBegin(new TField("lastAccessTime", TType.I32, 6));
        oprot.WriteI32(LastAccessTime);
        oprot.WriteFieldEnd();
      }
      if (IndexTableName != null && __isset.indexTableName) {
        oprot.WriteFieldBegin(new TField("indexTableName", TType.String, 7));
        oprot.WriteString(IndexTableName);
        oprot.WriteFieldEnd();
      }
      if (Sd != null && __isset.sd) {
        oprot.WriteFieldBegin(new TField("sd", TType.Struct, 8));
        Sd.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        oprot.WriteFieldBegin(new TField("parameters", TType.Map, 9));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
        foreach (string _iter46 in Parameters.Keys)
        {
          oprot.WriteString(_iter46);
          oprot.WriteString(Parameters[_iter46]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // The bool is written whenever flagged, so a set false is sent.
      if (__isset.deferredRebuild) {
        oprot.WriteFieldBegin(new TField("deferredRebuild", TType.Bool, 10));
        oprot.WriteBool(DeferredRebuild);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class BooleanColumnStatsData : TBase
  {
    /// <summary>
    /// Counts of true, false and null values for a boolean column as three 64-bit ints under ids 1
    /// to 3.
    /// </summary>
    private long _numTrues;
    private long _numFalses;
    private long _numNulls;

    public long NumTrues { get { return _numTrues; } set { __isset.numTrues = true; this._numTrues = value; } }
    public long NumFalses { get { return _numFalses; } set { __isset.numFalses = true; this._numFalses = value; } }
    public long NumNulls { get { return _numNulls; } set { __isset.numNulls = true; this._numNulls = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool numTrues;
      public bool numFalses;
      public bool numNulls;
    }

    public BooleanColumnStatsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Each count must arrive as I64; an I32 under the same id is skipped, not widened.
            if (field.Type == TType.I64) { NumTrues = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.I64) { NumFalses = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I64) { NumNulls = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BooleanColumnStatsData");
      oprot.WriteStructBegin(struc);
      // Only flags decide here, since every field is a value type; setting NumTrues = 0 still
      // sends 0.
      if (__isset.numTrues) {
        oprot.WriteFieldBegin(new TField("numTrues", TType.I64, 1));
        oprot.WriteI64(NumTrues);
        oprot.WriteFieldEnd();
      }
      if (__isset.numFalses) {
        oprot.WriteFieldBegin(new TField("numFalses", TType.I64, 2));
        oprot.WriteI64(NumFalses);
        oprot.WriteFieldEnd();
      }
      if (__isset.numNulls) {
        oprot.WriteFieldBegin(new TField("numNulls", TType.I64, 3));
        oprot.WriteI64(NumNulls);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class DoubleColumnStatsData : TBase
  {
    /// <summary>
    /// Statistics for a floating-point column: lowValue and highValue as doubles (1, 2), numNulls
    /// and numDVs as 64-bit ints (3, 4).
    /// </summary>
    private double _lowValue;
    private double _highValue;
    private long _numNulls;
    private long _numDVs;

    public double LowValue { get { return _lowValue; } set { __isset.lowValue = true; this._lowValue = value; } }
    public double HighValue { get { return _highValue; } set { __isset.highValue = true; this._highValue = value; } }
    public long NumNulls { get { return _numNulls; } set { __isset.numNulls = true; this._numNulls = value; } }
    public long NumDVs { get { return _numDVs; } set { __isset.numDVs = true; this._numDVs = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool lowValue;
      public bool highValue;
      public bool numNulls;
      public bool numDVs;
    }

    public DoubleColumnStatsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Low and high must arrive as Double; nothing here compares the two.
            if (field.Type == TType.Double) { LowValue = iprot.ReadDouble(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.Double) { HighValue = iprot.ReadDouble(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I64) { NumNulls = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I64) { NumDVs = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DoubleColumnStatsData");
      oprot.WriteStructBegin(struc);
      // Each field is written whenever flagged, in id order 1 to 4.
      if (__isset.lowValue) {
        oprot.WriteFieldBegin(new TField("lowValue", TType.Double, 1));
        oprot.WriteDouble(LowValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.highValue) {
        oprot.WriteFieldBegin(new TField("highValue", TType.Double, 2));
        oprot.WriteDouble(HighValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.numNulls) {
        oprot.WriteFieldBegin(new TField("numNulls", TType.I64, 3));
        oprot.WriteI64(NumNulls);
        oprot.WriteFieldEnd();
      }
      if (__isset.numDVs) {
        oprot.WriteFieldBegin(new TField("numDVs", TType.I64, 4));
        oprot.WriteI64(NumDVs);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class LongColumnStatsData : TBase
  {
    /// <summary>
    /// Same layout as DoubleColumnStatsData, except that lowValue (1) and highValue (2) are 64-bit
    /// ints; numNulls (3) and numDVs (4) are the same.
    /// </summary>
    private long _lowValue;
    private long _highValue;
    private long _numNulls;
    private long _numDVs;

    public long LowValue { get { return _lowValue; } set { __isset.lowValue = true; this._lowValue = value; } }
    public long HighValue { get { return _highValue; } set { __isset.highValue = true; this._highValue = value; } }
    public long NumNulls { get { return _numNulls; } set { __isset.numNulls = true; this._numNulls = value; } }
    public long NumDVs { get { return _numDVs; } set { __isset.numDVs = true; this._numDVs = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool lowValue;
      public bool highValue;
      public bool numNulls;
      public bool numDVs;
    }

    public LongColumnStatsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Ids 1 and 2 expect I64 here and Double in the double variant, so data of one kind
            // read as the other has those fields skipped.
            if (field.Type == TType.I64) { LowValue = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.I64) { HighValue = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I64) { NumNulls = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I64) { NumDVs = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LongColumnStatsData");
      oprot.WriteStructBegin(struc);
      // Low and high go out as I64 whenever flagged.
      if (__isset.lowValue) {
        oprot.WriteFieldBegin(new TField("lowValue", TType.I64, 1));
        oprot.WriteI64(LowValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.highValue) {
        oprot.WriteFieldBegin(new TField("highValue", TType.I64, 2));
        oprot.WriteI64(HighValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.numNulls) {
        oprot.WriteFieldBegin(new TField("numNulls", TType.I64, 3));
        oprot.WriteI64(NumNulls);
        oprot.WriteFieldEnd();
      }
      if (__isset.numDVs) {
        oprot.WriteFieldBegin(new TField("numDVs", TType.I64, 4));
        oprot.WriteI64(NumDVs);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class StringColumnStatsData : TBase
  {
    /// <summary>
    /// String-column statistics: maxColLen (1, a 64-bit int), avgColLen (2, a double), numNulls (3)
    /// and numDVs (4).
    /// </summary>
    private long _maxColLen;
    private double _avgColLen;
    private long _numNulls;
    private long _numDVs;

    public long MaxColLen { get { return _maxColLen; } set { __isset.maxColLen = true; this._maxColLen = value; } }
    public double AvgColLen { get { return _avgColLen; } set { __isset.avgColLen = true; this._avgColLen = value; } }
    public long NumNulls { get { return _numNulls; } set { __isset.numNulls = true; this._numNulls = value; } }
    public long NumDVs { get { return _numDVs; } set { __isset.numDVs = true; this._numDVs = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool maxColLen;
      public bool avgColLen;
      public bool numNulls;
      public bool numDVs;
    }

    public StringColumnStatsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) { MaxColLen = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            // AvgColLen is the one Double in this struct; an I64 under id 2 is skipped.
            if (field.Type == TType.Double) { AvgColLen = iprot.ReadDouble(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I64) { NumNulls = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I64) { NumDVs = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StringColumnStatsData");
      oprot.WriteStructBegin(struc);
      // All four fields are value types, so each is sent whenever its flag is set.
      if (__isset.maxColLen) {
        oprot.WriteFieldBegin(new TField("maxColLen", TType.I64, 1));
        oprot.WriteI64(MaxColLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.avgColLen) {
        oprot.WriteFieldBegin(new TField("avgColLen", TType.Double, 2));
        oprot.WriteDouble(AvgColLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.numNulls) {
        oprot.WriteFieldBegin(new TField("numNulls", TType.I64, 3));
        oprot.WriteI64(NumNulls);
        oprot.WriteFieldEnd();
      }
      if (__isset.numDVs) {
        oprot.WriteFieldBegin(new TField("numDVs", TType.I64, 4));
        oprot.WriteI64(NumDVs);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class BinaryColumnStatsData : TBase
  {
    /// <summary>
    /// Like StringColumnStatsData without id 4: maxColLen, avgColLen and numNulls only.
    /// </summary>
    private long _maxColLen;
    private double _avgColLen;
    private long _numNulls;

    public long MaxColLen { get { return _maxColLen; } set { __isset.maxColLen = true; this._maxColLen = value; } }
    public double AvgColLen { get { return _avgColLen; } set { __isset.avgColLen = true; this._avgColLen = value; } }
    public long NumNulls { get { return _numNulls; } set { __isset.numNulls = true; this._numNulls = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool maxColLen;
      public bool avgColLen;
      public bool numNulls;
    }

    public BinaryColumnStatsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) { MaxColLen = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.Double) { AvgColLen = iprot.ReadDouble(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I64) { NumNulls = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // An id 4 from data in the string layout falls to the default case and is skipped.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BinaryColumnStatsData");
      oprot.WriteStructBegin(struc);
      // Three fields at most go out, each only when flagged.
      if (__isset.maxColLen) {
        oprot.WriteFieldBegin(new TField("maxColLen", TType.I64, 1));
        oprot.WriteI64(MaxColLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.avgColLen) {
        oprot.WriteFieldBegin(new TField("avgColLen", TType.Double, 2));
        oprot.WriteDouble(AvgColLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.numNulls) {
        oprot.WriteFieldBegin(new TField("numNulls", TType.I64, 3));
        oprot.WriteI64(NumNulls);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class ColumnStatisticsData : TBase
  {
    /// <summary>
    /// Holds one statistics struct per column kind under ids 1 to 5: boolean, long, double, string
    /// and binary.
    /// </summary>
    private BooleanColumnStatsData _booleanStats;
    private LongColumnStatsData _longStats;
    private DoubleColumnStatsData _doubleStats;
    private StringColumnStatsData _stringStats;
    private BinaryColumnStatsData _binaryStats;

    /// <summary>
    /// Each member has its own flag, so setting several members leaves all of them flagged.
    /// </summary>
    public BooleanColumnStatsData BooleanStats { get { return _booleanStats; } set { __isset.booleanStats = true; this._booleanStats = value; } }
    public LongColumnStatsData LongStats { get { return _longStats; } set { __isset.longStats = true; this._longStats = value; } }
    public DoubleColumnStatsData DoubleStats { get { return _doubleStats; } set { __isset.doubleStats = true; this._doubleStats = value; } }
    public StringColumnStatsData StringStats { get { return _stringStats; } set { __isset.stringStats = true; this._stringStats = value; } }
    public BinaryColumnStatsData BinaryStats { get { return _binaryStats; } set { __isset.binaryStats = true; this._binaryStats = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool booleanStats;
      public bool longStats;
      public bool doubleStats;
      public bool stringStats;
      public bool binaryStats;
    }

    public ColumnStatisticsData() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // Each member that arrives is read into its own fresh instance; the code here does not
        // limit a stream to one member, so several can be filled.
        switch (field.ID)
        {
          case 1:
            // A member sent with a wire type other than Struct is skipped and stays null.
            if (field.Type == TType.Struct) { BooleanStats = new BooleanColumnStatsData(); BooleanStats.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.Struct) { LongStats = new LongColumnStatsData(); LongStats.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.Struct) { DoubleStats = new DoubleColumnStatsData(); DoubleStats.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.Struct) { StringStats = new StringColumnStatsData(); StringStats.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.Struct) { BinaryStats = new BinaryColumnStatsData(); BinaryStats.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ColumnStatisticsData");
      oprot.WriteStructBegin(struc);
      // Write checks each member in id order and sends every one that is flagged and non-null, so
      // it passes on as many members as were set.
      if (BooleanStats != null && __isset.booleanStats) {
        oprot.WriteFieldBegin(new TField("booleanStats", TType.Struct, 1));
        BooleanStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LongStats != null && __isset.longStats) {
        oprot.WriteFieldBegin(new TField("longStats", TType.Struct, 2));
        LongStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DoubleStats != null && __isset.doubleStats) {
        oprot.WriteFieldBegin(new TField("doubleStats", TType.Struct, 3));
        DoubleStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StringStats != null && __isset.stringStats) {
        oprot.WriteFieldBegin(new TField("stringStats", TType.Struct, 4));
        StringStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BinaryStats != null && __isset.binaryStats) {
        oprot.WriteFieldBegin(new TField("binaryStats", TType.Struct, 5));
        BinaryStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class ColumnStatisticsObj : TBase
  {
    /// <summary>
    /// Statistics of one column: colName (1), colType (2) and statsData (3, a
    /// ColumnStatisticsData).
    /// </summary>
    private string _colName;
    private string _colType;
    private ColumnStatisticsData _statsData;

    public string ColName { get { return _colName; } set { __isset.colName = true; this._colName = value; } }
    /// <summary>
    /// ColType is a free string; nothing here matches it against which member of StatsData is
    /// filled.
    /// </summary>
    public string ColType { get { return _colType; } set { __isset.colType = true; this._colType = value; } }
    public ColumnStatisticsData StatsData { get { return _statsData; } set { __isset.statsData = true; this._statsData = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool colName;
      public bool colType;
      public bool statsData;
    }

    public ColumnStatisticsObj() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { ColName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { ColType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            // The nested data is read in full, down to the per-kind struct inside it, before the
            // next field of this struct.
            if (field.Type == TType.Struct) { StatsData = new ColumnStatisticsData(); StatsData.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ColumnStatisticsObj");
      oprot.WriteStructBegin(struc);
      if (ColName != null && __isset.colName) {
        oprot.WriteFieldBegin(new TField("colName", TType.String, 1));
        oprot.WriteString(ColName);
        oprot.WriteFieldEnd();
      }
      if (ColType != null && __isset.colType) {
        oprot.WriteFieldBegin(new TField("colType", TType.String, 2));
        oprot.WriteString(ColType);
        oprot.WriteFieldEnd();
      }
      // StatsData is written only when non-null and flagged.
      if (StatsData != null && __isset.statsData) {
        oprot.WriteFieldBegin(new TField("statsData", TType.Struct, 3));
        StatsData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class ColumnStatisticsDesc : TBase
  {
    /// <summary>
    /// Says what the statistics belong to: isTblLevel (1, a bool), dbName (2), tableName (3),
    /// partName (4) and lastAnalyzed (5, a 64-bit int).
    /// </summary>
    private bool _isTblLevel;
    private string _dbName;
    private string _tableName;
    private string _partName;
    private long _lastAnalyzed;

    /// <summary>
    /// IsTblLevel is a bool, so false is sent only when its flag is set; an unset one is absent on
    /// the wire.
    /// </summary>
    public bool IsTblLevel { get { return _isTblLevel; } set { __isset.isTblLevel = true; this._isTblLevel = value; } }
    public string DbName { get { return _dbName; } set { __isset.dbName = true; this._dbName = value; } }
    public string TableName { get { return _tableName; } set { __isset.tableName = true; this._tableName = value; } }
    public string PartName { get { return _partName; } set { __isset.partName = true; this._partName = value; } }
    public long LastAnalyzed { get { return _lastAnalyzed; } set { __isset.lastAnalyzed = true; this._lastAnalyzed = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool isTblLevel;
      public bool dbName;
      public bool tableName;
      public bool partName;
      public bool lastAnalyzed;
    }

    public ColumnStatisticsDesc() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // isTblLevel must arrive as Bool; anything else under id 1 is skipped.
            if (field.Type == TType.Bool) { IsTblLevel = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.String) { DbName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { TableName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.String) { PartName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.I64) { LastAnalyzed = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ColumnStatisticsDesc");
      oprot.WriteStructBegin(struc);
      // The bool goes first, whenever flagged.
      if (__isset.isTblLevel) {
        oprot.WriteFieldBegin(new TField("isTblLevel", TType.Bool, 1));
        oprot.WriteBool(IsTblLevel);
        oprot.WriteFieldEnd();
      }
      if (DbName != null && __isset.dbName) {
        oprot.WriteFieldBegin(new TField("dbName", TType.String, 2));
        oprot.WriteString(DbName);
        oprot.WriteFieldEnd();
      }
      if (TableName != null && __isset.tableName) {
        oprot.WriteFieldBegin(new TField("tableName", TType.String, 3));
        oprot.WriteString(TableName);
        oprot.WriteFieldEnd();
      }
      if (PartName != null && __isset.partName) {
        oprot.WriteFieldBegin(new TField("partName", TType.String, 4));
        oprot.WriteString(PartName);
        oprot.WriteFieldEnd();
      }
      // lastAnalyzed is written whenever flagged, as an I64.
      if (__isset.lastAnalyzed) {
        oprot.WriteFieldBegin(new TField("lastAnalyzed", TType.I64, 5));
        oprot.WriteI64(LastAnalyzed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class ColumnStatistics : TBase
  {
    /// <summary>
    /// Pairs one descriptor (statsDesc, 1) with a list of per-column objects (statsObj, 2).
    /// </summary>
    private ColumnStatisticsDesc _statsDesc;
    private List<ColumnStatisticsObj> _statsObj;

    public ColumnStatisticsDesc StatsDesc { get { return _statsDesc; } set { __isset.statsDesc = true; this._statsDesc = value; } }
    public List<ColumnStatisticsObj> StatsObj { get { return _statsObj; } set { __isset.statsObj = true; this._statsObj = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool statsDesc;
      public bool statsObj;
    }

    public ColumnStatistics() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The descriptor is read into a fresh ColumnStatisticsDesc.
            if (field.Type == TType.Struct) { StatsDesc = new ColumnStatisticsDesc(); StatsDesc.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Each element is a ColumnStatisticsObj, whose Read in turn reads its
                // ColumnStatisticsData and the per-kind struct inside, three levels below this
                // list.
                StatsObj = new List<ColumnStatisticsObj>();
                TList _list47 = iprot.ReadListBegin();
                for (int _i47 = 0; _i47 < _list47.Count; ++_i47)
                {
                  ColumnStatisticsObj _elem47;
                  _elem47 = new ColumnStatisticsObj();
                  _elem47.Read(iprot);
                  StatsObj.Add(_elem47);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ColumnStatistics");
      oprot.WriteStructBegin(struc);
      if (StatsDesc != null && __isset.statsDesc) {
        oprot.WriteFieldBegin(new TField("statsDesc", TType.Struct, 1));
        StatsDesc.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The list goes out as a Struct list with StatsObj.Count items.
      if (StatsObj != null && __isset.statsObj) {
        oprot.WriteFieldBegin(new TField("statsObj", TType.List, 2));
        oprot.WriteListBegin(new TList(TType.Struct, StatsObj.Count));
        foreach (ColumnStatisticsObj _iter48 in StatsObj)
        {
          _iter48.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class Schema : TBase
  {
    /// <summary>
    /// A schema made of fieldSchemas (1, a list of FieldSchema) and properties (2, a
    /// string-to-string map).
    /// </summary>
    private List<FieldSchema> _fieldSchemas;
    private Dictionary<string, string> _properties;

    public List<FieldSchema> FieldSchemas { get { return _fieldSchemas; } set { __isset.fieldSchemas = true; this._fieldSchemas = value; } }
    public Dictionary<string, string> Properties { get { return _properties; } set { __isset.properties = true; this._properties = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool fieldSchemas;
      public bool properties;
    }

    public Schema() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Field schemas are read one struct each through FieldSchema.Read.
                FieldSchemas = new List<FieldSchema>();
                TList _list49 = iprot.ReadListBegin();
                for (int _i49 = 0; _i49 < _list49.Count; ++_i49)
                {
                  FieldSchema _elem49;
                  _elem49 = new FieldSchema();
                  _elem49.Read(iprot);
                  FieldSchemas.Add(_elem49);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                Properties = new Dictionary<string, string>();
                TMap _map50 = iprot.ReadMapBegin();
                for (int _i50 = 0; _i50 < _map50.Count; ++_i50)
                {
                  string _key50;
                  string _val50;
                  _key50 = iprot.ReadString();
                  _val50 = iprot.ReadString();
                  // A duplicate property key keeps the last value read.
                  Properties[_key50] = _val50;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Schema");
      oprot.WriteStructBegin(struc);
      if (FieldSchemas != null && __isset.fieldSchemas) {
        oprot.WriteFieldBegin(new TField("fieldSchemas", TType.List, 1));
        oprot.WriteListBegin(new TList(TType.Struct, FieldSchemas.Count));
        foreach (FieldSchema _iter51 in FieldSchemas)
        {
          _iter51.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Properties goes out after FieldSchemas, in id order.
      if (Properties != null && __isset.properties) {
        oprot.WriteFieldBegin(new TField("properties", TType.Map, 2));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Properties.Count));
        foreach (string _iter52 in Properties.Keys)
        {
          oprot.WriteString(_iter52);
          oprot.WriteString(Properties[_iter52]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class EnvironmentContext : TBase
  {
    /// <summary>
    /// Carries one string-to-string map, properties, as field 1.
    /// </summary>
    private Dictionary<string, string> _properties;

    public Dictionary<string, string> Properties { get { return _properties; } set { __isset.properties = true; this._properties = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool properties;
    }

    public EnvironmentContext() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Map) {
              {
                // Each read of field 1 builds a new dictionary, dropping any earlier entries.
                Properties = new Dictionary<string, string>();
                TMap _map53 = iprot.ReadMapBegin();
                for (int _i53 = 0; _i53 < _map53.Count; ++_i53)
                {
                  string _key53;
                  string _val53;
                  _key53 = iprot.ReadString();
                  _val53 = iprot.ReadString();
                  Properties[_key53] = _val53;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EnvironmentContext");
      oprot.WriteStructBegin(struc);
      // A context whose Properties was never assigned writes an empty struct: only the stop field
      // between begin and end.
      if (Properties != null && __isset.properties) {
        oprot.WriteFieldBegin(new TField("properties", TType.Map, 1));
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Properties.Count));
        foreach (string _iter54 in Properties.Keys)
        {
          oprot.WriteString(_iter54);
          oprot.WriteString(Properties[_iter54]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class MetaException : TException, TBase
  {
    /// <summary>
    /// An exception that is also a Thrift struct: its only field is message (1), a string. Deriving
    /// from TException lets it be thrown and caught like any exception.
    /// </summary>
    private string _message;

    /// <summary>
    /// This Message hides the one inherited from Exception: code holding the object as Exception or
    /// TException gets the base message, not this property.
    /// </summary>
    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    /// <summary>
    /// Read on a fresh instance fills only this Message property; the object can then be thrown as
    /// it is.
    /// </summary>
    public MetaException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A message sent with any wire type but String is skipped, leaving Message null and
            // unflagged.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MetaException");
      oprot.WriteStructBegin(struc);
      // Only message is written; the stack trace and inner exception are not sent.
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class UnknownTableException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout as MetaException: message as field 1, with its own struct name in
    /// Write.
    /// </summary>
    private string _message;

    /// <summary>
    /// This Message also hides Exception.Message, so read it through this type.
    /// </summary>
    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public UnknownTableException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A String under id 1 sets Message; any other id is skipped.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnknownTableException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class UnknownDBException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    /// <summary>
    /// Read it through this type; through Exception the base message is returned.
    /// </summary>
    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public UnknownDBException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A non-String value under id 1 is skipped, leaving Message unset.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnknownDBException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class AlreadyExistsException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    /// <summary>
    /// As with the other exceptions here, this property hides Exception.Message.
    /// </summary>
    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public AlreadyExistsException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A String under id 1 sets Message and its flag; other ids are skipped.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AlreadyExistsException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class InvalidPartitionException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public InvalidPartitionException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A message of the wrong wire type is skipped, leaving Message null.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("InvalidPartitionException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class UnknownPartitionException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public UnknownPartitionException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A String under id 1 sets Message; other ids are skipped.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnknownPartitionException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class InvalidObjectException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public InvalidObjectException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A message of the wrong wire type is skipped, and Message stays unset.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("InvalidObjectException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class NoSuchObjectException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public NoSuchObjectException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A String under id 1 sets Message; other ids are skipped.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("NoSuchObjectException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class InvalidOperationException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1. Inside this namespace an unqualified
    /// InvalidOperationException means this class, not System.InvalidOperationException.
    /// </summary>
    private string _message;

    /// <summary>
    /// This Message hides Exception.Message, so read it through this type.
    /// </summary>
    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public InvalidOperationException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("InvalidOperationException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class ConfigValSecurityException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public ConfigValSecurityException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A String under id 1 sets Message; other ids are skipped.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ConfigValSecurityException");
      oprot.WriteStructBegin(struc);
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class InvalidInputException : TException, TBase
  {
    /// <summary>
    /// Same one-field layout: message as field 1.
    /// </summary>
    private string _message;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
    }

    public InvalidInputException() { }

    /// <summary>
    /// Like every Read here, this fills the instance without clearing it first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("InvalidInputException");
      oprot.WriteStructBegin(struc);
      // Message is written only when non-null and flagged, so an instance with no message writes
      // just the stop field.
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
