using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace thrift012.org.apache.hadoop.hive.service
{

  /**
   * To be used by clients of the actual hive server. All methods may throw HiveServerExceptions.
   */
  public class ThriftHive {
    public class Client : thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Client, ThriftHive.Iface
    {
      public Client(Thrift.Protocol.TProtocol prot)
      : this(prot, prot)
      {

      }
public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
: base(iprot, oprot)
{
}

public void execute(string query)
{
  send_execute(query);
  recv_execute();
}

public void send_execute(string query)
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("execute", Thrift.Protocol.TMessageType.Call, seqid_));
  execute_args args = new execute_args();
  args.Query = query;
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public void recv_execute()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  execute_result result = new execute_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.ex) {
    throw result.Ex;
  }
  return;
}

public string fetchOne()
{
  send_fetchOne();
  return recv_fetchOne();
}

public void send_fetchOne()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchOne", Thrift.Protocol.TMessageType.Call, seqid_));
  fetchOne_args args = new fetchOne_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public string recv_fetchOne()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  fetchOne_result result = new fetchOne_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "fetchOne failed: unknown result");
}

public System.Collections.Generic.List<string> fetchN(int numRows)
{
  send_fetchN(numRows);
  return recv_fetchN();
}

public void send_fetchN(int numRows)
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchN", Thrift.Protocol.TMessageType.Call, seqid_));
  fetchN_args args = new fetchN_args();
  args.NumRows = numRows;
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public System.Collections.Generic.List<string> recv_fetchN()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  fetchN_result result = new fetchN_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "fetchN failed: unknown result");
}

public System.Collections.Generic.List<string> fetchAll()
{
  send_fetchAll();
  return recv_fetchAll();
}

public void send_fetchAll()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchAll", Thrift.Protocol.TMessageType.Call, seqid_));
  fetchAll_args args = new fetchAll_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public System.Collections.Generic.List<string> recv_fetchAll()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  fetchAll_result result = new fetchAll_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "fetchAll failed: unknown result");
}

public thrift012.org.apache.hadoop.hive.metastore.api.Schema getSchema()
{
  send_getSchema();
  return recv_getSchema();
}

public void send_getSchema()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSchema", Thrift.Protocol.TMessageType.Call, seqid_));
  getSchema_args args = new getSchema_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public thrift012.org.apache.hadoop.hive.metastore.api.Schema recv_getSchema()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  getSchema_result result = new getSchema_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSchema failed: unknown result");
}

public thrift012.org.apache.hadoop.hive.metastore.api.Schema getThriftSchema()
{
  send_getThriftSchema();
  return recv_getThriftSchema();
}

public void send_getThriftSchema()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getThriftSchema", Thrift.Protocol.TMessageType.Call, seqid_));
  getThriftSchema_args args = new getThriftSchema_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public thrift012.org.apache.hadoop.hive.metastore.api.Schema recv_getThriftSchema()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  getThriftSchema_result result = new getThriftSchema_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getThriftSchema failed: unknown result");
}

public HiveClusterStatus getClusterStatus()
{
  send_getClusterStatus();
  return recv_getClusterStatus();
}

public void send_getClusterStatus()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getClusterStatus", Thrift.Protocol.TMessageType.Call, seqid_));
  getClusterStatus_args args = new getClusterStatus_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public HiveClusterStatus recv_getClusterStatus()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  getClusterStatus_result result = new getClusterStatus_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getClusterStatus failed: unknown result");
}

public thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan getQueryPlan()
{
  send_getQueryPlan();
  return recv_getQueryPlan();
}

public void send_getQueryPlan()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getQueryPlan", Thrift.Protocol.TMessageType.Call, seqid_));
  getQueryPlan_args args = new getQueryPlan_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan recv_getQueryPlan()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  getQueryPlan_result result = new getQueryPlan_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  if (result.__isset.success) {
    return result.Success;
  }
  if (result.__isset.ex) {
    throw result.Ex;
  }
  throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getQueryPlan failed: unknown result");
}

public void clean()
{
  send_clean();
  recv_clean();
}

public void send_clean()
{
  oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("clean", Thrift.Protocol.TMessageType.Call, seqid_));
  clean_args args = new clean_args();
  args.Write(oprot_);
  oprot_.WriteMessageEnd();
  oprot_.Transport.Flush();
}

