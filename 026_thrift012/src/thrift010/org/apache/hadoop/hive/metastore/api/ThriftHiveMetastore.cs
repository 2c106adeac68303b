/*
 * Implements the blocking client side of a Thrift metastore service, one remote operation at a
 * time. Each public operation calls its send_ method, which writes a Call message holding the
 * operation name, seqid_ and an args struct, then flushes the transport. It then calls its recv_
 * method, which reads the reply and unpacks a result struct. The recv_ method returns the success
 * value, throws the first declared exception slot that is set, or throws a TApplicationException.
 * Every method shares the iprot_, oprot_ and seqid_ members held by the base client, so each send
 * must be paired with its own recv before the next call starts.
 */
using System.Collections.Generic;

namespace thrift010.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
    public partial class Client : thrift010.com.facebook.fb303.FacebookService.Client, Iface {
      /// <summary>
      /// Uses one protocol object for both directions, for example over a single duplex transport,
      /// by chaining to the two-protocol constructor with the same argument twice.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot)
      : this(prot, prot)
      {
      }

      /// <summary>
      /// Hands both protocols to the base client, which keeps them as iprot_ and oprot_ together
      /// with the seqid_ stamped on every outgoing header; no other state is introduced here.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      : base(iprot, oprot)
      {
      }

      /// <summary>
      /// Returns only after the reply has been read, so the caller sees either normal completion or
      /// the exception raised by recv_create_database.
      /// </summary>
      public void create_database(Database database)
      {
        send_create_database(database);
        recv_create_database();
      }

      public void send_create_database(Database database)
      {
        // The message name is what the receiving side dispatches on, so this string must equal the
        // service operation name exactly; seqid_ is copied into the header as it stands at the
        // time of the call.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_database", Thrift.Protocol.TMessageType.Call, seqid_));
        create_database_args args = new create_database_args();
        args.Database = database;
        // The args struct is serialized between WriteMessageBegin and WriteMessageEnd; writing it
        // outside that bracket would leave a malformed message on the wire.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes any buffered request bytes out; without it a buffering transport could
        // keep the request while the following recv blocks waiting for a reply that was never
        // triggered.
        oprot_.Transport.Flush();
      }

      public void recv_create_database()
      {
        // Reads whatever message arrives next, without comparing its name or sequence id to the
        // request, which is why calls on one client must not interleave.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed reply carries a TApplicationException body instead of a result
        // struct, so it is decoded with TApplicationException.Read rather than
        // create_database_result.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before throwing so the input protocol is left at the start
          // of the next message and the client can still be used.
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_database_result result = new create_database_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Declared exception slots are tested in fixed order o1, o2, o3; if a reply had several
        // set, only the first in that order would be thrown.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        // For a void operation a result with no exception slot set is the success case, so there
        // is no MissingResult branch here.
        return;
      }

      /// <summary>
      /// Sends the database name and returns the Database object from the reply, or throws one of
      /// the two declared exceptions.
      /// </summary>
      public Database get_database(string name)
      {
        send_get_database(name);
        return recv_get_database();
      }

      public void send_get_database(string name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_database", Thrift.Protocol.TMessageType.Call, seqid_));
        get_database_args args = new get_database_args();
        args.Name = name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Database recv_get_database()
      {
        // Same reply handling as recv_create_database, extended with a success slot that is
        // checked before any exception slot.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_database_result result = new get_database_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A reply whose success field is marked as set is returned at once, without looking at the
        // exception slots.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        // Reached when the result struct carried neither a value nor a known exception, for
        // instance an empty result; the MissingResult type lets callers tell this apart from
        // declared failures.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_database failed: unknown result");
      }

      /// <summary>
      /// The two flags travel to the server unchanged; this client attaches no meaning to them and
      /// returns only once the reply has been read.
      /// </summary>
      public void drop_database(string name, bool deleteData, bool cascade)
      {
        send_drop_database(name, deleteData, cascade);
        recv_drop_database();
      }

      public void send_drop_database(string name, bool deleteData, bool cascade)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_database", Thrift.Protocol.TMessageType.Call, seqid_));
        // Each argument is copied into the matching args field; the setters are assumed to mark
        // their field as present so that Write includes it.
        drop_database_args args = new drop_database_args();
        args.Name = name;
        args.DeleteData = deleteData;
        args.Cascade = cascade;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Void reply with three declared exception slots, checked o1 then o2 then o3 before
      /// returning normally.
      /// </summary>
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
      /// The pattern string is sent unchanged; no matching or validation happens on the client
      /// side.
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
        // Returns the list exactly as deserialized by result.Read; the only declared failure for
        // this operation is o1.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_databases failed: unknown result");
      }

      /// <summary>
      /// Lists every database name without any filter argument.
      /// </summary>
      public List<string> get_all_databases()
      {
        send_get_all_databases();
        return recv_get_all_databases();
      }

      public void send_get_all_databases()
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_all_databases", Thrift.Protocol.TMessageType.Call, seqid_));
        // The args struct has no fields, yet it is still written so the message body contains a
        // valid, empty struct as the protocol expects.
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
        // The success list is returned as soon as it is marked set, with o1 as the only other
        // outcome before MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_all_databases failed: unknown result");
      }

      /// <summary>
      /// Sends the database name together with the replacement Database object; the reply carries
      /// no value, only possible exceptions.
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

      /// <summary>
      /// Only slots o1 and o2 exist for this operation, so a reply with neither set counts as
      /// success.
      /// </summary>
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
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      /// <summary>
      /// Type here resolves to a type in this namespace rather than System.Type, because the System
      /// namespace itself is not imported.
      /// </summary>
      public Type get_type(string name)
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

      /// <summary>
      /// Returns the Type from the reply if present, else throws o1 or o2, else MissingResult.
      /// </summary>
      public Type recv_get_type()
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
      /// Returns the boolean carried in the reply, so false is a normal answer and not an error.
      /// </summary>
      public bool create_type(Type type)
      {
        send_create_type(type);
        return recv_create_type();
      }

      public void send_create_type(Type type)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_type", Thrift.Protocol.TMessageType.Call, seqid_));
        create_type_args args = new create_type_args();
        args.Type = type;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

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
        // The check is on the isset flag, not on the value: a success field holding false is
        // returned as false, and only an unset field falls through to the exception checks.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        // This operation has three declared exception slots before the MissingResult fallback.
        if (result.__isset.o3) {
          throw result.O3;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "create_type failed: unknown result");
      }

      /// <summary>
      /// The argument is a string, not a Type object, and the boolean reply is handled like
      /// create_type's.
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
        // As with create_type, a set success flag returns the stored bool whatever its value.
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
      /// Returns a dictionary keyed by string whose values are Type objects, exactly as read from
      /// the reply.
      /// </summary>
      public Dictionary<string, Type> get_type_all(string name)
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

      public Dictionary<string, Type> recv_get_type_all()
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
        if (result.__isset.success) {
          return result.Success;
        }
        // Only exception slot o2 is consulted for this operation; a reply with neither success nor
        // o2 set ends in MissingResult.
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_type_all failed: unknown result");
      }

      /// <summary>
      /// Sends a database name and a table name and returns a list of FieldSchema entries.
      /// </summary>
      public List<FieldSchema> get_fields(string db_name, string table_name)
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

      public List<FieldSchema> recv_get_fields()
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
        // Success first, then o1, o2 and o3 in that order, then MissingResult.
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
      /// Same argument shape and reply handling as get_fields; only the message name and the args
      /// and result types differ.
      /// </summary>
      public List<FieldSchema> get_schema(string db_name, string table_name)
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

      public List<FieldSchema> recv_get_schema()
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
        // The list from the reply is returned unchanged; three declared exception slots follow
        // before the MissingResult fallback.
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
      /// Sends a whole Table object; the call has no return value and up to four declared exception
      /// slots.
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
        // Four slots, o1 through o4, are checked in order; if none is set the table creation
        // counts as successful.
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
      /// Same as create_table but also sends an EnvironmentContext alongside the table, in its own
      /// args field.
      /// </summary>
      public void create_table_with_environment_context(Table tbl, EnvironmentContext environment_context)
      {
        send_create_table_with_environment_context(tbl, environment_context);
        recv_create_table_with_environment_context();
      }

      public void send_create_table_with_environment_context(Table tbl, EnvironmentContext environment_context)
      {
        // The longer message name is a separate operation on the wire, so the server handles it
        // apart from plain create_table.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("create_table_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
        create_table_with_environment_context_args args = new create_table_with_environment_context_args();
        args.Tbl = tbl;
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
        // Reply handling matches recv_create_table, with the same four exception slots in the same
        // order.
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
      /// Sends database name, table name and the deleteData flag unchanged; nothing is returned on
      /// success.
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
        // This operation uses slots o1 and o3 only; there is no o2 check, so a reply with neither
        // of them set returns normally.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        return;
      }

      /// <summary>
      /// The pattern is sent as given and the matching names come back as a list of strings.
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
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_tables failed: unknown result");
      }

      /// <summary>
      /// Lists the table names of one database; the only argument is the database name.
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
        // Success then o1, the only declared exception, then MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_all_tables failed: unknown result");
      }

      /// <summary>
      /// Fetches one Table by database name and table name.
      /// </summary>
      public Table get_table(string dbname, string tbl_name)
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

      public Table recv_get_table()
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
        // A set success slot returns the Table object; otherwise o1 or o2 is thrown, else
        // MissingResult.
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
      /// Fetches several Table objects in one round trip by passing a list of names.
      /// </summary>
      public List<Table> get_table_objects_by_name(string dbname, List<string> tbl_names)
      {
        send_get_table_objects_by_name(dbname, tbl_names);
        return recv_get_table_objects_by_name();
      }

      public void send_get_table_objects_by_name(string dbname, List<string> tbl_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_objects_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
        get_table_objects_by_name_args args = new get_table_objects_by_name_args();
        args.Dbname = dbname;
        // The list reference is stored in args and serialized when Write runs below, so changes to
        // the list after send returns do not affect the request already sent.
        args.Tbl_names = tbl_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Table> recv_get_table_objects_by_name()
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
        // Returns the list of Table objects from the reply; three declared exception slots follow
        // before MissingResult.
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
      /// max_tables is a 16-bit short, so the caller can pass only values from -32768 to 32767; it
      /// is sent as is.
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
        // The limit is copied into the args struct without any range check on the client side.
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
        // Success list first, then o1, o2, o3, then MissingResult.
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
      /// Sends the database and table names along with a replacement Table object; the reply
      /// carries no value.
      /// </summary>
      public void alter_table(string dbname, string tbl_name, Table new_tbl)
      {
        send_alter_table(dbname, tbl_name, new_tbl);
        recv_alter_table();
      }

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

      public void recv_alter_table()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_table_result result = new alter_table_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Two declared exception slots; a reply with neither set is treated as success.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      /// <summary>
      /// Same as alter_table but also sends an EnvironmentContext, under its own operation name,
      /// and then reads the reply through recv_alter_table_with_environment_context.
      /// </summary>
      public void alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context)
      {
        send_alter_table_with_environment_context(dbname, tbl_name, new_tbl, environment_context);
        recv_alter_table_with_environment_context();
      }

      public void send_alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context)
      {
        // Header, four args fields, end marker and flush follow the same order as every other send
        // method, so the paired recv can read the reply that follows.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
        alter_table_with_environment_context_args args = new alter_table_with_environment_context_args();
        args.Dbname = dbname;
        args.Tbl_name = tbl_name;
        args.New_tbl = new_tbl;
        args.Environment_context = environment_context;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

    }
  }
}
