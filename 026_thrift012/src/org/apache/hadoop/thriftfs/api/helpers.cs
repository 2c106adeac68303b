/*
 * Defines three serializable records (a block location, a file status and a path name) that each
 * move themselves to and from a Thrift protocol stream. Every property setter also raises a
 * matching flag in the type's nested Isset struct. Write checks those flags to decide which fields
 * go on the wire, so a field is sent only after something assigned it. Read walks the incoming
 * fields by numeric ID and assigns matched ones through the same setters, so an object filled from
 * a stream records which fields arrived. Read and Write take a protocol object the caller has
 * already set up.
 */
namespace org.apache.hadoop.thriftfs.api {

    /// <summary>
    /// Record of one block's placement: two string lists plus a 64-bit offset and length, carried
    /// as Thrift fields 1 to 4.
    /// </summary>
    [System.Serializable]
  public class BlockLocation : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Stays null until assigned; Read assigns a fresh list only when field 1 arrives as a list.
    /// </summary>
    private System.Collections.Generic.List<string> _hosts;
    private System.Collections.Generic.List<string> _names;
    private long _offset;
    private long _length;

    /// <summary>
    /// Public field rather than property, so callers can clear a flag in place (for example,
    /// setting __isset.hosts to false) to keep a value from being written.
    /// </summary>
    public Isset __isset;

    public System.Collections.Generic.List<string> Hosts
    {
      get
      {
        return _hosts;
      }
      // Raises the flag even when value is null; Write still omits the field then, because it also
      // checks for null.
      set
      {
        __isset.hosts = true;
        this._hosts = value;
      }
    }

    public System.Collections.Generic.List<string> Names
    {
      get
      {
        return _names;
      }
      set
      {
        __isset.names = true;
        this._names = value;
      }
    }

    public long Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public long Length
    {
      get
      {
        return _length;
      }
      set
      {
        __isset.length = true;
        this._length = value;
      }
    }