public void recv_clean()
{
  Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
  if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
    iprot_.ReadMessageEnd();
    throw x;
  }
  clean_result result = new clean_result();
  result.Read(iprot_);
  iprot_.ReadMessageEnd();
  return;
}

    }
    public class Processor : thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Processor, Thrift.TProcessor {
      public Processor(Iface iface)
      : base(iface)
      {
        iface_ = iface;
        processMap_["execute"] = execute_Process;
        processMap_["fetchOne"] = fetchOne_Process;
        processMap_["fetchN"] = fetchN_Process;
        processMap_["fetchAll"] = fetchAll_Process;
        processMap_["getSchema"] = getSchema_Process;
        processMap_["getThriftSchema"] = getThriftSchema_Process;
        processMap_["getClusterStatus"] = getClusterStatus_Process;
        processMap_["getQueryPlan"] = getQueryPlan_Process;
        processMap_["clean"] = clean_Process;
      }

      private Iface iface_;

      new public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        }
        catch (System.IO.IOException) {
          return false;
        }
        return true;
      }

      public void execute_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        execute_args args = new execute_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        execute_result result = new execute_result();
        try {
          iface_.execute(args.Query);
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("execute", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void fetchOne_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        fetchOne_args args = new fetchOne_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        fetchOne_result result = new fetchOne_result();
        try {
          result.Success = iface_.fetchOne();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchOne", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void fetchN_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        fetchN_args args = new fetchN_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        fetchN_result result = new fetchN_result();
        try {
          result.Success = iface_.fetchN(args.NumRows);
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchN", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void fetchAll_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        fetchAll_args args = new fetchAll_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        fetchAll_result result = new fetchAll_result();
        try {
          result.Success = iface_.fetchAll();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("fetchAll", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void getSchema_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSchema_args args = new getSchema_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSchema_result result = new getSchema_result();
        try {
          result.Success = iface_.getSchema();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSchema", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void getThriftSchema_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getThriftSchema_args args = new getThriftSchema_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getThriftSchema_result result = new getThriftSchema_result();
        try {
          result.Success = iface_.getThriftSchema();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getThriftSchema", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void getClusterStatus_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getClusterStatus_args args = new getClusterStatus_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getClusterStatus_result result = new getClusterStatus_result();
        try {
          result.Success = iface_.getClusterStatus();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getClusterStatus", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void getQueryPlan_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getQueryPlan_args args = new getQueryPlan_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getQueryPlan_result result = new getQueryPlan_result();
        try {
          result.Success = iface_.getQueryPlan();
        } catch (HiveServerException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getQueryPlan", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void clean_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        clean_args args = new clean_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        clean_result result = new clean_result();
        iface_.clean();
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("clean", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class execute_args : TBase
    {
      private string _query;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool query;
      }

      public string Query
      {
        get
        {
          return _query;
        }
        set
        {
          __isset.query = true;
          this._query = value;
        }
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
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                Query = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("execute_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Query != null && __isset.query) {
          field.Name = "query";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Query);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("execute_args(");
        __sb.Append("Query: ");
        __sb.Append(Query);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class execute_result : TBase
    {
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool ex;
      }

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("execute_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("execute_result(");
        __sb.Append("Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchOne_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchOne_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchOne_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchOne_result : TBase
    {
      private string _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public string Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.String) {
                Success = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchOne_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Success);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchOne_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchN_args : TBase
    {
      private int _numRows;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool numRows;
      }

      public int NumRows
      {
        get
        {
          return _numRows;
        }
        set
        {
          __isset.numRows = true;
          this._numRows = value;
        }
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
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                NumRows = iprot.ReadI32();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchN_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.numRows) {
          field.Name = "numRows";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NumRows);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchN_args(");
        __sb.Append("NumRows: ");
        __sb.Append(NumRows);
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchN_result : TBase
    {
      private List<string> _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public List<string> Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  Success = new List<string>();
                  Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                  for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                  {
                    string _elem2;
                    _elem2 = iprot.ReadString();
                    Success.Add(_elem2);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchN_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success.Count));
              foreach (string _iter3 in Success)
              {
                oprot.WriteString(_iter3);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchN_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchAll_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchAll_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchAll_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class fetchAll_result : TBase
    {
      private List<string> _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public List<string> Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  Success = new List<string>();
                  Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    string _elem6;
                    _elem6 = iprot.ReadString();
                    Success.Add(_elem6);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("fetchAll_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success.Count));
              foreach (string _iter7 in Success)
              {
                oprot.WriteString(_iter7);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("fetchAll_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getSchema_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSchema_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getSchema_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getSchema_result : TBase
    {
      private thrift012.org.apache.hadoop.hive.metastore.api.Schema _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public thrift012.org.apache.hadoop.hive.metastore.api.Schema Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new thrift012.org.apache.hadoop.hive.metastore.api.Schema();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSchema_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getSchema_result(");
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getThriftSchema_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getThriftSchema_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getThriftSchema_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getThriftSchema_result : TBase
    {
      private thrift012.org.apache.hadoop.hive.metastore.api.Schema _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public thrift012.org.apache.hadoop.hive.metastore.api.Schema Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new thrift012.org.apache.hadoop.hive.metastore.api.Schema();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getThriftSchema_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getThriftSchema_result(");
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getClusterStatus_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getClusterStatus_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getClusterStatus_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getClusterStatus_result : TBase
    {
      private HiveClusterStatus _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public HiveClusterStatus Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new HiveClusterStatus();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getClusterStatus_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getClusterStatus_result(");
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getQueryPlan_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getQueryPlan_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getQueryPlan_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class getQueryPlan_result : TBase
    {
      private thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan _success;
      private HiveServerException _ex;

      public Isset __isset;
      #if !SILVERLIGHT
      [Serializable]
      #endif
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan Success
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

      public HiveServerException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new HiveServerException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getQueryPlan_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        } else if (this.__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getQueryPlan_result(");
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
        __sb.Append(",Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class clean_args : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("clean_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("clean_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    #if !SILVERLIGHT
    [Serializable]
    #endif
    public class clean_result : TBase
    {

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
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("clean_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("clean_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    public interface Iface : thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.Iface {
      void execute(string query);
      string fetchOne();
      List<string> fetchN(int numRows);
      List<string> fetchAll();
      thrift012.org.apache.hadoop.hive.metastore.api.Schema getSchema();
      thrift012.org.apache.hadoop.hive.metastore.api.Schema getThriftSchema();
      HiveClusterStatus getClusterStatus();
      thrift012.org.apache.hadoop.hive.ql.plan.api.QueryPlan getQueryPlan();
      void clean();
    }

  }
}
