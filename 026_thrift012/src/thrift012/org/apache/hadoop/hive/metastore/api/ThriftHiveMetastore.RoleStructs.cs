/*
 * Defines the request and reply message types for role operations as nested classes that serialize
 * themselves to and from a Thrift protocol stream. Each class pairs private backing fields with a
 * public Isset struct of flags. Property setters raise a flag, Read fills fields through those
 * setters so the flags mirror what arrived, and Write consults the flags to choose which fields go
 * on the wire. The create, drop, grant, revoke and role-name reply classes carry a Success value
 * at field ID 0 and a MetaException at ID 1, and write at most one of the two. Every Read and
 * Write begins and ends a whole struct, so the protocol must sit at a struct boundary when either
 * is called.
 */
using System;

namespace thrift012.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
    /// <summary>
    /// Reply to a role-creation call, holding either a bool outcome at ID 0 or a MetaException at
    /// ID 1.
    /// </summary>
    [Serializable]
    public class create_role_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Stays false until assigned, so a false value alone cannot tell "not received" from
      /// "received false"; __isset.success makes that distinction.
      /// </summary>
      private bool _success;
      private MetaException _o1;

      /// <summary>
      /// The flags are public and mutable, so a caller can raise or clear them directly to control
      /// what Write emits without touching the values. Only the setters raise them, and nothing in
      /// this class lowers them, so assigning null or false still counts as set.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public bool Success
      {
        get
        {
          return _success;
        }
        set
        {
          // The flag is raised before the store and regardless of the value, so assigning false
          // marks the field present and Write will send it.
          __isset.success = true;
          this._success = value;
        }
      }

      public MetaException O1
      {
        get
        {
          return _o1;
        }
        set
        {
          // Assigning null through this setter still raises the o1 flag; Write then checks for
          // null separately and emits nothing for it.
          __isset.o1 = true;
          this._o1 = value;
        }
      }

      public create_role_result() {
      }

      /// <summary>
      /// Walks field headers until the Stop marker and dispatches on field ID. Fields that are
      /// absent from the stream keep whatever value and flag the instance already had, so reading
      /// into a reused instance keeps earlier values for any missing field.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          // A Stop header carries no field body, so the loop exits before ReadFieldEnd is called
          // for it.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            // The declared wire type is checked as well as the ID; a field 0 that is not a Bool is
            // skipped whole, and Success stays unset.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Success = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // The new MetaException is assigned through the property first, which raises the
                // o1 flag, and is then filled in place by its own Read from the same stream.
                O1 = new MetaException();
                O1.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are skipped by type, so a stream carrying fields this class does not
            // define is still consumed up to its Stop marker.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Emits at most one field. The order of the checks decides which one wins when both flags
      /// are raised.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("create_role_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // Success is tested first and the else-if shuts out O1, so an instance with both flags
        // raised writes only the bool. Because a bool has no null state, a flagged false is sent
        // as an explicit value.
        if (this.__isset.success) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          // If O1 is flagged but null, no field is written and the struct holds only the Stop
          // marker.
          if (O1 != null) {
            field.Name = "O1";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        // The Stop marker is written in every case, even with no fields, so the reader's field
        // loop has an end.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Prints both values whatever the flags say, so an unset Success shows as False. A null O1
      /// is shown as "&lt;null&gt;" rather than left empty.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("create_role_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",O1: ");
        __sb.Append(O1== null ? "<null>" : O1.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request to drop a role, carrying the role name as a single string at field ID 1.
    /// </summary>
    [Serializable]
    public class drop_role_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _role_name;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool role_name;
      }

      /// <summary>
      /// Role_name is the only field; its setter raises the role_name flag even when the value is
      /// null.
      /// </summary>
      public string Role_name
      {
        get
        {
          return _role_name;
        }
        set
        {
          __isset.role_name = true;
          this._role_name = value;
        }
      }

      public drop_role_args() {
      }

      /// <summary>
      /// Only ID 1 with String type is taken. Any other field is skipped by its declared type, so a
      /// mismatched field 1 leaves Role_name and its flag untouched.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                Role_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("drop_role_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Both a non-null value and a raised flag are required. A null assigned through the setter
        // raises the flag but is still not written, and clearing the flag by hand suppresses a
        // non-null value.
        if (Role_name != null && __isset.role_name) {
          field.Name = "role_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Role_name);
          oprot.WriteFieldEnd();
        }
        // With no role name written, the struct reaches the peer as just a Stop marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("drop_role_args(");
        __sb.Append("Role_name: ");
        // Appending a null string adds nothing, so an unset name renders as
        // "drop_role_args(Role_name: )".
        __sb.Append(Role_name);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply to a drop-role call. It has the same layout and write rules as create_role_result: a
    /// bool at ID 0 and a MetaException at ID 1, with Success taking priority when both are
    /// flagged.
    /// </summary>
    [Serializable]
    public class drop_role_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private bool _success;
      private MetaException _o1;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public bool Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public MetaException O1
      {
        get
        {
          return _o1;
        }
        set
        {
          __isset.o1 = true;
          this._o1 = value;
        }
      }

      public drop_role_result() {
      }

      /// <summary>
      /// Either field may arrive, and both may. Each matching field goes through its setter and
      /// raises its own flag independently.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Success = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // The exception object is created fresh on each occurrence of field 1, so a
                // repeated field 1 replaces the earlier object instead of merging into it.
                O1 = new MetaException();
                O1.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("drop_role_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // When both flags are raised, only Success is emitted because of the else-if below.
        if (this.__isset.success) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          // A flagged but null O1 is silently omitted rather than written as an empty struct.
          if (O1 != null) {
            field.Name = "O1";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("drop_role_result(");
        __sb.Append("Success: ");
        // Success is printed even when its flag is clear, showing the default False.
        __sb.Append(Success);
        __sb.Append(",O1: ");
        __sb.Append(O1== null ? "<null>" : O1.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request for all role names. It carries no fields, so only the struct framing travels on the
    /// wire.
    /// </summary>
    [Serializable]
    public class get_role_names_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      public get_role_names_args() {
      }

      /// <summary>
      /// Consumes and discards every field until Stop. A peer that sends fields is still read
      /// cleanly, and nothing is kept.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            // The only case is default, so every incoming field ID goes to Skip.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct begin, the Stop marker and the struct end, with no fields between them.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_role_names_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_role_names_args(");
        // Always renders as "get_role_names_args()" because there is nothing to print.
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply carrying a list of role-name strings at ID 0 or a MetaException at ID 1.
    /// </summary>
    [Serializable]
    public class get_role_names_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Null until assigned; Read replaces it with a new list rather than appending to an existing
      /// one.
      /// </summary>
      private System.Collections.Generic.List<string> _success;
      private MetaException _o1;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      /// <summary>
      /// The setter stores the list reference as given, so later changes the caller makes to that
      /// list show up in what Write sends.
      /// </summary>
      public System.Collections.Generic.List<string> Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public MetaException O1
      {
        get
        {
          return _o1;
        }
        set
        {
          __isset.o1 = true;
          this._o1 = value;
        }
      }

      public get_role_names_result() {
      }

      /// <summary>
      /// Same dispatch loop as the other reply classes, except that field 0 must be a List whose
      /// elements are read one by one as strings.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // The list is assigned through the setter before any element is read, so the
                  // success flag is raised even when the incoming count is zero, and Write will
                  // later send an empty list.
                  Success = new System.Collections.Generic.List<string>();
                  // The list header supplies the element count that bounds the loop. The element
                  // type in the header is not compared against String; every element is read with
                  // ReadString.
                  Thrift.Protocol.TList _list24 = iprot.ReadListBegin();
                  for (int _i25 = 0; _i25 < _list24.Count; ++_i25)
                  {
                    string _elem26 = null;
                    _elem26 = iprot.ReadString();
                    // Elements are appended in wire order, so the list keeps the sender's
                    // ordering, duplicates included.
                    Success.Add(_elem26);
                  }
                  // ReadListEnd closes the list framing before the field end is read, matching the
                  // order used by Write.
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                O1 = new MetaException();
                O1.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Like the bool replies, this writes at most one field, but both branches also require a
      /// non-null value.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_role_names_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          // If Success is flagged but null, nothing is written, and because of the else-if O1 is
          // not written either, even when it is set.
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The header declares String elements and the current Count. For example, ["a","b"]
              // produces a header of (String, 2) followed by two strings.
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success.Count));
              // The list is enumerated directly, so changing it from another thread during Write
              // makes the enumerator throw.
              foreach (string _iter27 in Success)
              {
                oprot.WriteString(_iter27);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            field.Name = "O1";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_role_names_result(");
        __sb.Append("Success: ");
        // StringBuilder.Append(object) calls the list's own ToString, which prints the type name
        // rather than the role names.
        __sb.Append(Success);
        __sb.Append(",O1: ");
        __sb.Append(O1== null ? "<null>" : O1.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request to grant a role to a principal. It carries six fields at IDs 1 to 6: role name,
    /// principal name and type, grantor name and type, and the grant option.
    /// </summary>
    [Serializable]
    public class grant_role_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _role_name;
      private string _principal_name;
      /// <summary>
      /// An enum backing field that holds the enum's zero value until assigned.
      /// </summary>
      private PrincipalType _principal_type;
      private string _grantor;
      private PrincipalType _grantorType;
      /// <summary>
      /// Defaults to false. Only the grant_option flag shows whether false was actually supplied.
      /// </summary>
      private bool _grant_option;

      /// <summary>
      /// There is one flag per field. Write reads them to decide presence, and the string fields
      /// additionally need a non-null value.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool role_name;
        public bool principal_name;
        public bool principal_type;
        public bool grantor;
        public bool grantorType;
        public bool grant_option;
      }

      public string Role_name
      {
        get
        {
          return _role_name;
        }
        set
        {
          __isset.role_name = true;
          this._role_name = value;
        }
      }

      public string Principal_name
      {
        get
        {
          return _principal_name;
        }
        set
        {
          __isset.principal_name = true;
          this._principal_name = value;
        }
      }

      public PrincipalType Principal_type
      {
        get
        {
          return _principal_type;
        }
        set
        {
          __isset.principal_type = true;
          this._principal_type = value;
        }
      }

      public string Grantor
      {
        get
        {
          return _grantor;
        }
        set
        {
          __isset.grantor = true;
          this._grantor = value;
        }
      }

      public PrincipalType GrantorType
      {
        get
        {
          return _grantorType;
        }
        set
        {
          __isset.grantorType = true;
          this._grantorType = value;
        }
      }

      public bool Grant_option
      {
        get
        {
          return _grant_option;
        }
        set
        {
          __isset.grant_option = true;
          this._grant_option = value;
        }
      }

      public grant_role_args() {
      }

      /// <summary>
      /// Each ID from 1 to 6 is accepted only with its expected wire type. Strings, i32 enums and
      /// the bool go through their setters, and anything else is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                Role_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                Principal_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // The i32 is cast straight to PrincipalType without a range check, so a number
                // outside the declared members is stored as is and written back unchanged.
                Principal_type = (PrincipalType)iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                Grantor = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // The grantor type follows the same cast rule as the principal type at ID 3.
                GrantorType = (PrincipalType)iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Grant_option = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Fields are written in ascending ID order, each behind its own independent check, so any
      /// subset of the six may be sent.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("grant_role_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // String fields need both a non-null value and a raised flag; a null set through the
        // setter is left out.
        if (Role_name != null && __isset.role_name) {
          field.Name = "role_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Role_name);
          oprot.WriteFieldEnd();
        }
        if (Principal_name != null && __isset.principal_name) {
          field.Name = "principal_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Principal_name);
          oprot.WriteFieldEnd();
        }
        // Enum and bool fields have no null state, so they are written whenever flagged, including
        // when they hold their default values.
        if (__isset.principal_type) {
          field.Name = "principal_type";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)Principal_type);
          oprot.WriteFieldEnd();
        }
        if (Grantor != null && __isset.grantor) {
          field.Name = "grantor";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Grantor);
          oprot.WriteFieldEnd();
        }
        if (__isset.grantorType) {
          field.Name = "grantorType";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)GrantorType);
          oprot.WriteFieldEnd();
        }
        // The grant option is sent only when flagged, so an unflagged false and an absent field
        // look the same to the receiver.
        if (__isset.grant_option) {
          field.Name = "grant_option";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Grant_option);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Prints all six values whatever the flags say. Null strings add nothing, and enums print
      /// their member name, or the bare number when the value matches no member.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("grant_role_args(");
        __sb.Append("Role_name: ");
        __sb.Append(Role_name);
        __sb.Append(",Principal_name: ");
        __sb.Append(Principal_name);
        __sb.Append(",Principal_type: ");
        __sb.Append(Principal_type);
        __sb.Append(",Grantor: ");
        __sb.Append(Grantor);
        __sb.Append(",GrantorType: ");
        __sb.Append(GrantorType);
        __sb.Append(",Grant_option: ");
        __sb.Append(Grant_option);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply to a grant-role call with the same bool-or-MetaException layout and priority rules as
    /// create_role_result.
    /// </summary>
    [Serializable]
    public class grant_role_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private bool _success;
      private MetaException _o1;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public bool Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public MetaException O1
      {
        get
        {
          return _o1;
        }
        set
        {
          __isset.o1 = true;
          this._o1 = value;
        }
      }

      public grant_role_result() {
      }

      /// <summary>
      /// Field 0 must be Bool and field 1 must be Struct; a wrong type on either is skipped,
      /// leaving that field unset.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Success = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                O1 = new MetaException();
                O1.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("grant_role_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // Success wins whenever its flag is raised, whatever O1 holds.
        if (this.__isset.success) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            field.Name = "O1";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("grant_role_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",O1: ");
        __sb.Append(O1== null ? "<null>" : O1.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request to revoke a role from a principal, carrying the role name, principal name and
    /// principal type at IDs 1 to 3.
    /// </summary>
    [Serializable]
    public class revoke_role_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _role_name;
      private string _principal_name;
      private PrincipalType _principal_type;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool role_name;
        public bool principal_name;
        public bool principal_type;
      }

      public string Role_name
      {
        get
        {
          return _role_name;
        }
        set
        {
          __isset.role_name = true;
          this._role_name = value;
        }
      }

      public string Principal_name
      {
        get
        {
          return _principal_name;
        }
        set
        {
          __isset.principal_name = true;
          this._principal_name = value;
        }
      }

      public PrincipalType Principal_type
      {
        get
        {
          return _principal_type;
        }
        set
        {
          __isset.principal_type = true;
          this._principal_type = value;
        }
      }

      public revoke_role_args() {
      }

      /// <summary>
      /// Decodes IDs 1 to 3 with the same type checks and enum cast as the matching fields of
      /// grant_role_args.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                Role_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                Principal_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // Any i32 is accepted and cast to PrincipalType without checking it against the
                // defined members.
                Principal_type = (PrincipalType)iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// The two strings are sent only when flagged and non-null, and the enum whenever it is
      /// flagged.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("revoke_role_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Role_name != null && __isset.role_name) {
          field.Name = "role_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Role_name);
          oprot.WriteFieldEnd();
        }
        if (Principal_name != null && __isset.principal_name) {
          field.Name = "principal_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Principal_name);
          oprot.WriteFieldEnd();
        }
        // An unflagged principal type is omitted, even though the backing field still holds the
        // enum's zero value.
        if (__isset.principal_type) {
          field.Name = "principal_type";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)Principal_type);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// A null name adds nothing after its label, and the type prints as its member name or bare
      /// number.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("revoke_role_args(");
        __sb.Append("Role_name: ");
        __sb.Append(Role_name);
        __sb.Append(",Principal_name: ");
        __sb.Append(Principal_name);
        __sb.Append(",Principal_type: ");
        __sb.Append(Principal_type);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply to a revoke-role call with the same bool-or-MetaException layout and priority rules as
    /// create_role_result.
    /// </summary>
    [Serializable]
    public class revoke_role_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private bool _success;
      private MetaException _o1;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public bool Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public MetaException O1
      {
        get
        {
          return _o1;
        }
        set
        {
          __isset.o1 = true;
          this._o1 = value;
        }
      }

      public revoke_role_result() {
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Success = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A fresh exception object is built for each field 1 encountered and read in place
                // from the stream.
                O1 = new MetaException();
                O1.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("revoke_role_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // Only one of the two fields is ever emitted, and Success is checked first.
        if (this.__isset.success) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            field.Name = "O1";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("revoke_role_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",O1: ");
        __sb.Append(O1== null ? "<null>" : O1.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request to list the roles held by a principal, identified by name at ID 1 and type at ID 2.
    /// </summary>
    [Serializable]
    public class list_roles_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _principal_name;
      private PrincipalType _principal_type;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool principal_name;
        public bool principal_type;
      }

      public string Principal_name
      {
        get
        {
          return _principal_name;
        }
        set
        {
          __isset.principal_name = true;
          this._principal_name = value;
        }
      }

      public PrincipalType Principal_type
      {
        get
        {
          return _principal_type;
        }
        set
        {
          __isset.principal_type = true;
          this._principal_type = value;
        }
      }

      public list_roles_args() {
      }

      /// <summary>
      /// The IDs here start at 1 for the principal name, not for a role name, so they differ from
      /// the IDs used by the grant and revoke requests.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                Principal_name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // The same unchecked i32-to-enum cast as in the other requests stores out-of-range
                // numbers unchanged.
                Principal_type = (PrincipalType)iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("list_roles_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The name needs a non-null value and a raised flag; the type needs only its flag.
        if (Principal_name != null && __isset.principal_name) {
          field.Name = "principal_name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Principal_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.principal_type) {
          field.Name = "principal_type";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)Principal_type);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Both values are printed regardless of flags; a null name leaves an empty slot after its
      /// label.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("list_roles_args(");
        __sb.Append("Principal_name: ");
        __sb.Append(Principal_name);
        __sb.Append(",Principal_type: ");
        __sb.Append(Principal_type);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [Serializable]
    public partial class list_roles_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Holds the reply's list of Role objects; it stays null until assigned.
      /// </summary>
      private System.Collections.Generic.List<Role> _success;
      /// <summary>
      /// Holds the MetaException reply alternative; it stays null until assigned.
      /// </summary>
      private MetaException _o1;

      /// <summary>
      /// Flags that record which of the two reply fields has been assigned.
      /// </summary>
      public Isset __isset;
    }

  }
}