    /// <summary>
    /// All flags start false, so a freshly constructed object writes nothing but the stop marker.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool hosts;
      public bool names;
      public bool offset;
      public bool length;
    }

    /// <summary>
    /// Leaves every field at its default and every flag false; callers assign only the fields they
    /// want sent.
    /// </summary>
    public BlockLocation() {
    }

      /// <summary>
      /// Reads fields until the stop marker, in whatever order the stream gives them. Flags are
      /// never cleared here, so fields absent from the stream keep any values the object already
      /// held, and a field repeated in the stream ends with its last value.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          // The stop marker carries no ID or payload, so the loop ends before the switch looks at
          // it.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          // Each case checks the wire type as well as the ID; a known ID with an unexpected type
          // is skipped rather than read as the wrong type.
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                    // Goes through the setter, so the flag is raised and any earlier list is
                    // replaced, not appended to. A list header with count zero still leaves an
                    // empty, flagged list.
                    Hosts = new System.Collections.Generic.List<string>();
                    Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                    // Reads exactly the element count from the list header; each element is read
                    // as a string without checking the element type the header declares.
                    for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                    {
                      string _elem3 = null;
                      _elem3 = iprot.ReadString();
                      Hosts.Add(_elem3);
                    }
                    iprot.ReadListEnd();
                  }
              } else { 
                // Skip consumes the whole value of the given type, keeping the stream aligned for
                // the next field header.
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                    Names = new System.Collections.Generic.List<string>();
                    Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                    for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                    {
                      string _elem6 = null;
                      _elem6 = iprot.ReadString();
                      Names.Add(_elem6);
                    }
                    iprot.ReadListEnd();
                  }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I64) {
                // Any 64-bit value is accepted as is; no range or sign check is made.
                Offset = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I64) {
                Length = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown field IDs are skipped whole, so a stream carrying extra fields still reads.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Must follow every field, read or skipped, to close the field the protocol opened.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the flagged fields in ascending ID order, then the stop marker that Read relies on
      /// to end its loop.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.WriteStructBegin(new Thrift.Protocol.TStruct("BlockLocation"));
        // One field descriptor is reused; each block overwrites its name, type and ID before
        // WriteFieldBegin, so those three assignments must stay together.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // List fields need both a flag and a non-null list; an empty flagged list is still
        // written, with a count of 0.
        if (Hosts != null && __isset.hosts) {
          field.Name = "hosts";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header count is taken from Hosts.Count before iterating, so the list must not
            // change while it is being written.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Hosts.Count));
            foreach (string _iter7 in Hosts)
            {
              oprot.WriteString(_iter7);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (Names != null && __isset.names) {
          field.Name = "names";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Names.Count));
            foreach (string _iter8 in Names)
            {
              oprot.WriteString(_iter8);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        // Value fields depend only on the flag, so an explicitly set 0 is written, while a
        // never-set offset is omitted even though it also reads as 0.
        if (__isset.offset) {
          field.Name = "offset";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Offset);
          oprot.WriteFieldEnd();
        }
        if (__isset.length) {
          field.Name = "length";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Length);
          oprot.WriteFieldEnd();
        }
        // Without this marker, a reader would treat the next bytes as another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Prints every property whatever its flag, so unset values show as their defaults (0 or
      /// empty) and cannot be told apart from set ones.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("BlockLocation(");
        __sb.Append("Hosts: ");
        __sb.Append(Hosts);
        __sb.Append(",Names: ");
        __sb.Append(Names);
        __sb.Append(",Offset: ");
        __sb.Append(Offset);
        __sb.Append(",Length: ");
        __sb.Append(Length);
        __sb.Append(")");
        return __sb.ToString();
      }

  }


    /// <summary>
    /// File metadata record with nine Thrift fields (IDs 1 to 9), following the same flag-driven
    /// Read and Write pattern as BlockLocation.
    /// </summary>
    [System.Serializable]
  public class FileStatus : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _path;
    private long _length;
    private bool _isdir;
    /// <summary>
    /// Sent as a 16-bit integer (I16), so values must fit in a short.
    /// </summary>
    private short _block_replication;
    private long _blocksize;
    private long _modification_time;
    private string _permission;
    private string _owner;
    private string _group;

    /// <summary>
    /// One flag per property, raised by that property's setter and checked by Write.
    /// </summary>
    public Isset __isset;

    public string Path
    {
      get
      {
        return _path;
      }
      set
      {
        __isset.path = true;
        this._path = value;
      }
    }

    public long Length
    {
      get
      {
        return _length;
      }
      set
      {
        __isset.length = true;
        this._length = value;
      }
    }

    public bool Isdir
    {
      get
      {
        return _isdir;
      }
      set
      {
        __isset.isdir = true;
        this._isdir = value;
      }
    }

    public short Block_replication
    {
      get
      {
        return _block_replication;
      }
      set
      {
        __isset.block_replication = true;
        this._block_replication = value;
      }
    }

    public long Blocksize
    {
      get
      {
        return _blocksize;
      }
      set
      {
        __isset.blocksize = true;
        this._blocksize = value;
      }
    }

    public long Modification_time
    {
      get
      {
        return _modification_time;
      }
      set
      {
        __isset.modification_time = true;
        this._modification_time = value;
      }
    }

    public string Permission
    {
      get
      {
        return _permission;
      }
      set
      {
        __isset.permission = true;
        this._permission = value;
      }
    }

    public string Owner
    {
      get
      {
        return _owner;
      }
      set
      {
        __isset.owner = true;
        this._owner = value;
      }
    }

    public string Group
    {
      get
      {
        return _group;
      }
      set
      {
        __isset.group = true;
        this._group = value;
      }
    }

    /// <summary>
    /// Holds one flag per field, in field ID order.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool path;
      public bool length;
      public bool isdir;
      public bool block_replication;
      public bool blocksize;
      public bool modification_time;
      public bool permission;
      public bool owner;
      public bool group;
    }

    public FileStatus() {
    }

      /// <summary>
      /// Matches IDs 1 to 9 to their expected wire types: strings for 1, 7, 8 and 9; 64-bit
      /// integers for 2, 5 and 6; a bool for 3; a 16-bit integer for 4. Any mismatch is skipped,
      /// leaving that property and its flag unchanged.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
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
                Path = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.I64) {
                Length = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Isdir = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              // Field 4 must arrive as I16; a value sent as a wider integer type is skipped rather
              // than narrowed.
              if (field.Type == Thrift.Protocol.TType.I16) {
                Block_replication = iprot.ReadI16();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I64) {
                Blocksize = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.I64) {
                Modification_time = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.String) {
                Permission = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.String) {
                Owner = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == Thrift.Protocol.TType.String) {
                Group = iprot.ReadString();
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
      /// Emits set fields in ID order 1 to 9. The four string fields also require a non-null value,
      /// while the numeric and bool fields require only their flag.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.WriteStructBegin(new Thrift.Protocol.TStruct("FileStatus"));
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A path flagged but assigned null is left out without error, so the receiver sees the
        // field as absent.
        if (Path != null && __isset.path) {
          field.Name = "path";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Path);
          oprot.WriteFieldEnd();
        }
        // As with BlockLocation, an explicit 0 length is written while an unset one is omitted.
        if (__isset.length) {
          field.Name = "length";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Length);
          oprot.WriteFieldEnd();
        }
        if (__isset.isdir) {
          field.Name = "isdir";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Isdir);
          oprot.WriteFieldEnd();
        }
        if (__isset.block_replication) {
          field.Name = "block_replication";
          field.Type = Thrift.Protocol.TType.I16;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI16(Block_replication);
          oprot.WriteFieldEnd();
        }
        if (__isset.blocksize) {
          field.Name = "blocksize";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Blocksize);
          oprot.WriteFieldEnd();
        }
        if (__isset.modification_time) {
          field.Name = "modification_time";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Modification_time);
          oprot.WriteFieldEnd();
        }
        // Permission, Owner and Group are written as plain strings with no format check.
        if (Permission != null && __isset.permission) {
          field.Name = "permission";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Permission);
          oprot.WriteFieldEnd();
        }
        if (Owner != null && __isset.owner) {
          field.Name = "owner";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Owner);
          oprot.WriteFieldEnd();
        }
        if (Group != null && __isset.group) {
          field.Name = "group";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 9;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Group);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Null strings append nothing, so an unset Path shows as "Path: " followed directly by the
      /// next label.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("FileStatus(");
        __sb.Append("Path: ");
        __sb.Append(Path);
        __sb.Append(",Length: ");
        __sb.Append(Length);
        __sb.Append(",Isdir: ");
        __sb.Append(Isdir);
        __sb.Append(",Block_replication: ");
        __sb.Append(Block_replication);
        __sb.Append(",Blocksize: ");
        __sb.Append(Blocksize);
        __sb.Append(",Modification_time: ");
        __sb.Append(Modification_time);
        __sb.Append(",Permission: ");
        __sb.Append(Permission);
        __sb.Append(",Owner: ");
        __sb.Append(Owner);
        __sb.Append(",Group: ");
        __sb.Append(Group);
        __sb.Append(")");
        return __sb.ToString();
      }

  }


    /// <summary>
    /// Record holding a single string, carried under field ID -1 instead of the positive IDs the
    /// other two records use.
    /// </summary>
    [System.Serializable]
  public class Pathname : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _pathName;

    public Isset __isset;

    public string PathName
    {
      get
      {
        return _pathName;
      }
      set
      {
        __isset.pathName = true;
        this._pathName = value;
      }
    }

    [System.Serializable]
    public struct Isset {
      public bool pathName;
    }

    public Pathname() {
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
            // Only ID -1 with a string type is kept; a path sent under any other ID, such as 1,
            // falls to the default case and is skipped.
            case -1:
              if (field.Type == Thrift.Protocol.TType.String) {
                PathName = iprot.ReadString();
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
        oprot.WriteStructBegin(new Thrift.Protocol.TStruct("Pathname"));
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Writes the one field only when it is flagged and non-null; otherwise the struct holds
        // just the stop marker.
        if (PathName != null && __isset.pathName) {
          field.Name = "pathName";
          field.Type = Thrift.Protocol.TType.String;
          // Must stay equal to the case label in Read, or a written name would be skipped when
          // read back.
          field.ID = -1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(PathName);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Shows PathName even when its flag is false.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("Pathname(");
        __sb.Append("PathName: ");
        __sb.Append(PathName);
        __sb.Append(")");
        return __sb.ToString();
      }

  }

}
