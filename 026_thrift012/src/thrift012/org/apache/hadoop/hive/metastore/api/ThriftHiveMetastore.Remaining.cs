using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

// The ThriftHiveMetastore members the other, generated pieces lack (argument/result structs, client calls, handlers),
// written in the style of the generated code around them.
namespace thrift012.org.apache.hadoop.hive.metastore.api
{
  public partial class ThriftHiveMetastore
  {
    [Serializable]
    public partial class drop_database_args : TBase
    {
      private string _name;
      private bool _deleteData;
      private bool _cascade;

      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }
      public bool Cascade { get { return _cascade; } set { __isset.cascade = true; this._cascade = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool name;
        public bool deleteData;
        public bool cascade;
      }

      public drop_database_args() { }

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
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Bool) { Cascade = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_database_args");
        oprot.WriteStructBegin(struc);
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 1));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 2));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        if (__isset.cascade) {
          oprot.WriteFieldBegin(new TField("cascade", TType.Bool, 3));
          oprot.WriteBool(Cascade);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_database_result : TBase
    {
      private NoSuchObjectException _o1;
      private InvalidOperationException _o2;
      private MetaException _o3;

      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidOperationException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public drop_database_result() { }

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
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidOperationException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_database_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_databases_args : TBase
    {
      private string _pattern;

      public string Pattern { get { return _pattern; } set { __isset.pattern = true; this._pattern = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool pattern;
      }

      public get_databases_args() { }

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
              if (field.Type == TType.String) { Pattern = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_databases_args");
        oprot.WriteStructBegin(struc);
        if (Pattern != null && __isset.pattern) {
          oprot.WriteFieldBegin(new TField("pattern", TType.String, 1));
          oprot.WriteString(Pattern);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_databases_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_databases_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list55 = iprot.ReadListBegin();
                  for (int _i55 = 0; _i55 < _list55.Count; ++_i55)
                  {
                    string _elem55;
                    _elem55 = iprot.ReadString();
                    Success.Add(_elem55);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_databases_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter56 in Success)
            {
              oprot.WriteString(_iter56);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_all_databases_args : TBase
    {

      public get_all_databases_args() { }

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
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("get_all_databases_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_all_databases_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_all_databases_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list57 = iprot.ReadListBegin();
                  for (int _i57 = 0; _i57 < _list57.Count; ++_i57)
                  {
                    string _elem57;
                    _elem57 = iprot.ReadString();
                    Success.Add(_elem57);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_all_databases_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter58 in Success)
            {
              oprot.WriteString(_iter58);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_database_args : TBase
    {
      private string _dbname;
      private Database _db;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public Database Db { get { return _db; } set { __isset.db = true; this._db = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool db;
      }

      public alter_database_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { Db = new Database(); Db.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_database_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Db != null && __isset.db) {
          oprot.WriteFieldBegin(new TField("db", TType.Struct, 2));
          Db.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_database_result : TBase
    {
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_database_result() { }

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
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_database_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_type_args : TBase
    {
      private string _name;

      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool name;
      }

      public get_type_args() { }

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
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("get_type_args");
        oprot.WriteStructBegin(struc);
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 1));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_type_result : TBase
    {
      private Type _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public Type Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_type_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Type(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_type_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_type_args : TBase
    {
      private Type _type;

      public Type Type { get { return _type; } set { __isset.type = true; this._type = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool type;
      }

      public create_type_args() { }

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
              if (field.Type == TType.Struct) { Type = new Type(); Type.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_type_args");
        oprot.WriteStructBegin(struc);
        if (Type != null && __isset.type) {
          oprot.WriteFieldBegin(new TField("type", TType.Struct, 1));
          Type.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_type_result : TBase
    {
      private bool _success;
      private AlreadyExistsException _o1;
      private InvalidObjectException _o2;
      private MetaException _o3;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public AlreadyExistsException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public create_type_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new AlreadyExistsException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_type_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_type_args : TBase
    {
      private string _type;

      public string Type { get { return _type; } set { __isset.type = true; this._type = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool type;
      }

      public drop_type_args() { }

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
              if (field.Type == TType.String) { Type = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_type_args");
        oprot.WriteStructBegin(struc);
        if (Type != null && __isset.type) {
          oprot.WriteFieldBegin(new TField("type", TType.String, 1));
          oprot.WriteString(Type);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_type_result : TBase
    {
      private bool _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public drop_type_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_type_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_type_all_args : TBase
    {
      private string _name;

      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool name;
      }

      public get_type_all_args() { }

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
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("get_type_all_args");
        oprot.WriteStructBegin(struc);
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 1));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_type_all_result : TBase
    {
      private Dictionary<string, Type> _success;
      private MetaException _o2;

      public Dictionary<string, Type> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o2;
      }

      public get_type_all_result() { }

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
            case 0:
              if (field.Type == TType.Map) {
                {
                  Success = new Dictionary<string, Type>();
                  TMap _map59 = iprot.ReadMapBegin();
                  for (int _i59 = 0; _i59 < _map59.Count; ++_i59)
                  {
                    string _key59;
                    Type _val59;
                    _key59 = iprot.ReadString();
                    _val59 = new Type();
                    _val59.Read(iprot);
                    Success[_key59] = _val59;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_type_all_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Map, 0));
            oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Success.Count));
            foreach (string _iter60 in Success.Keys)
            {
              oprot.WriteString(_iter60);
              Success[_iter60].Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 1));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_fields_args : TBase
    {
      private string _db_name;
      private string _table_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Table_name { get { return _table_name; } set { __isset.table_name = true; this._table_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool table_name;
      }

      public get_fields_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Table_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_fields_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Table_name != null && __isset.table_name) {
          oprot.WriteFieldBegin(new TField("table_name", TType.String, 2));
          oprot.WriteString(Table_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_fields_result : TBase
    {
      private List<FieldSchema> _success;
      private MetaException _o1;
      private UnknownTableException _o2;
      private UnknownDBException _o3;

      public List<FieldSchema> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public UnknownTableException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public get_fields_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<FieldSchema>();
                  TList _list61 = iprot.ReadListBegin();
                  for (int _i61 = 0; _i61 < _list61.Count; ++_i61)
                  {
                    FieldSchema _elem61;
                    _elem61 = new FieldSchema();
                    _elem61.Read(iprot);
                    Success.Add(_elem61);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new UnknownTableException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_fields_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (FieldSchema _iter62 in Success)
            {
              _iter62.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_schema_args : TBase
    {
      private string _db_name;
      private string _table_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Table_name { get { return _table_name; } set { __isset.table_name = true; this._table_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool table_name;
      }

      public get_schema_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Table_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_schema_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Table_name != null && __isset.table_name) {
          oprot.WriteFieldBegin(new TField("table_name", TType.String, 2));
          oprot.WriteString(Table_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_schema_result : TBase
    {
      private List<FieldSchema> _success;
      private MetaException _o1;
      private UnknownTableException _o2;
      private UnknownDBException _o3;

      public List<FieldSchema> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public UnknownTableException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public get_schema_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<FieldSchema>();
                  TList _list63 = iprot.ReadListBegin();
                  for (int _i63 = 0; _i63 < _list63.Count; ++_i63)
                  {
                    FieldSchema _elem63;
                    _elem63 = new FieldSchema();
                    _elem63.Read(iprot);
                    Success.Add(_elem63);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new UnknownTableException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_schema_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (FieldSchema _iter64 in Success)
            {
              _iter64.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_table_args : TBase
    {
      private Table _tbl;

      public Table Tbl { get { return _tbl; } set { __isset.tbl = true; this._tbl = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool tbl;
      }

      public create_table_args() { }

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
              if (field.Type == TType.Struct) { Tbl = new Table(); Tbl.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_table_args");
        oprot.WriteStructBegin(struc);
        if (Tbl != null && __isset.tbl) {
          oprot.WriteFieldBegin(new TField("tbl", TType.Struct, 1));
          Tbl.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_table_result : TBase
    {
      private AlreadyExistsException _o1;
      private InvalidObjectException _o2;
      private MetaException _o3;
      private NoSuchObjectException _o4;

      public AlreadyExistsException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public NoSuchObjectException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public create_table_result() { }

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
              if (field.Type == TType.Struct) { O1 = new AlreadyExistsException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new NoSuchObjectException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_table_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_table_with_environment_context_args : TBase
    {
      private Table _tbl;
      private EnvironmentContext _environment_context;

      public Table Tbl { get { return _tbl; } set { __isset.tbl = true; this._tbl = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool tbl;
        public bool environment_context;
      }

      public create_table_with_environment_context_args() { }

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
              if (field.Type == TType.Struct) { Tbl = new Table(); Tbl.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_table_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Tbl != null && __isset.tbl) {
          oprot.WriteFieldBegin(new TField("tbl", TType.Struct, 1));
          Tbl.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 2));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_table_with_environment_context_result : TBase
    {
      private AlreadyExistsException _o1;
      private InvalidObjectException _o2;
      private MetaException _o3;
      private NoSuchObjectException _o4;

      public AlreadyExistsException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public NoSuchObjectException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public create_table_with_environment_context_result() { }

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
              if (field.Type == TType.Struct) { O1 = new AlreadyExistsException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new NoSuchObjectException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_table_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_table_args : TBase
    {
      private string _dbname;
      private string _name;
      private bool _deleteData;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool name;
        public bool deleteData;
      }

      public drop_table_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_table_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 2));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 3));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_table_result : TBase
    {
      private NoSuchObjectException _o1;
      private MetaException _o3;

      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o3;
      }

      public drop_table_result() { }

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
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_table_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 2));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_table_with_environment_context_args : TBase
    {
      private string _dbname;
      private string _name;
      private bool _deleteData;
      private EnvironmentContext _environment_context;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool name;
        public bool deleteData;
        public bool environment_context;
      }

      public drop_table_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_table_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 2));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 3));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 4));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_table_with_environment_context_result : TBase
    {
      private NoSuchObjectException _o1;
      private MetaException _o3;

      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o3;
      }

      public drop_table_with_environment_context_result() { }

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
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_table_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 2));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_tables_args : TBase
    {
      private string _db_name;
      private string _pattern;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Pattern { get { return _pattern; } set { __isset.pattern = true; this._pattern = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool pattern;
      }

      public get_tables_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Pattern = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_tables_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Pattern != null && __isset.pattern) {
          oprot.WriteFieldBegin(new TField("pattern", TType.String, 2));
          oprot.WriteString(Pattern);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_tables_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_tables_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list65 = iprot.ReadListBegin();
                  for (int _i65 = 0; _i65 < _list65.Count; ++_i65)
                  {
                    string _elem65;
                    _elem65 = iprot.ReadString();
                    Success.Add(_elem65);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_tables_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter66 in Success)
            {
              oprot.WriteString(_iter66);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_all_tables_args : TBase
    {
      private string _db_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
      }

      public get_all_tables_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_all_tables_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_all_tables_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_all_tables_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list67 = iprot.ReadListBegin();
                  for (int _i67 = 0; _i67 < _list67.Count; ++_i67)
                  {
                    string _elem67;
                    _elem67 = iprot.ReadString();
                    Success.Add(_elem67);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_all_tables_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter68 in Success)
            {
              oprot.WriteString(_iter68);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_args : TBase
    {
      private string _dbname;
      private string _tbl_name;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool tbl_name;
      }

      public get_table_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_result : TBase
    {
      private Table _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public Table Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_table_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Table(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_objects_by_name_args : TBase
    {
      private string _dbname;
      private List<string> _tbl_names;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public List<string> Tbl_names { get { return _tbl_names; } set { __isset.tbl_names = true; this._tbl_names = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool tbl_names;
      }

      public get_table_objects_by_name_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.List) {
                {
                  Tbl_names = new List<string>();
                  TList _list69 = iprot.ReadListBegin();
                  for (int _i69 = 0; _i69 < _list69.Count; ++_i69)
                  {
                    string _elem69;
                    _elem69 = iprot.ReadString();
                    Tbl_names.Add(_elem69);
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
        TStruct struc = new TStruct("get_table_objects_by_name_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Tbl_names != null && __isset.tbl_names) {
          oprot.WriteFieldBegin(new TField("tbl_names", TType.List, 2));
          oprot.WriteListBegin(new TList(TType.String, Tbl_names.Count));
          foreach (string _iter70 in Tbl_names)
          {
            oprot.WriteString(_iter70);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_objects_by_name_result : TBase
    {
      private List<Table> _success;
      private MetaException _o1;
      private InvalidOperationException _o2;
      private UnknownDBException _o3;

      public List<Table> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidOperationException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public get_table_objects_by_name_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Table>();
                  TList _list71 = iprot.ReadListBegin();
                  for (int _i71 = 0; _i71 < _list71.Count; ++_i71)
                  {
                    Table _elem71;
                    _elem71 = new Table();
                    _elem71.Read(iprot);
                    Success.Add(_elem71);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidOperationException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_objects_by_name_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Table _iter72 in Success)
            {
              _iter72.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_names_by_filter_args : TBase
    {
      private string _dbname;
      private string _filter;
      private short _max_tables;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Filter { get { return _filter; } set { __isset.filter = true; this._filter = value; } }
      public short Max_tables { get { return _max_tables; } set { __isset.max_tables = true; this._max_tables = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool filter;
        public bool max_tables;
      }

      public get_table_names_by_filter_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Filter = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_tables = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_names_by_filter_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Filter != null && __isset.filter) {
          oprot.WriteFieldBegin(new TField("filter", TType.String, 2));
          oprot.WriteString(Filter);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_tables) {
          oprot.WriteFieldBegin(new TField("max_tables", TType.I16, 3));
          oprot.WriteI16(Max_tables);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_names_by_filter_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;
      private InvalidOperationException _o2;
      private UnknownDBException _o3;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidOperationException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public get_table_names_by_filter_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list73 = iprot.ReadListBegin();
                  for (int _i73 = 0; _i73 < _list73.Count; ++_i73)
                  {
                    string _elem73;
                    _elem73 = iprot.ReadString();
                    Success.Add(_elem73);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidOperationException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_names_by_filter_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter74 in Success)
            {
              oprot.WriteString(_iter74);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_table_args : TBase
    {
      private string _dbname;
      private string _tbl_name;
      private Table _new_tbl;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Table New_tbl { get { return _new_tbl; } set { __isset.new_tbl = true; this._new_tbl = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool tbl_name;
        public bool new_tbl;
      }

      public alter_table_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { New_tbl = new Table(); New_tbl.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_table_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (New_tbl != null && __isset.new_tbl) {
          oprot.WriteFieldBegin(new TField("new_tbl", TType.Struct, 3));
          New_tbl.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_table_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_table_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_table_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_table_with_environment_context_args : TBase
    {
      private string _dbname;
      private string _tbl_name;
      private Table _new_tbl;
      private EnvironmentContext _environment_context;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Table New_tbl { get { return _new_tbl; } set { __isset.new_tbl = true; this._new_tbl = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool tbl_name;
        public bool new_tbl;
        public bool environment_context;
      }

      public alter_table_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { New_tbl = new Table(); New_tbl.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_table_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (New_tbl != null && __isset.new_tbl) {
          oprot.WriteFieldBegin(new TField("new_tbl", TType.Struct, 3));
          New_tbl.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 4));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_table_with_environment_context_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_table_with_environment_context_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_table_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partition_args : TBase
    {
      private Partition _new_part;

      public Partition New_part { get { return _new_part; } set { __isset.new_part = true; this._new_part = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool new_part;
      }

      public add_partition_args() { }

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
              if (field.Type == TType.Struct) { New_part = new Partition(); New_part.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_partition_args");
        oprot.WriteStructBegin(struc);
        if (New_part != null && __isset.new_part) {
          oprot.WriteFieldBegin(new TField("new_part", TType.Struct, 1));
          New_part.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partition_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public add_partition_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partition_with_environment_context_args : TBase
    {
      private Partition _new_part;
      private EnvironmentContext _environment_context;

      public Partition New_part { get { return _new_part; } set { __isset.new_part = true; this._new_part = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool new_part;
        public bool environment_context;
      }

      public add_partition_with_environment_context_args() { }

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
              if (field.Type == TType.Struct) { New_part = new Partition(); New_part.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_partition_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (New_part != null && __isset.new_part) {
          oprot.WriteFieldBegin(new TField("new_part", TType.Struct, 1));
          New_part.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 2));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partition_with_environment_context_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public add_partition_with_environment_context_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_partition_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partitions_args : TBase
    {
      private List<Partition> _new_parts;

      public List<Partition> New_parts { get { return _new_parts; } set { __isset.new_parts = true; this._new_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool new_parts;
      }

      public add_partitions_args() { }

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
                  New_parts = new List<Partition>();
                  TList _list75 = iprot.ReadListBegin();
                  for (int _i75 = 0; _i75 < _list75.Count; ++_i75)
                  {
                    Partition _elem75;
                    _elem75 = new Partition();
                    _elem75.Read(iprot);
                    New_parts.Add(_elem75);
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
        TStruct struc = new TStruct("add_partitions_args");
        oprot.WriteStructBegin(struc);
        if (New_parts != null && __isset.new_parts) {
          oprot.WriteFieldBegin(new TField("new_parts", TType.List, 1));
          oprot.WriteListBegin(new TList(TType.Struct, New_parts.Count));
          foreach (Partition _iter76 in New_parts)
          {
            _iter76.Write(oprot);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_partitions_result : TBase
    {
      private int _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public int Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public add_partitions_result() { }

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
            case 0:
              if (field.Type == TType.I32) { Success = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_partitions_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.I32, 0));
          oprot.WriteI32(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
      }

      public append_partition_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list77 = iprot.ReadListBegin();
                  for (int _i77 = 0; _i77 < _list77.Count; ++_i77)
                  {
                    string _elem77;
                    _elem77 = iprot.ReadString();
                    Part_vals.Add(_elem77);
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
        TStruct struc = new TStruct("append_partition_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter78 in Part_vals)
          {
            oprot.WriteString(_iter78);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public append_partition_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_with_environment_context_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private EnvironmentContext _environment_context;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool environment_context;
      }

      public append_partition_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list79 = iprot.ReadListBegin();
                  for (int _i79 = 0; _i79 < _list79.Count; ++_i79)
                  {
                    string _elem79;
                    _elem79 = iprot.ReadString();
                    Part_vals.Add(_elem79);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter80 in Part_vals)
          {
            oprot.WriteString(_iter80);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 4));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_with_environment_context_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public append_partition_with_environment_context_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_by_name_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
      }

      public append_partition_by_name_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_by_name_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_by_name_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public append_partition_by_name_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_by_name_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_by_name_with_environment_context_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;
      private EnvironmentContext _environment_context;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
        public bool environment_context;
      }

      public append_partition_by_name_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_by_name_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 4));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class append_partition_by_name_with_environment_context_result : TBase
    {
      private Partition _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public append_partition_by_name_with_environment_context_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("append_partition_by_name_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private bool _deleteData;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool deleteData;
      }

      public drop_partition_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list81 = iprot.ReadListBegin();
                  for (int _i81 = 0; _i81 < _list81.Count; ++_i81)
                  {
                    string _elem81;
                    _elem81 = iprot.ReadString();
                    Part_vals.Add(_elem81);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter82 in Part_vals)
          {
            oprot.WriteString(_iter82);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 4));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public drop_partition_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_with_environment_context_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private bool _deleteData;
      private EnvironmentContext _environment_context;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool deleteData;
        public bool environment_context;
      }

      public drop_partition_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list83 = iprot.ReadListBegin();
                  for (int _i83 = 0; _i83 < _list83.Count; ++_i83)
                  {
                    string _elem83;
                    _elem83 = iprot.ReadString();
                    Part_vals.Add(_elem83);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter84 in Part_vals)
          {
            oprot.WriteString(_iter84);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 4));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 5));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_with_environment_context_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public drop_partition_with_environment_context_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_by_name_with_environment_context_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;
      private bool _deleteData;
      private EnvironmentContext _environment_context;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
        public bool deleteData;
        public bool environment_context;
      }

      public drop_partition_by_name_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_by_name_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 4));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 5));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_partition_by_name_with_environment_context_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public drop_partition_by_name_with_environment_context_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_partition_by_name_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class exchange_partition_args : TBase
    {
      private Dictionary<string, string> _partitionSpecs;
      private string _source_db;
      private string _source_table_name;
      private string _dest_db;
      private string _dest_table_name;

      public Dictionary<string, string> PartitionSpecs { get { return _partitionSpecs; } set { __isset.partitionSpecs = true; this._partitionSpecs = value; } }
      public string Source_db { get { return _source_db; } set { __isset.source_db = true; this._source_db = value; } }
      public string Source_table_name { get { return _source_table_name; } set { __isset.source_table_name = true; this._source_table_name = value; } }
      public string Dest_db { get { return _dest_db; } set { __isset.dest_db = true; this._dest_db = value; } }
      public string Dest_table_name { get { return _dest_table_name; } set { __isset.dest_table_name = true; this._dest_table_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool partitionSpecs;
        public bool source_db;
        public bool source_table_name;
        public bool dest_db;
        public bool dest_table_name;
      }

      public exchange_partition_args() { }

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
                  PartitionSpecs = new Dictionary<string, string>();
                  TMap _map85 = iprot.ReadMapBegin();
                  for (int _i85 = 0; _i85 < _map85.Count; ++_i85)
                  {
                    string _key85;
                    string _val85;
                    _key85 = iprot.ReadString();
                    _val85 = iprot.ReadString();
                    PartitionSpecs[_key85] = _val85;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.String) { Source_db = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Source_table_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.String) { Dest_db = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.String) { Dest_table_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("exchange_partition_args");
        oprot.WriteStructBegin(struc);
        if (PartitionSpecs != null && __isset.partitionSpecs) {
          oprot.WriteFieldBegin(new TField("partitionSpecs", TType.Map, 1));
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, PartitionSpecs.Count));
          foreach (string _iter86 in PartitionSpecs.Keys)
          {
            oprot.WriteString(_iter86);
            oprot.WriteString(PartitionSpecs[_iter86]);
          }
          oprot.WriteMapEnd();
          oprot.WriteFieldEnd();
        }
        if (Source_db != null && __isset.source_db) {
          oprot.WriteFieldBegin(new TField("source_db", TType.String, 2));
          oprot.WriteString(Source_db);
          oprot.WriteFieldEnd();
        }
        if (Source_table_name != null && __isset.source_table_name) {
          oprot.WriteFieldBegin(new TField("source_table_name", TType.String, 3));
          oprot.WriteString(Source_table_name);
          oprot.WriteFieldEnd();
        }
        if (Dest_db != null && __isset.dest_db) {
          oprot.WriteFieldBegin(new TField("dest_db", TType.String, 4));
          oprot.WriteString(Dest_db);
          oprot.WriteFieldEnd();
        }
        if (Dest_table_name != null && __isset.dest_table_name) {
          oprot.WriteFieldBegin(new TField("dest_table_name", TType.String, 5));
          oprot.WriteString(Dest_table_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class exchange_partition_result : TBase
    {
      private Partition _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;
      private InvalidObjectException _o3;
      private InvalidInputException _o4;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public InvalidObjectException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidInputException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public exchange_partition_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new InvalidObjectException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidInputException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("exchange_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_by_name_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
      }

      public get_partition_by_name_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_by_name_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_by_name_result : TBase
    {
      private Partition _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public Partition Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partition_by_name_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Partition(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_by_name_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private short _max_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool max_parts;
      }

      public get_partitions_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 3));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_result : TBase
    {
      private List<Partition> _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list87 = iprot.ReadListBegin();
                  for (int _i87 = 0; _i87 < _list87.Count; ++_i87)
                  {
                    Partition _elem87;
                    _elem87 = new Partition();
                    _elem87.Read(iprot);
                    Success.Add(_elem87);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter88 in Success)
            {
              _iter88.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_with_auth_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private short _max_parts;
      private string _user_name;
      private List<string> _group_names;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }
      public string User_name { get { return _user_name; } set { __isset.user_name = true; this._user_name = value; } }
      public List<string> Group_names { get { return _group_names; } set { __isset.group_names = true; this._group_names = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool max_parts;
        public bool user_name;
        public bool group_names;
      }

      public get_partitions_with_auth_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.String) { User_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.List) {
                {
                  Group_names = new List<string>();
                  TList _list89 = iprot.ReadListBegin();
                  for (int _i89 = 0; _i89 < _list89.Count; ++_i89)
                  {
                    string _elem89;
                    _elem89 = iprot.ReadString();
                    Group_names.Add(_elem89);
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
        TStruct struc = new TStruct("get_partitions_with_auth_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 3));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        if (User_name != null && __isset.user_name) {
          oprot.WriteFieldBegin(new TField("user_name", TType.String, 4));
          oprot.WriteString(User_name);
          oprot.WriteFieldEnd();
        }
        if (Group_names != null && __isset.group_names) {
          oprot.WriteFieldBegin(new TField("group_names", TType.List, 5));
          oprot.WriteListBegin(new TList(TType.String, Group_names.Count));
          foreach (string _iter90 in Group_names)
          {
            oprot.WriteString(_iter90);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_with_auth_result : TBase
    {
      private List<Partition> _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_with_auth_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list91 = iprot.ReadListBegin();
                  for (int _i91 = 0; _i91 < _list91.Count; ++_i91)
                  {
                    Partition _elem91;
                    _elem91 = new Partition();
                    _elem91.Read(iprot);
                    Success.Add(_elem91);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_with_auth_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter92 in Success)
            {
              _iter92.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_names_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private short _max_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool max_parts;
      }

      public get_partition_names_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_names_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 3));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_names_result : TBase
    {
      private List<string> _success;
      private MetaException _o2;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o2;
      }

      public get_partition_names_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list93 = iprot.ReadListBegin();
                  for (int _i93 = 0; _i93 < _list93.Count; ++_i93)
                  {
                    string _elem93;
                    _elem93 = iprot.ReadString();
                    Success.Add(_elem93);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_names_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter94 in Success)
            {
              oprot.WriteString(_iter94);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 1));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_ps_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private short _max_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool max_parts;
      }

      public get_partitions_ps_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list95 = iprot.ReadListBegin();
                  for (int _i95 = 0; _i95 < _list95.Count; ++_i95)
                  {
                    string _elem95;
                    _elem95 = iprot.ReadString();
                    Part_vals.Add(_elem95);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_ps_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter96 in Part_vals)
          {
            oprot.WriteString(_iter96);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 4));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_ps_result : TBase
    {
      private List<Partition> _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_ps_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list97 = iprot.ReadListBegin();
                  for (int _i97 = 0; _i97 < _list97.Count; ++_i97)
                  {
                    Partition _elem97;
                    _elem97 = new Partition();
                    _elem97.Read(iprot);
                    Success.Add(_elem97);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_ps_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter98 in Success)
            {
              _iter98.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_ps_with_auth_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private short _max_parts;
      private string _user_name;
      private List<string> _group_names;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }
      public string User_name { get { return _user_name; } set { __isset.user_name = true; this._user_name = value; } }
      public List<string> Group_names { get { return _group_names; } set { __isset.group_names = true; this._group_names = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool max_parts;
        public bool user_name;
        public bool group_names;
      }

      public get_partitions_ps_with_auth_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list99 = iprot.ReadListBegin();
                  for (int _i99 = 0; _i99 < _list99.Count; ++_i99)
                  {
                    string _elem99;
                    _elem99 = iprot.ReadString();
                    Part_vals.Add(_elem99);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.String) { User_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 6:
              if (field.Type == TType.List) {
                {
                  Group_names = new List<string>();
                  TList _list100 = iprot.ReadListBegin();
                  for (int _i100 = 0; _i100 < _list100.Count; ++_i100)
                  {
                    string _elem100;
                    _elem100 = iprot.ReadString();
                    Group_names.Add(_elem100);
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
        TStruct struc = new TStruct("get_partitions_ps_with_auth_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter101 in Part_vals)
          {
            oprot.WriteString(_iter101);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 4));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        if (User_name != null && __isset.user_name) {
          oprot.WriteFieldBegin(new TField("user_name", TType.String, 5));
          oprot.WriteString(User_name);
          oprot.WriteFieldEnd();
        }
        if (Group_names != null && __isset.group_names) {
          oprot.WriteFieldBegin(new TField("group_names", TType.List, 6));
          oprot.WriteListBegin(new TList(TType.String, Group_names.Count));
          foreach (string _iter102 in Group_names)
          {
            oprot.WriteString(_iter102);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_ps_with_auth_result : TBase
    {
      private List<Partition> _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_ps_with_auth_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list103 = iprot.ReadListBegin();
                  for (int _i103 = 0; _i103 < _list103.Count; ++_i103)
                  {
                    Partition _elem103;
                    _elem103 = new Partition();
                    _elem103.Read(iprot);
                    Success.Add(_elem103);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_ps_with_auth_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter104 in Success)
            {
              _iter104.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_names_ps_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private short _max_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool max_parts;
      }

      public get_partition_names_ps_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list105 = iprot.ReadListBegin();
                  for (int _i105 = 0; _i105 < _list105.Count; ++_i105)
                  {
                    string _elem105;
                    _elem105 = iprot.ReadString();
                    Part_vals.Add(_elem105);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_names_ps_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter106 in Part_vals)
          {
            oprot.WriteString(_iter106);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 4));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_names_ps_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partition_names_ps_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list107 = iprot.ReadListBegin();
                  for (int _i107 = 0; _i107 < _list107.Count; ++_i107)
                  {
                    string _elem107;
                    _elem107 = iprot.ReadString();
                    Success.Add(_elem107);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_names_ps_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter108 in Success)
            {
              oprot.WriteString(_iter108);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_by_filter_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _filter;
      private short _max_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Filter { get { return _filter; } set { __isset.filter = true; this._filter = value; } }
      public short Max_parts { get { return _max_parts; } set { __isset.max_parts = true; this._max_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool filter;
        public bool max_parts;
      }

      public get_partitions_by_filter_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Filter = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.I16) { Max_parts = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_by_filter_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Filter != null && __isset.filter) {
          oprot.WriteFieldBegin(new TField("filter", TType.String, 3));
          oprot.WriteString(Filter);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_parts) {
          oprot.WriteFieldBegin(new TField("max_parts", TType.I16, 4));
          oprot.WriteI16(Max_parts);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_by_filter_result : TBase
    {
      private List<Partition> _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_by_filter_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list109 = iprot.ReadListBegin();
                  for (int _i109 = 0; _i109 < _list109.Count; ++_i109)
                  {
                    Partition _elem109;
                    _elem109 = new Partition();
                    _elem109.Read(iprot);
                    Success.Add(_elem109);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_by_filter_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter110 in Success)
            {
              _iter110.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_by_names_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _names;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Names { get { return _names; } set { __isset.names = true; this._names = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool names;
      }

      public get_partitions_by_names_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Names = new List<string>();
                  TList _list111 = iprot.ReadListBegin();
                  for (int _i111 = 0; _i111 < _list111.Count; ++_i111)
                  {
                    string _elem111;
                    _elem111 = iprot.ReadString();
                    Names.Add(_elem111);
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
        TStruct struc = new TStruct("get_partitions_by_names_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Names != null && __isset.names) {
          oprot.WriteFieldBegin(new TField("names", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Names.Count));
          foreach (string _iter112 in Names)
          {
            oprot.WriteString(_iter112);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partitions_by_names_result : TBase
    {
      private List<Partition> _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public List<Partition> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_partitions_by_names_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Partition>();
                  TList _list113 = iprot.ReadListBegin();
                  for (int _i113 = 0; _i113 < _list113.Count; ++_i113)
                  {
                    Partition _elem113;
                    _elem113 = new Partition();
                    _elem113.Read(iprot);
                    Success.Add(_elem113);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partitions_by_names_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Partition _iter114 in Success)
            {
              _iter114.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partition_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private Partition _new_part;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Partition New_part { get { return _new_part; } set { __isset.new_part = true; this._new_part = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool new_part;
      }

      public alter_partition_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { New_part = new Partition(); New_part.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_partition_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (New_part != null && __isset.new_part) {
          oprot.WriteFieldBegin(new TField("new_part", TType.Struct, 3));
          New_part.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partition_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_partition_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partitions_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<Partition> _new_parts;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<Partition> New_parts { get { return _new_parts; } set { __isset.new_parts = true; this._new_parts = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool new_parts;
      }

      public alter_partitions_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  New_parts = new List<Partition>();
                  TList _list115 = iprot.ReadListBegin();
                  for (int _i115 = 0; _i115 < _list115.Count; ++_i115)
                  {
                    Partition _elem115;
                    _elem115 = new Partition();
                    _elem115.Read(iprot);
                    New_parts.Add(_elem115);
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
        TStruct struc = new TStruct("alter_partitions_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (New_parts != null && __isset.new_parts) {
          oprot.WriteFieldBegin(new TField("new_parts", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.Struct, New_parts.Count));
          foreach (Partition _iter116 in New_parts)
          {
            _iter116.Write(oprot);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partitions_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_partitions_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_partitions_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partition_with_environment_context_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private Partition _new_part;
      private EnvironmentContext _environment_context;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Partition New_part { get { return _new_part; } set { __isset.new_part = true; this._new_part = value; } }
      public EnvironmentContext Environment_context { get { return _environment_context; } set { __isset.environment_context = true; this._environment_context = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool new_part;
        public bool environment_context;
      }

      public alter_partition_with_environment_context_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { New_part = new Partition(); New_part.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { Environment_context = new EnvironmentContext(); Environment_context.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_partition_with_environment_context_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (New_part != null && __isset.new_part) {
          oprot.WriteFieldBegin(new TField("new_part", TType.Struct, 3));
          New_part.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Environment_context != null && __isset.environment_context) {
          oprot.WriteFieldBegin(new TField("environment_context", TType.Struct, 4));
          Environment_context.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_partition_with_environment_context_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_partition_with_environment_context_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_partition_with_environment_context_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class rename_partition_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private List<string> _part_vals;
      private Partition _new_part;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public Partition New_part { get { return _new_part; } set { __isset.new_part = true; this._new_part = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool new_part;
      }

      public rename_partition_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Part_vals = new List<string>();
                  TList _list117 = iprot.ReadListBegin();
                  for (int _i117 = 0; _i117 < _list117.Count; ++_i117)
                  {
                    string _elem117;
                    _elem117 = iprot.ReadString();
                    Part_vals.Add(_elem117);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.Struct) { New_part = new Partition(); New_part.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("rename_partition_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter118 in Part_vals)
          {
            oprot.WriteString(_iter118);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (New_part != null && __isset.new_part) {
          oprot.WriteFieldBegin(new TField("new_part", TType.Struct, 4));
          New_part.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class rename_partition_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public rename_partition_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("rename_partition_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_has_valid_characters_args : TBase
    {
      private List<string> _part_vals;
      private bool _throw_exception;

      public List<string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public bool Throw_exception { get { return _throw_exception; } set { __isset.throw_exception = true; this._throw_exception = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool part_vals;
        public bool throw_exception;
      }

      public partition_name_has_valid_characters_args() { }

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
                  Part_vals = new List<string>();
                  TList _list119 = iprot.ReadListBegin();
                  for (int _i119 = 0; _i119 < _list119.Count; ++_i119)
                  {
                    string _elem119;
                    _elem119 = iprot.ReadString();
                    Part_vals.Add(_elem119);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Bool) { Throw_exception = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_has_valid_characters_args");
        oprot.WriteStructBegin(struc);
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.List, 1));
          oprot.WriteListBegin(new TList(TType.String, Part_vals.Count));
          foreach (string _iter120 in Part_vals)
          {
            oprot.WriteString(_iter120);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.throw_exception) {
          oprot.WriteFieldBegin(new TField("throw_exception", TType.Bool, 2));
          oprot.WriteBool(Throw_exception);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_has_valid_characters_result : TBase
    {
      private bool _success;
      private MetaException _o1;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public partition_name_has_valid_characters_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_has_valid_characters_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_config_value_args : TBase
    {
      private string _name;
      private string _defaultValue;

      public string Name { get { return _name; } set { __isset.name = true; this._name = value; } }
      public string DefaultValue { get { return _defaultValue; } set { __isset.defaultValue = true; this._defaultValue = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool name;
        public bool defaultValue;
      }

      public get_config_value_args() { }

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
              if (field.Type == TType.String) { DefaultValue = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_config_value_args");
        oprot.WriteStructBegin(struc);
        if (Name != null && __isset.name) {
          oprot.WriteFieldBegin(new TField("name", TType.String, 1));
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (DefaultValue != null && __isset.defaultValue) {
          oprot.WriteFieldBegin(new TField("defaultValue", TType.String, 2));
          oprot.WriteString(DefaultValue);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_config_value_result : TBase
    {
      private string _success;
      private ConfigValSecurityException _o1;

      public string Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public ConfigValSecurityException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_config_value_result() { }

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
            case 0:
              if (field.Type == TType.String) { Success = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new ConfigValSecurityException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_config_value_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.String, 0));
            oprot.WriteString(Success);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_to_vals_args : TBase
    {
      private string _part_name;

      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool part_name;
      }

      public partition_name_to_vals_args() { }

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
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_to_vals_args");
        oprot.WriteStructBegin(struc);
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 1));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_to_vals_result : TBase
    {
      private List<string> _success;
      private MetaException _o1;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public partition_name_to_vals_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list121 = iprot.ReadListBegin();
                  for (int _i121 = 0; _i121 < _list121.Count; ++_i121)
                  {
                    string _elem121;
                    _elem121 = iprot.ReadString();
                    Success.Add(_elem121);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_to_vals_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter122 in Success)
            {
              oprot.WriteString(_iter122);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_to_spec_args : TBase
    {
      private string _part_name;

      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool part_name;
      }

      public partition_name_to_spec_args() { }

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
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_to_spec_args");
        oprot.WriteStructBegin(struc);
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 1));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class partition_name_to_spec_result : TBase
    {
      private Dictionary<string, string> _success;
      private MetaException _o1;

      public Dictionary<string, string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public partition_name_to_spec_result() { }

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
            case 0:
              if (field.Type == TType.Map) {
                {
                  Success = new Dictionary<string, string>();
                  TMap _map123 = iprot.ReadMapBegin();
                  for (int _i123 = 0; _i123 < _map123.Count; ++_i123)
                  {
                    string _key123;
                    string _val123;
                    _key123 = iprot.ReadString();
                    _val123 = iprot.ReadString();
                    Success[_key123] = _val123;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("partition_name_to_spec_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Map, 0));
            oprot.WriteMapBegin(new TMap(TType.String, TType.String, Success.Count));
            foreach (string _iter124 in Success.Keys)
            {
              oprot.WriteString(_iter124);
              oprot.WriteString(Success[_iter124]);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class markPartitionForEvent_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private Dictionary<string, string> _part_vals;
      private PartitionEventType _eventType;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Dictionary<string, string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public PartitionEventType EventType { get { return _eventType; } set { __isset.eventType = true; this._eventType = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool eventType;
      }

      public markPartitionForEvent_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Map) {
                {
                  Part_vals = new Dictionary<string, string>();
                  TMap _map125 = iprot.ReadMapBegin();
                  for (int _i125 = 0; _i125 < _map125.Count; ++_i125)
                  {
                    string _key125;
                    string _val125;
                    _key125 = iprot.ReadString();
                    _val125 = iprot.ReadString();
                    Part_vals[_key125] = _val125;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I32) { EventType = (PartitionEventType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("markPartitionForEvent_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.Map, 3));
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Part_vals.Count));
          foreach (string _iter126 in Part_vals.Keys)
          {
            oprot.WriteString(_iter126);
            oprot.WriteString(Part_vals[_iter126]);
          }
          oprot.WriteMapEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.eventType) {
          oprot.WriteFieldBegin(new TField("eventType", TType.I32, 4));
          oprot.WriteI32((int)EventType);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class markPartitionForEvent_result : TBase
    {
      private MetaException _o1;
      private NoSuchObjectException _o2;
      private UnknownDBException _o3;
      private UnknownTableException _o4;
      private UnknownPartitionException _o5;
      private InvalidPartitionException _o6;

      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public UnknownTableException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }
      public UnknownPartitionException O5 { get { return _o5; } set { __isset.o5 = true; this._o5 = value; } }
      public InvalidPartitionException O6 { get { return _o6; } set { __isset.o6 = true; this._o6 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
        public bool o5;
        public bool o6;
      }

      public markPartitionForEvent_result() { }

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
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new UnknownTableException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.Struct) { O5 = new UnknownPartitionException(); O5.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 6:
              if (field.Type == TType.Struct) { O6 = new InvalidPartitionException(); O6.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("markPartitionForEvent_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o5) {
          if (O5 != null) {
            oprot.WriteFieldBegin(new TField("o5", TType.Struct, 5));
            O5.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o6) {
          if (O6 != null) {
            oprot.WriteFieldBegin(new TField("o6", TType.Struct, 6));
            O6.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class isPartitionMarkedForEvent_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private Dictionary<string, string> _part_vals;
      private PartitionEventType _eventType;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public Dictionary<string, string> Part_vals { get { return _part_vals; } set { __isset.part_vals = true; this._part_vals = value; } }
      public PartitionEventType EventType { get { return _eventType; } set { __isset.eventType = true; this._eventType = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_vals;
        public bool eventType;
      }

      public isPartitionMarkedForEvent_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Map) {
                {
                  Part_vals = new Dictionary<string, string>();
                  TMap _map127 = iprot.ReadMapBegin();
                  for (int _i127 = 0; _i127 < _map127.Count; ++_i127)
                  {
                    string _key127;
                    string _val127;
                    _key127 = iprot.ReadString();
                    _val127 = iprot.ReadString();
                    Part_vals[_key127] = _val127;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I32) { EventType = (PartitionEventType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("isPartitionMarkedForEvent_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_vals != null && __isset.part_vals) {
          oprot.WriteFieldBegin(new TField("part_vals", TType.Map, 3));
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Part_vals.Count));
          foreach (string _iter128 in Part_vals.Keys)
          {
            oprot.WriteString(_iter128);
            oprot.WriteString(Part_vals[_iter128]);
          }
          oprot.WriteMapEnd();
          oprot.WriteFieldEnd();
        }
        if (__isset.eventType) {
          oprot.WriteFieldBegin(new TField("eventType", TType.I32, 4));
          oprot.WriteI32((int)EventType);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class isPartitionMarkedForEvent_result : TBase
    {
      private bool _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;
      private UnknownDBException _o3;
      private UnknownTableException _o4;
      private UnknownPartitionException _o5;
      private InvalidPartitionException _o6;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public UnknownDBException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public UnknownTableException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }
      public UnknownPartitionException O5 { get { return _o5; } set { __isset.o5 = true; this._o5 = value; } }
      public InvalidPartitionException O6 { get { return _o6; } set { __isset.o6 = true; this._o6 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
        public bool o5;
        public bool o6;
      }

      public isPartitionMarkedForEvent_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new UnknownDBException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new UnknownTableException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.Struct) { O5 = new UnknownPartitionException(); O5.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 6:
              if (field.Type == TType.Struct) { O6 = new InvalidPartitionException(); O6.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("isPartitionMarkedForEvent_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o5) {
          if (O5 != null) {
            oprot.WriteFieldBegin(new TField("o5", TType.Struct, 5));
            O5.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o6) {
          if (O6 != null) {
            oprot.WriteFieldBegin(new TField("o6", TType.Struct, 6));
            O6.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_index_args : TBase
    {
      private Index _new_index;
      private Table _index_table;

      public Index New_index { get { return _new_index; } set { __isset.new_index = true; this._new_index = value; } }
      public Table Index_table { get { return _index_table; } set { __isset.index_table = true; this._index_table = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool new_index;
        public bool index_table;
      }

      public add_index_args() { }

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
              if (field.Type == TType.Struct) { New_index = new Index(); New_index.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { Index_table = new Table(); Index_table.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_index_args");
        oprot.WriteStructBegin(struc);
        if (New_index != null && __isset.new_index) {
          oprot.WriteFieldBegin(new TField("new_index", TType.Struct, 1));
          New_index.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Index_table != null && __isset.index_table) {
          oprot.WriteFieldBegin(new TField("index_table", TType.Struct, 2));
          Index_table.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class add_index_result : TBase
    {
      private Index _success;
      private InvalidObjectException _o1;
      private AlreadyExistsException _o2;
      private MetaException _o3;

      public Index Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public InvalidObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public AlreadyExistsException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
      }

      public add_index_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Index(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new InvalidObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new AlreadyExistsException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("add_index_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_index_args : TBase
    {
      private string _dbname;
      private string _base_tbl_name;
      private string _idx_name;
      private Index _new_idx;

      public string Dbname { get { return _dbname; } set { __isset.dbname = true; this._dbname = value; } }
      public string Base_tbl_name { get { return _base_tbl_name; } set { __isset.base_tbl_name = true; this._base_tbl_name = value; } }
      public string Idx_name { get { return _idx_name; } set { __isset.idx_name = true; this._idx_name = value; } }
      public Index New_idx { get { return _new_idx; } set { __isset.new_idx = true; this._new_idx = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool dbname;
        public bool base_tbl_name;
        public bool idx_name;
        public bool new_idx;
      }

      public alter_index_args() { }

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
              if (field.Type == TType.String) { Dbname = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Base_tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Idx_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { New_idx = new Index(); New_idx.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_index_args");
        oprot.WriteStructBegin(struc);
        if (Dbname != null && __isset.dbname) {
          oprot.WriteFieldBegin(new TField("dbname", TType.String, 1));
          oprot.WriteString(Dbname);
          oprot.WriteFieldEnd();
        }
        if (Base_tbl_name != null && __isset.base_tbl_name) {
          oprot.WriteFieldBegin(new TField("base_tbl_name", TType.String, 2));
          oprot.WriteString(Base_tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Idx_name != null && __isset.idx_name) {
          oprot.WriteFieldBegin(new TField("idx_name", TType.String, 3));
          oprot.WriteString(Idx_name);
          oprot.WriteFieldEnd();
        }
        if (New_idx != null && __isset.new_idx) {
          oprot.WriteFieldBegin(new TField("new_idx", TType.Struct, 4));
          New_idx.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class alter_index_result : TBase
    {
      private InvalidOperationException _o1;
      private MetaException _o2;

      public InvalidOperationException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool o1;
        public bool o2;
      }

      public alter_index_result() { }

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
              if (field.Type == TType.Struct) { O1 = new InvalidOperationException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("alter_index_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_index_by_name_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _index_name;
      private bool _deleteData;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Index_name { get { return _index_name; } set { __isset.index_name = true; this._index_name = value; } }
      public bool DeleteData { get { return _deleteData; } set { __isset.deleteData = true; this._deleteData = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool index_name;
        public bool deleteData;
      }

      public drop_index_by_name_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Index_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Bool) { DeleteData = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_index_by_name_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Index_name != null && __isset.index_name) {
          oprot.WriteFieldBegin(new TField("index_name", TType.String, 3));
          oprot.WriteString(Index_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.deleteData) {
          oprot.WriteFieldBegin(new TField("deleteData", TType.Bool, 4));
          oprot.WriteBool(DeleteData);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class drop_index_by_name_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public drop_index_by_name_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("drop_index_by_name_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_index_by_name_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _index_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Index_name { get { return _index_name; } set { __isset.index_name = true; this._index_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool index_name;
      }

      public get_index_by_name_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Index_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_index_by_name_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Index_name != null && __isset.index_name) {
          oprot.WriteFieldBegin(new TField("index_name", TType.String, 3));
          oprot.WriteString(Index_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_index_by_name_result : TBase
    {
      private Index _success;
      private MetaException _o1;
      private NoSuchObjectException _o2;

      public Index Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public NoSuchObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_index_by_name_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new Index(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new NoSuchObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_index_by_name_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_indexes_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private short _max_indexes;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public short Max_indexes { get { return _max_indexes; } set { __isset.max_indexes = true; this._max_indexes = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool max_indexes;
      }

      public get_indexes_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_indexes = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_indexes_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_indexes) {
          oprot.WriteFieldBegin(new TField("max_indexes", TType.I16, 3));
          oprot.WriteI16(Max_indexes);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_indexes_result : TBase
    {
      private List<Index> _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;

      public List<Index> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
      }

      public get_indexes_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Index>();
                  TList _list129 = iprot.ReadListBegin();
                  for (int _i129 = 0; _i129 < _list129.Count; ++_i129)
                  {
                    Index _elem129;
                    _elem129 = new Index();
                    _elem129.Read(iprot);
                    Success.Add(_elem129);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_indexes_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Index _iter130 in Success)
            {
              _iter130.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_index_names_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private short _max_indexes;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public short Max_indexes { get { return _max_indexes; } set { __isset.max_indexes = true; this._max_indexes = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool max_indexes;
      }

      public get_index_names_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I16) { Max_indexes = iprot.ReadI16(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_index_names_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.max_indexes) {
          oprot.WriteFieldBegin(new TField("max_indexes", TType.I16, 3));
          oprot.WriteI16(Max_indexes);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_index_names_result : TBase
    {
      private List<string> _success;
      private MetaException _o2;

      public List<string> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o2;
      }

      public get_index_names_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<string>();
                  TList _list131 = iprot.ReadListBegin();
                  for (int _i131 = 0; _i131 < _list131.Count; ++_i131)
                  {
                    string _elem131;
                    _elem131 = iprot.ReadString();
                    Success.Add(_elem131);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_index_names_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.String, Success.Count));
            foreach (string _iter132 in Success)
            {
              oprot.WriteString(_iter132);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 1));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class update_table_column_statistics_args : TBase
    {
      private ColumnStatistics _stats_obj;

      public ColumnStatistics Stats_obj { get { return _stats_obj; } set { __isset.stats_obj = true; this._stats_obj = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool stats_obj;
      }

      public update_table_column_statistics_args() { }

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
              if (field.Type == TType.Struct) { Stats_obj = new ColumnStatistics(); Stats_obj.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("update_table_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Stats_obj != null && __isset.stats_obj) {
          oprot.WriteFieldBegin(new TField("stats_obj", TType.Struct, 1));
          Stats_obj.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class update_table_column_statistics_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private InvalidObjectException _o2;
      private MetaException _o3;
      private InvalidInputException _o4;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidInputException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public update_table_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidInputException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("update_table_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class update_partition_column_statistics_args : TBase
    {
      private ColumnStatistics _stats_obj;

      public ColumnStatistics Stats_obj { get { return _stats_obj; } set { __isset.stats_obj = true; this._stats_obj = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool stats_obj;
      }

      public update_partition_column_statistics_args() { }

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
              if (field.Type == TType.Struct) { Stats_obj = new ColumnStatistics(); Stats_obj.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("update_partition_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Stats_obj != null && __isset.stats_obj) {
          oprot.WriteFieldBegin(new TField("stats_obj", TType.Struct, 1));
          Stats_obj.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class update_partition_column_statistics_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private InvalidObjectException _o2;
      private MetaException _o3;
      private InvalidInputException _o4;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public InvalidObjectException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public MetaException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidInputException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public update_partition_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new InvalidObjectException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new MetaException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidInputException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("update_partition_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_column_statistics_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _col_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Col_name { get { return _col_name; } set { __isset.col_name = true; this._col_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool col_name;
      }

      public get_table_column_statistics_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Col_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Col_name != null && __isset.col_name) {
          oprot.WriteFieldBegin(new TField("col_name", TType.String, 3));
          oprot.WriteString(Col_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_table_column_statistics_result : TBase
    {
      private ColumnStatistics _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;
      private InvalidInputException _o3;
      private InvalidObjectException _o4;

      public ColumnStatistics Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public InvalidInputException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidObjectException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public get_table_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new ColumnStatistics(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new InvalidInputException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidObjectException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_table_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_column_statistics_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;
      private string _col_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }
      public string Col_name { get { return _col_name; } set { __isset.col_name = true; this._col_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
        public bool col_name;
      }

      public get_partition_column_statistics_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.String) { Col_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        if (Col_name != null && __isset.col_name) {
          oprot.WriteFieldBegin(new TField("col_name", TType.String, 4));
          oprot.WriteString(Col_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_partition_column_statistics_result : TBase
    {
      private ColumnStatistics _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;
      private InvalidInputException _o3;
      private InvalidObjectException _o4;

      public ColumnStatistics Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public InvalidInputException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidObjectException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public get_partition_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new ColumnStatistics(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new InvalidInputException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidObjectException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_partition_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class delete_partition_column_statistics_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _part_name;
      private string _col_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Part_name { get { return _part_name; } set { __isset.part_name = true; this._part_name = value; } }
      public string Col_name { get { return _col_name; } set { __isset.col_name = true; this._col_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool part_name;
        public bool col_name;
      }

      public delete_partition_column_statistics_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Part_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.String) { Col_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("delete_partition_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Part_name != null && __isset.part_name) {
          oprot.WriteFieldBegin(new TField("part_name", TType.String, 3));
          oprot.WriteString(Part_name);
          oprot.WriteFieldEnd();
        }
        if (Col_name != null && __isset.col_name) {
          oprot.WriteFieldBegin(new TField("col_name", TType.String, 4));
          oprot.WriteString(Col_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class delete_partition_column_statistics_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;
      private InvalidObjectException _o3;
      private InvalidInputException _o4;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public InvalidObjectException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidInputException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public delete_partition_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new InvalidObjectException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidInputException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("delete_partition_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class delete_table_column_statistics_args : TBase
    {
      private string _db_name;
      private string _tbl_name;
      private string _col_name;

      public string Db_name { get { return _db_name; } set { __isset.db_name = true; this._db_name = value; } }
      public string Tbl_name { get { return _tbl_name; } set { __isset.tbl_name = true; this._tbl_name = value; } }
      public string Col_name { get { return _col_name; } set { __isset.col_name = true; this._col_name = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool db_name;
        public bool tbl_name;
        public bool col_name;
      }

      public delete_table_column_statistics_args() { }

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
              if (field.Type == TType.String) { Db_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Tbl_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.String) { Col_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("delete_table_column_statistics_args");
        oprot.WriteStructBegin(struc);
        if (Db_name != null && __isset.db_name) {
          oprot.WriteFieldBegin(new TField("db_name", TType.String, 1));
          oprot.WriteString(Db_name);
          oprot.WriteFieldEnd();
        }
        if (Tbl_name != null && __isset.tbl_name) {
          oprot.WriteFieldBegin(new TField("tbl_name", TType.String, 2));
          oprot.WriteString(Tbl_name);
          oprot.WriteFieldEnd();
        }
        if (Col_name != null && __isset.col_name) {
          oprot.WriteFieldBegin(new TField("col_name", TType.String, 3));
          oprot.WriteString(Col_name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class delete_table_column_statistics_result : TBase
    {
      private bool _success;
      private NoSuchObjectException _o1;
      private MetaException _o2;
      private InvalidObjectException _o3;
      private InvalidInputException _o4;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public NoSuchObjectException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }
      public MetaException O2 { get { return _o2; } set { __isset.o2 = true; this._o2 = value; } }
      public InvalidObjectException O3 { get { return _o3; } set { __isset.o3 = true; this._o3 = value; } }
      public InvalidInputException O4 { get { return _o4; } set { __isset.o4 = true; this._o4 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
        public bool o2;
        public bool o3;
        public bool o4;
      }

      public delete_table_column_statistics_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new NoSuchObjectException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Struct) { O2 = new MetaException(); O2.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { O3 = new InvalidObjectException(); O3.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              if (field.Type == TType.Struct) { O4 = new InvalidInputException(); O4.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("delete_table_column_statistics_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o2) {
          if (O2 != null) {
            oprot.WriteFieldBegin(new TField("o2", TType.Struct, 2));
            O2.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o3) {
          if (O3 != null) {
            oprot.WriteFieldBegin(new TField("o3", TType.Struct, 3));
            O3.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o4) {
          if (O4 != null) {
            oprot.WriteFieldBegin(new TField("o4", TType.Struct, 4));
            O4.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class create_role_args : TBase
    {
      private Role _role;

      public Role Role { get { return _role; } set { __isset.role = true; this._role = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool role;
      }

      public create_role_args() { }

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
              if (field.Type == TType.Struct) { Role = new Role(); Role.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("create_role_args");
        oprot.WriteStructBegin(struc);
        if (Role != null && __isset.role) {
          oprot.WriteFieldBegin(new TField("role", TType.Struct, 1));
          Role.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_privilege_set_args : TBase
    {
      private HiveObjectRef _hiveObject;
      private string _user_name;
      private List<string> _group_names;

      public HiveObjectRef HiveObject { get { return _hiveObject; } set { __isset.hiveObject = true; this._hiveObject = value; } }
      public string User_name { get { return _user_name; } set { __isset.user_name = true; this._user_name = value; } }
      public List<string> Group_names { get { return _group_names; } set { __isset.group_names = true; this._group_names = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool hiveObject;
        public bool user_name;
        public bool group_names;
      }

      public get_privilege_set_args() { }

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
              if (field.Type == TType.Struct) { HiveObject = new HiveObjectRef(); HiveObject.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { User_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  Group_names = new List<string>();
                  TList _list133 = iprot.ReadListBegin();
                  for (int _i133 = 0; _i133 < _list133.Count; ++_i133)
                  {
                    string _elem133;
                    _elem133 = iprot.ReadString();
                    Group_names.Add(_elem133);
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
        TStruct struc = new TStruct("get_privilege_set_args");
        oprot.WriteStructBegin(struc);
        if (HiveObject != null && __isset.hiveObject) {
          oprot.WriteFieldBegin(new TField("hiveObject", TType.Struct, 1));
          HiveObject.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (User_name != null && __isset.user_name) {
          oprot.WriteFieldBegin(new TField("user_name", TType.String, 2));
          oprot.WriteString(User_name);
          oprot.WriteFieldEnd();
        }
        if (Group_names != null && __isset.group_names) {
          oprot.WriteFieldBegin(new TField("group_names", TType.List, 3));
          oprot.WriteListBegin(new TList(TType.String, Group_names.Count));
          foreach (string _iter134 in Group_names)
          {
            oprot.WriteString(_iter134);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class get_privilege_set_result : TBase
    {
      private PrincipalPrivilegeSet _success;
      private MetaException _o1;

      public PrincipalPrivilegeSet Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public get_privilege_set_result() { }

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
            case 0:
              if (field.Type == TType.Struct) { Success = new PrincipalPrivilegeSet(); Success.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("get_privilege_set_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.Struct, 0));
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class list_privileges_args : TBase
    {
      private string _principal_name;
      private PrincipalType _principal_type;
      private HiveObjectRef _hiveObject;

      public string Principal_name { get { return _principal_name; } set { __isset.principal_name = true; this._principal_name = value; } }
      public PrincipalType Principal_type { get { return _principal_type; } set { __isset.principal_type = true; this._principal_type = value; } }
      public HiveObjectRef HiveObject { get { return _hiveObject; } set { __isset.hiveObject = true; this._hiveObject = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool principal_name;
        public bool principal_type;
        public bool hiveObject;
      }

      public list_privileges_args() { }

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
              if (field.Type == TType.String) { Principal_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Principal_type = (PrincipalType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) { HiveObject = new HiveObjectRef(); HiveObject.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("list_privileges_args");
        oprot.WriteStructBegin(struc);
        if (Principal_name != null && __isset.principal_name) {
          oprot.WriteFieldBegin(new TField("principal_name", TType.String, 1));
          oprot.WriteString(Principal_name);
          oprot.WriteFieldEnd();
        }
        if (__isset.principal_type) {
          oprot.WriteFieldBegin(new TField("principal_type", TType.I32, 2));
          oprot.WriteI32((int)Principal_type);
          oprot.WriteFieldEnd();
        }
        if (HiveObject != null && __isset.hiveObject) {
          oprot.WriteFieldBegin(new TField("hiveObject", TType.Struct, 3));
          HiveObject.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class list_privileges_result : TBase
    {
      private List<HiveObjectPrivilege> _success;
      private MetaException _o1;

      public List<HiveObjectPrivilege> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public list_privileges_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<HiveObjectPrivilege>();
                  TList _list135 = iprot.ReadListBegin();
                  for (int _i135 = 0; _i135 < _list135.Count; ++_i135)
                  {
                    HiveObjectPrivilege _elem135;
                    _elem135 = new HiveObjectPrivilege();
                    _elem135.Read(iprot);
                    Success.Add(_elem135);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("list_privileges_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (HiveObjectPrivilege _iter136 in Success)
            {
              _iter136.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class grant_privileges_args : TBase
    {
      private PrivilegeBag _privileges;

      public PrivilegeBag Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool privileges;
      }

      public grant_privileges_args() { }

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
              if (field.Type == TType.Struct) { Privileges = new PrivilegeBag(); Privileges.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("grant_privileges_args");
        oprot.WriteStructBegin(struc);
        if (Privileges != null && __isset.privileges) {
          oprot.WriteFieldBegin(new TField("privileges", TType.Struct, 1));
          Privileges.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class grant_privileges_result : TBase
    {
      private bool _success;
      private MetaException _o1;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public grant_privileges_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("grant_privileges_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class revoke_privileges_args : TBase
    {
      private PrivilegeBag _privileges;

      public PrivilegeBag Privileges { get { return _privileges; } set { __isset.privileges = true; this._privileges = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool privileges;
      }

      public revoke_privileges_args() { }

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
              if (field.Type == TType.Struct) { Privileges = new PrivilegeBag(); Privileges.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("revoke_privileges_args");
        oprot.WriteStructBegin(struc);
        if (Privileges != null && __isset.privileges) {
          oprot.WriteFieldBegin(new TField("privileges", TType.Struct, 1));
          Privileges.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class revoke_privileges_result : TBase
    {
      private bool _success;
      private MetaException _o1;

      public bool Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public revoke_privileges_result() { }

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
            case 0:
              if (field.Type == TType.Bool) { Success = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("revoke_privileges_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          oprot.WriteFieldBegin(new TField("success", TType.Bool, 0));
          oprot.WriteBool(Success);
          oprot.WriteFieldEnd();
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    // The rest of set_ugi_args (its Write and Isset are in ThriftHiveMetastore.TokenStructs.cs) and of list_roles_result (ThriftHiveMetastore.RoleStructs.cs).
    [Serializable]
    public partial class set_ugi_args : TBase
    {
      private string _user_name;
      private List<string> _group_names;

      public string User_name { get { return _user_name; } set { __isset.user_name = true; this._user_name = value; } }
      public List<string> Group_names { get { return _group_names; } set { __isset.group_names = true; this._group_names = value; } }

      public Isset __isset;

      public set_ugi_args() { }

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
              if (field.Type == TType.String) { User_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.List) {
                {
                  Group_names = new List<string>();
                  TList _list137 = iprot.ReadListBegin();
                  for (int _i137 = 0; _i137 < _list137.Count; ++_i137)
                  {
                    string _elem137;
                    _elem137 = iprot.ReadString();
                    Group_names.Add(_elem137);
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


    }

    public partial class list_roles_result : TBase
    {

      public List<Role> Success { get { return _success; } set { __isset.success = true; this._success = value; } }
      public MetaException O1 { get { return _o1; } set { __isset.o1 = true; this._o1 = value; } }

      [Serializable]
      public struct Isset {
        public bool success;
        public bool o1;
      }

      public list_roles_result() { }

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
            case 0:
              if (field.Type == TType.List) {
                {
                  Success = new List<Role>();
                  TList _list139 = iprot.ReadListBegin();
                  for (int _i139 = 0; _i139 < _list139.Count; ++_i139)
                  {
                    Role _elem139;
                    _elem139 = new Role();
                    _elem139.Read(iprot);
                    Success.Add(_elem139);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) { O1 = new MetaException(); O1.Read(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("list_roles_result");
        oprot.WriteStructBegin(struc);
        if (this.__isset.success) {
          if (Success != null) {
            oprot.WriteFieldBegin(new TField("success", TType.List, 0));
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (Role _iter140 in Success)
            {
              _iter140.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.o1) {
          if (O1 != null) {
            oprot.WriteFieldBegin(new TField("o1", TType.Struct, 1));
            O1.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    public partial class Client
    {
      public void send_get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partitions_with_auth", TMessageType.Call, seqid_));
        get_partitions_with_auth_args args = new get_partitions_with_auth_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Max_parts = max_parts;
        args.User_name = user_name;
        args.Group_names = group_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Partition> recv_get_partitions_with_auth()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_with_auth_result result = new get_partitions_with_auth_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partitions_with_auth failed: unknown result");
      }

      public List<string> get_partition_names(string db_name, string tbl_name, short max_parts)
      {
        send_get_partition_names(db_name, tbl_name, max_parts);
        return recv_get_partition_names();
      }

      public void send_get_partition_names(string db_name, string tbl_name, short max_parts)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partition_names", TMessageType.Call, seqid_));
        get_partition_names_args args = new get_partition_names_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_partition_names()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_names_result result = new get_partition_names_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partition_names failed: unknown result");
      }

      public List<Partition> get_partitions_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        send_get_partitions_ps(db_name, tbl_name, part_vals, max_parts);
        return recv_get_partitions_ps();
      }

      public void send_get_partitions_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partitions_ps", TMessageType.Call, seqid_));
        get_partitions_ps_args args = new get_partitions_ps_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Partition> recv_get_partitions_ps()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_ps_result result = new get_partitions_ps_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partitions_ps failed: unknown result");
      }

      public List<Partition> get_partitions_ps_with_auth(string db_name, string tbl_name, List<string> part_vals, short max_parts, string user_name, List<string> group_names)
      {
        send_get_partitions_ps_with_auth(db_name, tbl_name, part_vals, max_parts, user_name, group_names);
        return recv_get_partitions_ps_with_auth();
      }

      public void send_get_partitions_ps_with_auth(string db_name, string tbl_name, List<string> part_vals, short max_parts, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partitions_ps_with_auth", TMessageType.Call, seqid_));
        get_partitions_ps_with_auth_args args = new get_partitions_ps_with_auth_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Max_parts = max_parts;
        args.User_name = user_name;
        args.Group_names = group_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Partition> recv_get_partitions_ps_with_auth()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_ps_with_auth_result result = new get_partitions_ps_with_auth_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partitions_ps_with_auth failed: unknown result");
      }

      public List<string> get_partition_names_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        send_get_partition_names_ps(db_name, tbl_name, part_vals, max_parts);
        return recv_get_partition_names_ps();
      }

      public void send_get_partition_names_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partition_names_ps", TMessageType.Call, seqid_));
        get_partition_names_ps_args args = new get_partition_names_ps_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_partition_names_ps()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_names_ps_result result = new get_partition_names_ps_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partition_names_ps failed: unknown result");
      }

      public List<Partition> get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts)
      {
        send_get_partitions_by_filter(db_name, tbl_name, filter, max_parts);
        return recv_get_partitions_by_filter();
      }

      public void send_get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partitions_by_filter", TMessageType.Call, seqid_));
        get_partitions_by_filter_args args = new get_partitions_by_filter_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Filter = filter;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Partition> recv_get_partitions_by_filter()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_by_filter_result result = new get_partitions_by_filter_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partitions_by_filter failed: unknown result");
      }

      public List<Partition> get_partitions_by_names(string db_name, string tbl_name, List<string> names)
      {
        send_get_partitions_by_names(db_name, tbl_name, names);
        return recv_get_partitions_by_names();
      }

      public void send_get_partitions_by_names(string db_name, string tbl_name, List<string> names)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partitions_by_names", TMessageType.Call, seqid_));
        get_partitions_by_names_args args = new get_partitions_by_names_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Names = names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Partition> recv_get_partitions_by_names()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_by_names_result result = new get_partitions_by_names_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partitions_by_names failed: unknown result");
      }

      public void alter_partition(string db_name, string tbl_name, Partition new_part)
      {
        send_alter_partition(db_name, tbl_name, new_part);
        recv_alter_partition();
      }

      public void send_alter_partition(string db_name, string tbl_name, Partition new_part)
      {
        oprot_.WriteMessageBegin(new TMessage("alter_partition", TMessageType.Call, seqid_));
        alter_partition_args args = new alter_partition_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.New_part = new_part;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_alter_partition()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_partition_result result = new alter_partition_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      public void alter_partitions(string db_name, string tbl_name, List<Partition> new_parts)
      {
        send_alter_partitions(db_name, tbl_name, new_parts);
        recv_alter_partitions();
      }

      public void send_alter_partitions(string db_name, string tbl_name, List<Partition> new_parts)
      {
        oprot_.WriteMessageBegin(new TMessage("alter_partitions", TMessageType.Call, seqid_));
        alter_partitions_args args = new alter_partitions_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.New_parts = new_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_alter_partitions()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_partitions_result result = new alter_partitions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      public void alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context)
      {
        send_alter_partition_with_environment_context(db_name, tbl_name, new_part, environment_context);
        recv_alter_partition_with_environment_context();
      }

      public void send_alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context)
      {
        oprot_.WriteMessageBegin(new TMessage("alter_partition_with_environment_context", TMessageType.Call, seqid_));
        alter_partition_with_environment_context_args args = new alter_partition_with_environment_context_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.New_part = new_part;
        args.Environment_context = environment_context;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_alter_partition_with_environment_context()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_partition_with_environment_context_result result = new alter_partition_with_environment_context_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      public void rename_partition(string db_name, string tbl_name, List<string> part_vals, Partition new_part)
      {
        send_rename_partition(db_name, tbl_name, part_vals, new_part);
        recv_rename_partition();
      }

      public void send_rename_partition(string db_name, string tbl_name, List<string> part_vals, Partition new_part)
      {
        oprot_.WriteMessageBegin(new TMessage("rename_partition", TMessageType.Call, seqid_));
        rename_partition_args args = new rename_partition_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.New_part = new_part;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_rename_partition()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        rename_partition_result result = new rename_partition_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      public bool partition_name_has_valid_characters(List<string> part_vals, bool throw_exception)
      {
        send_partition_name_has_valid_characters(part_vals, throw_exception);
        return recv_partition_name_has_valid_characters();
      }

      public void send_partition_name_has_valid_characters(List<string> part_vals, bool throw_exception)
      {
        oprot_.WriteMessageBegin(new TMessage("partition_name_has_valid_characters", TMessageType.Call, seqid_));
        partition_name_has_valid_characters_args args = new partition_name_has_valid_characters_args();
        args.Part_vals = part_vals;
        args.Throw_exception = throw_exception;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_partition_name_has_valid_characters()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        partition_name_has_valid_characters_result result = new partition_name_has_valid_characters_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "partition_name_has_valid_characters failed: unknown result");
      }

      public string get_config_value(string name, string defaultValue)
      {
        send_get_config_value(name, defaultValue);
        return recv_get_config_value();
      }

      public void send_get_config_value(string name, string defaultValue)
      {
        oprot_.WriteMessageBegin(new TMessage("get_config_value", TMessageType.Call, seqid_));
        get_config_value_args args = new get_config_value_args();
        args.Name = name;
        args.DefaultValue = defaultValue;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public string recv_get_config_value()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_config_value_result result = new get_config_value_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_config_value failed: unknown result");
      }

      public List<string> partition_name_to_vals(string part_name)
      {
        send_partition_name_to_vals(part_name);
        return recv_partition_name_to_vals();
      }

      public void send_partition_name_to_vals(string part_name)
      {
        oprot_.WriteMessageBegin(new TMessage("partition_name_to_vals", TMessageType.Call, seqid_));
        partition_name_to_vals_args args = new partition_name_to_vals_args();
        args.Part_name = part_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_partition_name_to_vals()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        partition_name_to_vals_result result = new partition_name_to_vals_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "partition_name_to_vals failed: unknown result");
      }

      public Dictionary<string, string> partition_name_to_spec(string part_name)
      {
        send_partition_name_to_spec(part_name);
        return recv_partition_name_to_spec();
      }

      public void send_partition_name_to_spec(string part_name)
      {
        oprot_.WriteMessageBegin(new TMessage("partition_name_to_spec", TMessageType.Call, seqid_));
        partition_name_to_spec_args args = new partition_name_to_spec_args();
        args.Part_name = part_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Dictionary<string, string> recv_partition_name_to_spec()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        partition_name_to_spec_result result = new partition_name_to_spec_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "partition_name_to_spec failed: unknown result");
      }

      public void markPartitionForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType)
      {
        send_markPartitionForEvent(db_name, tbl_name, part_vals, eventType);
        recv_markPartitionForEvent();
      }

      public void send_markPartitionForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType)
      {
        oprot_.WriteMessageBegin(new TMessage("markPartitionForEvent", TMessageType.Call, seqid_));
        markPartitionForEvent_args args = new markPartitionForEvent_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.EventType = eventType;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_markPartitionForEvent()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        markPartitionForEvent_result result = new markPartitionForEvent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        if (result.__isset.o4) {
          throw result.O4;
        }
        if (result.__isset.o5) {
          throw result.O5;
        }
        if (result.__isset.o6) {
          throw result.O6;
        }
        return;
      }

      public bool isPartitionMarkedForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType)
      {
        send_isPartitionMarkedForEvent(db_name, tbl_name, part_vals, eventType);
        return recv_isPartitionMarkedForEvent();
      }

      public void send_isPartitionMarkedForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType)
      {
        oprot_.WriteMessageBegin(new TMessage("isPartitionMarkedForEvent", TMessageType.Call, seqid_));
        isPartitionMarkedForEvent_args args = new isPartitionMarkedForEvent_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.EventType = eventType;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_isPartitionMarkedForEvent()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        isPartitionMarkedForEvent_result result = new isPartitionMarkedForEvent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        if (result.__isset.o4) {
          throw result.O4;
        }
        if (result.__isset.o5) {
          throw result.O5;
        }
        if (result.__isset.o6) {
          throw result.O6;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "isPartitionMarkedForEvent failed: unknown result");
      }

      public Index add_index(Index new_index, Table index_table)
      {
        send_add_index(new_index, index_table);
        return recv_add_index();
      }

      public void send_add_index(Index new_index, Table index_table)
      {
        oprot_.WriteMessageBegin(new TMessage("add_index", TMessageType.Call, seqid_));
        add_index_args args = new add_index_args();
        args.New_index = new_index;
        args.Index_table = index_table;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Index recv_add_index()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        add_index_result result = new add_index_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "add_index failed: unknown result");
      }

      public void alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx)
      {
        send_alter_index(dbname, base_tbl_name, idx_name, new_idx);
        recv_alter_index();
      }

      public void send_alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx)
      {
        oprot_.WriteMessageBegin(new TMessage("alter_index", TMessageType.Call, seqid_));
        alter_index_args args = new alter_index_args();
        args.Dbname = dbname;
        args.Base_tbl_name = base_tbl_name;
        args.Idx_name = idx_name;
        args.New_idx = new_idx;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

    }

    public partial class Processor
    {
      public void revoke_privileges_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        revoke_privileges_args args = new revoke_privileges_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        revoke_privileges_result result = new revoke_privileges_result();
        try {
          result.Success = iface_.revoke_privileges(args.Privileges);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new TMessage("revoke_privileges", TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void set_ugi_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        set_ugi_args args = new set_ugi_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        set_ugi_result result = new set_ugi_result();
        try {
          result.Success = iface_.set_ugi(args.User_name, args.Group_names);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new TMessage("set_ugi", TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_delegation_token_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        get_delegation_token_args args = new get_delegation_token_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_delegation_token_result result = new get_delegation_token_result();
        try {
          result.Success = iface_.get_delegation_token(args.Token_owner, args.Renewer_kerberos_principal_name);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new TMessage("get_delegation_token", TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void renew_delegation_token_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        renew_delegation_token_args args = new renew_delegation_token_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        renew_delegation_token_result result = new renew_delegation_token_result();
        try {
          result.Success = iface_.renew_delegation_token(args.Token_str_form);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new TMessage("renew_delegation_token", TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void cancel_delegation_token_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        cancel_delegation_token_args args = new cancel_delegation_token_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        cancel_delegation_token_result result = new cancel_delegation_token_result();
        try {
          iface_.cancel_delegation_token(args.Token_str_form);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new TMessage("cancel_delegation_token", TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }
  }
}
