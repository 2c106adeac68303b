/*
 * Synchronous client for the metastore's remote calls: each public operation writes a call message
 * named after itself to the output protocol, flushes it, then blocks while it reads the reply from
 * the input protocol. Each operation is split into a send_ half, which copies the parameters into
 * a matching args struct and writes it, and a recv_ half, which reads the matching result struct
 * and turns it into a return value or a thrown exception. All calls on one Client share the
 * inherited oprot_, iprot_ and seqid_, so calls on one instance must run one at a time, with each
 * send followed by its own recv. A reply marked as an Exception message is rethrown as
 * TApplicationException before any result struct is read.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace thrift012.org.apache.hadoop.hive.metastore.api
{
  public partial class ThriftHiveMetastore {
    public partial class Client : thrift012.com.facebook.fb303.FacebookService.Client, ThriftHiveMetastore.Iface
    {
      /// <summary>
      /// Passes the same protocol object as both input and output, so requests and replies travel
      /// over one transport. This suits a plain bidirectional socket-style transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// The base client keeps these as iprot_ and oprot_, which every send_ and recv_ method below
      /// reads from or writes to.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) : base(iprot, oprot)
      {
      }

      /// <summary>
      /// One blocking round trip. It returns normally only when the reply is a normal message whose
      /// result struct has none of o1, o2 or o3 set.
      /// </summary>
      public void create_database(Database database)
      {
        // The call must be fully written and flushed before recv_ starts reading, because recv_
        // blocks until reply bytes arrive.
        send_create_database(database);
        recv_create_database();
      }

      public void send_create_database(Database database)
      {
        // The message name is the key the server dispatches on, so it must equal the operation
        // name exactly. seqid_ is sent as it stands, and none of the methods here change it.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_database", Thrift.Protocol.TMessageType.Call, seqid_));
        create_database_args args = new create_database_args();
        args.Database = database;
        // Only the fields set on the args struct are serialised, between the message begin and end
        // markers.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flush pushes any buffered call bytes onto the wire. Without it the request could sit in
        // the transport buffer while the following recv_ waits for a reply that never comes.
        oprot_.Transport.Flush();
      }

      public void recv_create_database()
      {
        // The reply header's Name and SeqID are not compared with the call. A reply is assumed to
        // answer the most recent send on this client, which is why calls must not interleave.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed reply carries a TApplicationException in place of the result struct,
        // for example when the server does not recognise the method name.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message end is read before throwing so that the input protocol stays aligned on
          // message boundaries for the next call.
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_database_result result = new create_database_result();
        // The result struct records in __isset which of its fields were present in the reply, and
        // the checks below test only those flags.
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Declared exceptions are tested in field order o1, o2, o3, and the first one set is
        // thrown. For example, a reply with both o1 and o3 set throws O1, and O3 is never seen.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        // For a void operation, a result with no exception field set means the call succeeded.
        return;
      }

      /// <summary>
      /// Returns the Database the server sends back for the given name. Declared failures arrive as
      /// O1 or O2.
      /// </summary>
      public Database get_database(string name)
      {
        send_get_database(name);
        return recv_get_database();
      }

      public void send_get_database(string name)
      {
        // Same framing as every call: message begin with name, Call type and seqid_, then the args
        // struct, then the end marker and a flush.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_database", Thrift.Protocol.TMessageType.Call, seqid_));
        get_database_args args = new get_database_args();
        args.Name = name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Database recv_get_database()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // Read only after ruling out an Exception message, since otherwise the bytes hold a
        // TApplicationException rather than this struct.
        get_database_result result = new get_database_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // success is checked before any exception flag. If a reply has both success and o1 set,
        // the value is returned and the exception is dropped.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        // A reply with neither a value nor a declared exception is reported as MissingResult, so
        // the caller never receives a default or null value that was never sent.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_database failed: unknown result");
      }

      /// <summary>
      /// deleteData and cascade are forwarded unchanged. The client does no validation of their
      /// combination; the server alone decides what they mean.
      /// </summary>
      public void drop_database(string name, bool deleteData, bool cascade)
      {
        send_drop_database(name, deleteData, cascade);
        recv_drop_database();
      }

      /// <summary>
      /// All three parameters become fields of one args struct, written in a single message.
      /// </summary>
      public void send_drop_database(string name, bool deleteData, bool cascade)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_database", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_database_args args = new drop_database_args();
        args.Name = name;
        args.DeleteData = deleteData;
        args.Cascade = cascade;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_drop_database()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_database_result result = new drop_database_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Three exception slots are checked in order, and with none set the drop counts as done.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        return;
      }

      /// <summary>
      /// Sends the pattern unchanged and returns the server's list of names. Only o1 is a declared
      /// failure for this call.
      /// </summary>
      public List<string> get_databases(string pattern)
      {
        send_get_databases(pattern);
        return recv_get_databases();
      }

      public void send_get_databases(string pattern)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_databases", Thrift.Protocol.TMessageType.Call, seqid_));
        get_databases_args args = new get_databases_args();
        args.Pattern = pattern;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Only o1 is examined. A reply carrying neither success nor o1 ends in MissingResult.
      /// </summary>
      public List<string> recv_get_databases()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_databases_result result = new get_databases_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_databases failed: unknown result");
      }

      /// <summary>
      /// Takes no parameters, but it still uses the full call/reply exchange.
      /// </summary>
      public List<string> get_all_databases()
      {
        send_get_all_databases();
        return recv_get_all_databases();
      }

      public void send_get_all_databases()
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_all_databases", Thrift.Protocol.TMessageType.Call, seqid_));
        // The args struct has no fields set, yet it is still written so that the message body is a
        // valid, empty struct the server can read.
        get_all_databases_args args = new get_all_databases_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_all_databases()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_all_databases_result result = new get_all_databases_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Same order as the other value-returning calls: the value first, then o1, then
        // MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_all_databases failed: unknown result");
      }

      /// <summary>
      /// Replaces the stored definition for dbname with db. Declared failures are O1 or O2.
      /// </summary>
      public void alter_database(string dbname, Database db)
      {
        send_alter_database(dbname, db);
        recv_alter_database();
      }

      public void send_alter_database(string dbname, Database db)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_database", Thrift.Protocol.TMessageType.Call, seqid_));
        alter_database_args args = new alter_database_args();
        args.Dbname = dbname;
        args.Db = db;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_alter_database()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_database_result result = new alter_database_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Only o1 and o2 are checked here. With neither set, the alteration counts as successful.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      /// <summary>
      /// Returns the metastore Type named by name. The return type is the fully qualified metastore
      /// Type, not System.Type.
      /// </summary>
      public thrift012.org.apache.hadoop.hive.metastore.api.Type get_type(string name)
      {
        send_get_type(name);
        return recv_get_type();
      }

      public void send_get_type(string name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_type", Thrift.Protocol.TMessageType.Call, seqid_));
        get_type_args args = new get_type_args();
        args.Name = name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public thrift012.org.apache.hadoop.hive.metastore.api.Type recv_get_type()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_type_result result = new get_type_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value is taken before any exception flag, and then o1 and o2 are tried in that
        // order.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_type failed: unknown result");
      }

      /// <summary>
      /// Unlike create_database, this call returns a bool from the server, so it has a success
      /// field as well as three exception slots.
      /// </summary>
      public bool create_type(thrift012.org.apache.hadoop.hive.metastore.api.Type type)
      {
        send_create_type(type);
        return recv_create_type();
      }

      public void send_create_type(thrift012.org.apache.hadoop.hive.metastore.api.Type type)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_type", Thrift.Protocol.TMessageType.Call, seqid_));
        create_type_args args = new create_type_args();
        args.Type = type;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The bool comes only from a set success flag. A false value is a real answer from the
      /// server, while an unset flag leads to an exception.
      /// </summary>
      public bool recv_create_type()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_type_result result = new create_type_result();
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
        // Reached when the server sent none of success, o1, o2 or o3.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "create_type failed: unknown result");
      }

      /// <summary>
      /// Here the parameter named type is a plain string, unlike create_type, which takes a Type
      /// object.
      /// </summary>
      public bool drop_type(string type)
      {
        send_drop_type(type);
        return recv_drop_type();
      }

      public void send_drop_type(string type)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_type", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_type_args args = new drop_type_args();
        args.Type = type;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same pattern as recv_create_type, with two exception slots instead of three.
      /// </summary>
      public bool recv_drop_type()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_type_result result = new drop_type_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_type failed: unknown result");
      }

      /// <summary>
      /// Returns a dictionary keyed by string for the given name. Its contents are whatever the
      /// server sends.
      /// </summary>
      public Dictionary<string, thrift012.org.apache.hadoop.hive.metastore.api.Type> get_type_all(string name)
      {
        send_get_type_all(name);
        return recv_get_type_all();
      }

      public void send_get_type_all(string name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_type_all", Thrift.Protocol.TMessageType.Call, seqid_));
        get_type_all_args args = new get_type_all_args();
        args.Name = name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Dictionary<string, thrift012.org.apache.hadoop.hive.metastore.api.Type> recv_get_type_all()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_type_all_result result = new get_type_all_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // This result is checked for success and then only o2. No o1 flag is examined for this
        // call.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_type_all failed: unknown result");
      }

      /// <summary>
      /// Takes a database name and a table name and returns the list of FieldSchema entries the
      /// server reports for them.
      /// </summary>
      public List<thrift012.org.apache.hadoop.hive.metastore.api.FieldSchema> get_fields(string db_name, string table_name)
      {
        send_get_fields(db_name, table_name);
        return recv_get_fields();
      }

      public void send_get_fields(string db_name, string table_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_fields", Thrift.Protocol.TMessageType.Call, seqid_));
        get_fields_args args = new get_fields_args();
        args.Db_name = db_name;
        args.Table_name = table_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<thrift012.org.apache.hadoop.hive.metastore.api.FieldSchema> recv_get_fields()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_fields_result result = new get_fields_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value comes first, then o1, o2 and o3 in order. The first set flag decides the
        // outcome.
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_fields failed: unknown result");
      }

      /// <summary>
      /// Same arguments and return type as get_fields, but it sends the get_schema message name, so
      /// the server dispatches it to a different handler.
      /// </summary>
      public List<thrift012.org.apache.hadoop.hive.metastore.api.FieldSchema> get_schema(string db_name, string table_name)
      {
        send_get_schema(db_name, table_name);
        return recv_get_schema();
      }

      public void send_get_schema(string db_name, string table_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_schema", Thrift.Protocol.TMessageType.Call, seqid_));
        get_schema_args args = new get_schema_args();
        args.Db_name = db_name;
        args.Table_name = table_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Identical decoding to recv_get_fields apart from the result struct type and the message
      /// text used for MissingResult.
      /// </summary>
      public List<thrift012.org.apache.hadoop.hive.metastore.api.FieldSchema> recv_get_schema()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_schema_result result = new get_schema_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_schema failed: unknown result");
      }

      /// <summary>
      /// Void call with four declared exception slots, more than any other operation here.
      /// </summary>
      public void create_table(Table tbl)
      {
        send_create_table(tbl);
        recv_create_table();
      }

      public void send_create_table(Table tbl)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_table", Thrift.Protocol.TMessageType.Call, seqid_));
        create_table_args args = new create_table_args();
        args.Tbl = tbl;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_create_table()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_table_result result = new create_table_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Four flags are checked in order o1 to o4. For example, if only o4 is set, O4 is thrown
        // after the first three checks find nothing.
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
        return;
      }

      /// <summary>
      /// Like create_table, but it also sends an EnvironmentContext alongside the table.
      /// </summary>
      public void create_table_with_environment_context(Table tbl, EnvironmentContext environment_context)
      {
        send_create_table_with_environment_context(tbl, environment_context);
        recv_create_table_with_environment_context();
      }

      public void send_create_table_with_environment_context(Table tbl, EnvironmentContext environment_context)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_table_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
        create_table_with_environment_context_args args = new create_table_with_environment_context_args();
        args.Tbl = tbl;
        // The context is one more field in the args struct. The two arguments are written together
        // in one message.
        args.Environment_context = environment_context;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_create_table_with_environment_context()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_table_with_environment_context_result result = new create_table_with_environment_context_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Same four-slot check as recv_create_table.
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
        return;
      }

      /// <summary>
      /// Drops one table, given a database name and a table name. deleteData is forwarded
      /// unchanged.
      /// </summary>
      public void drop_table(string dbname, string name, bool deleteData)
      {
        send_drop_table(dbname, name, deleteData);
        recv_drop_table();
      }

      public void send_drop_table(string dbname, string name, bool deleteData)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_table", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_table_args args = new drop_table_args();
        args.Dbname = dbname;
        args.Name = name;
        args.DeleteData = deleteData;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_drop_table()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_table_result result = new drop_table_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Only o1 and o3 are examined. With neither set, the drop counts as successful.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        return;
      }

      /// <summary>
      /// The drop_table parameters plus an EnvironmentContext, all sent in one args struct.
      /// </summary>
      public void drop_table_with_environment_context(string dbname, string name, bool deleteData, EnvironmentContext environment_context)
      {
        send_drop_table_with_environment_context(dbname, name, deleteData, environment_context);
        recv_drop_table_with_environment_context();
      }

      public void send_drop_table_with_environment_context(string dbname, string name, bool deleteData, EnvironmentContext environment_context)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_table_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_table_with_environment_context_args args = new drop_table_with_environment_context_args();
        args.Dbname = dbname;
        args.Name = name;
        args.DeleteData = deleteData;
        args.Environment_context = environment_context;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public void recv_drop_table_with_environment_context()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_table_with_environment_context_result result = new drop_table_with_environment_context_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Same o1-then-o3 check as recv_drop_table.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        return;
      }

      /// <summary>
      /// Sends the database name and pattern unchanged and returns the list of names from the
      /// server.
      /// </summary>
      public List<string> get_tables(string db_name, string pattern)
      {
        send_get_tables(db_name, pattern);
        return recv_get_tables();
      }

      public void send_get_tables(string db_name, string pattern)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_tables", Thrift.Protocol.TMessageType.Call, seqid_));
        get_tables_args args = new get_tables_args();
        args.Db_name = db_name;
        args.Pattern = pattern;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_tables()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_tables_result result = new get_tables_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value comes first, then o1. Otherwise the result is MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_tables failed: unknown result");
      }

      /// <summary>
      /// Like get_tables without a pattern. Only the database name is sent.
      /// </summary>
      public List<string> get_all_tables(string db_name)
      {
        send_get_all_tables(db_name);
        return recv_get_all_tables();
      }

      public void send_get_all_tables(string db_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_all_tables", Thrift.Protocol.TMessageType.Call, seqid_));
        get_all_tables_args args = new get_all_tables_args();
        args.Db_name = db_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_all_tables()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_all_tables_result result = new get_all_tables_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Same decoding as recv_get_tables.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_all_tables failed: unknown result");
      }

      /// <summary>
      /// Returns the Table object for dbname and tbl_name. Declared failures are O1 or O2.
      /// </summary>
      public thrift012.org.apache.hadoop.hive.metastore.api.Table get_table(string dbname, string tbl_name)
      {
        send_get_table(dbname, tbl_name);
        return recv_get_table();
      }

      public void send_get_table(string dbname, string tbl_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table", Thrift.Protocol.TMessageType.Call, seqid_));
        get_table_args args = new get_table_args();
        args.Dbname = dbname;
        args.Tbl_name = tbl_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public thrift012.org.apache.hadoop.hive.metastore.api.Table recv_get_table()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_table_result result = new get_table_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value is checked first, then o1 and o2 in order.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_table failed: unknown result");
      }

      /// <summary>
      /// Sends the whole list of table names in one call and returns the list of Table objects the
      /// server replies with.
      /// </summary>
      public List<thrift012.org.apache.hadoop.hive.metastore.api.Table> get_table_objects_by_name(string dbname, List<string> tbl_names)
      {
        send_get_table_objects_by_name(dbname, tbl_names);
        return recv_get_table_objects_by_name();
      }

      public void send_get_table_objects_by_name(string dbname, List<string> tbl_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_objects_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
        get_table_objects_by_name_args args = new get_table_objects_by_name_args();
        args.Dbname = dbname;
        // The list is handed to the args struct as given. Its contents, including an empty list,
        // are forwarded without checks.
        args.Tbl_names = tbl_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<thrift012.org.apache.hadoop.hive.metastore.api.Table> recv_get_table_objects_by_name()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_table_objects_by_name_result result = new get_table_objects_by_name_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value comes first, then o1, o2 and o3.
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_table_objects_by_name failed: unknown result");
      }

      /// <summary>
      /// max_tables is a 16-bit short, so only values from -32768 to 32767 can be expressed. The
      /// client does not interpret it; the server decides how it limits the result.
      /// </summary>
      public List<string> get_table_names_by_filter(string dbname, string filter, short max_tables)
      {
        send_get_table_names_by_filter(dbname, filter, max_tables);
        return recv_get_table_names_by_filter();
      }

      public void send_get_table_names_by_filter(string dbname, string filter, short max_tables)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_names_by_filter", Thrift.Protocol.TMessageType.Call, seqid_));
        get_table_names_by_filter_args args = new get_table_names_by_filter_args();
        args.Dbname = dbname;
        args.Filter = filter;
        // The short is stored in the args struct unchanged, with no clamping or conversion on the
        // client side.
        args.Max_tables = max_tables;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_table_names_by_filter()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_table_names_by_filter_result result = new get_table_names_by_filter_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The value comes first, then o1, o2 and o3, and otherwise MissingResult.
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_table_names_by_filter failed: unknown result");
      }

      /// <summary>
      /// Replaces the table tbl_name in dbname with new_tbl in one send/receive round trip.
      /// </summary>
      public void alter_table(string dbname, string tbl_name, Table new_tbl)
      {
        send_alter_table(dbname, tbl_name, new_tbl);
        recv_alter_table();
      }

      /// <summary>
      /// All three parameters go into one args struct and are written in a single call message,
      /// framed like every other send_ method.
      /// </summary>
      public void send_alter_table(string dbname, string tbl_name, Table new_tbl)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table", Thrift.Protocol.TMessageType.Call, seqid_));
        alter_table_args args = new alter_table_args();
        args.Dbname = dbname;
        args.Tbl_name = tbl_name;
        args.New_tbl = new_tbl;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }
    }

  }
}
