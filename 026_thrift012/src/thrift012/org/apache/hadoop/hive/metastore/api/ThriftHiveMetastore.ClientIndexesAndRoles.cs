/*
 * Client-side blocking calls for the metastore's index, column-statistics, role and privilege
 * operations, carried over Thrift protocols. Most operations X here are a wrapper that calls
 * send_X and then recv_X. send_X copies the parameters into an X_args struct, writes it to oprot_
 * as a Call message tagged with seqid_, and flushes. recv_X reads the next message from iprot_. It
 * rethrows a server-side TApplicationException, or else reads the X_result struct and returns
 * Success, throws the first declared exception that is set, or throws MissingResult. All methods
 * share one iprot_/oprot_ pair and replies are taken in stream order, so each send must be
 * followed by its own recv before another call starts on the same client.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace thrift012.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
    public partial class Client : thrift012.com.facebook.fb303.FacebookService.Client, Iface {
       /// <summary>
       /// Receives the reply to an alter_index call; it must run right after the matching send,
       /// because it consumes whatever message comes next on iprot_. The operation has no return
       /// value, so a normal return means the server reported neither O1 nor O2.
       /// </summary>
       public void recv_alter_index()
      {
        // Reads the reply header. Only its Type is inspected; this method does not check the name
        // and sequence id, so pairing depends on call order alone.
        TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed message means the server failed before producing a typed result, and
        // its body is a TApplicationException rather than an alter_index_result.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          // Ends the message before throwing so the input protocol is left at a message boundary,
          // and a later call can still read its own reply cleanly.
          iprot_.ReadMessageEnd();
          throw x;
        }
        // The result struct holds one optional field per declared outcome, and Read sets the
        // matching __isset flag for each field present in the reply.
        alter_index_result result = new alter_index_result();
        result.Read(iprot_);
        // The message is closed before any outcome is acted on, so throwing O1 or O2 below does
        // not leave unread bytes in the stream.
        iprot_.ReadMessageEnd();
        // O1 is tested before O2, so if a reply carried both, only O1 is thrown.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        // Reached only when no declared exception was set; a void result with nothing set is
        // success, unlike the methods below that require a Success field.
        return;
      }

      /// <summary>
      /// Drops an index by database, table and index name in one blocking round trip, returning the
      /// server's boolean answer or throwing what recv_drop_index_by_name throws.
      /// </summary>
      public bool drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData)
      {
        send_drop_index_by_name(db_name, tbl_name, index_name, deleteData);
        return recv_drop_index_by_name();
      }

      public void send_drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData)
      {
        // The method name in the TMessage is the key the server dispatches on, so it must match
        // the operation exactly; seqid_ is sent as is, and none of these methods change it.
        oprot_.WriteMessageBegin(new TMessage("drop_index_by_name", TMessageType.Call, seqid_));
        drop_index_by_name_args args = new drop_index_by_name_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Index_name = index_name;
        // deleteData is copied unchanged into the args struct; this client does not interpret it
        // and only passes the flag to the server.
        args.DeleteData = deleteData;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes the whole request out to the transport; if the transport buffers, a recv
        // without this flush could wait for a reply to a request the server never received.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to drop_index_by_name and maps it to a bool or an exception.
      /// </summary>
      public bool recv_drop_index_by_name()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_index_by_name_result result = new drop_index_by_name_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The isset flag, not the value, decides success. A reply whose Success is false still has
        // the flag set and returns false, which is a real answer distinct from a missing result.
        if (result.__isset.success) {
          return result.Success;
        }
        // Declared exceptions are checked only after Success, so a reply with both Success and O1
        // set returns Success and O1 is ignored.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        // Reached when the reply set none of Success, O1 or O2. That is reported as MissingResult
        // rather than returning a default false, so a caller can tell a malformed reply from a
        // real "false".
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "drop_index_by_name failed: unknown result");
      }

      /// <summary>
      /// Fetches one Index object by database, table and index name; the returned object is
      /// whatever result.Success was read into.
      /// </summary>
      public Index get_index_by_name(string db_name, string tbl_name, string index_name)
      {
        send_get_index_by_name(db_name, tbl_name, index_name);
        return recv_get_index_by_name();
      }

      public void send_get_index_by_name(string db_name, string tbl_name, string index_name)
      {
        oprot_.WriteMessageBegin(new TMessage("get_index_by_name", TMessageType.Call, seqid_));
        get_index_by_name_args args = new get_index_by_name_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Index_name = index_name;
        // Write serializes the args struct in full, including all three names, as the body of the
        // Call message begun above.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the Index from the reply or throws. A reply without a success field ends in
      /// MissingResult rather than null being returned.
      /// </summary>
      public Index recv_get_index_by_name()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_index_by_name_result result = new get_index_by_name_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The check looks at __isset.success and not at a null test, so presence on the wire is
        // what counts.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_index_by_name failed: unknown result");
      }

      /// <summary>
      /// Lists indexes on a table; max_indexes is a short, so it can only range from -32768 to
      /// 32767, and it is passed to the server unchanged.
      /// </summary>
      public List<Index> get_indexes(string db_name, string tbl_name, short max_indexes)
      {
        send_get_indexes(db_name, tbl_name, max_indexes);
        return recv_get_indexes();
      }

      public void send_get_indexes(string db_name, string tbl_name, short max_indexes)
      {
        oprot_.WriteMessageBegin(new TMessage("get_indexes", TMessageType.Call, seqid_));
        get_indexes_args args = new get_indexes_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        // No range check happens here. For example, a caller passing 500 sends 500, and any
        // meaning of negative values is left to the server.
        args.Max_indexes = max_indexes;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the list read from the reply. The list instance comes from result.Read, so each
      /// call yields a separate list.
      /// </summary>
      public List<Index> recv_get_indexes()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_indexes_result result = new get_indexes_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_indexes failed: unknown result");
      }

      /// <summary>
      /// Like get_indexes but returns only index names, with the same short max_indexes passed
      /// through unchanged.
      /// </summary>
      public List<string> get_index_names(string db_name, string tbl_name, short max_indexes)
      {
        send_get_index_names(db_name, tbl_name, max_indexes);
        return recv_get_index_names();
      }

      public void send_get_index_names(string db_name, string tbl_name, short max_indexes)
      {
        oprot_.WriteMessageBegin(new TMessage("get_index_names", TMessageType.Call, seqid_));
        get_index_names_args args = new get_index_names_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Max_indexes = max_indexes;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the get_index_names reply. Unlike the other index reads, this method tests only O2
      /// among the declared exceptions.
      /// </summary>
      public List<string> recv_get_index_names()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_index_names_result result = new get_index_names_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        // O2 is the only declared exception inspected here, so a reply with neither Success nor O2
        // set falls through to MissingResult.
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_index_names failed: unknown result");
      }

      /// <summary>
      /// Sends a ColumnStatistics object to be stored for a table and returns the server's boolean;
      /// the object is assigned to the args by reference and serialized during send.
      /// </summary>
      public bool update_table_column_statistics(ColumnStatistics stats_obj)
      {
        send_update_table_column_statistics(stats_obj);
        return recv_update_table_column_statistics();
      }

      public void send_update_table_column_statistics(ColumnStatistics stats_obj)
      {
        oprot_.WriteMessageBegin(new TMessage("update_table_column_statistics", TMessageType.Call, seqid_));
        update_table_column_statistics_args args = new update_table_column_statistics_args();
        // The whole stats object is placed in the one args field, so its contents are written by
        // args.Write and not examined here.
        args.Stats_obj = stats_obj;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_update_table_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        update_table_column_statistics_result result = new update_table_column_statistics_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        // Four declared exceptions are checked in the fixed order O1, O2, O3, O4 after Success. If
        // several were set, the lowest-numbered one is thrown.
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "update_table_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Same shape as the table-level update, but names a different remote operation, so the
      /// server applies the statistics at partition level.
      /// </summary>
      public bool update_partition_column_statistics(ColumnStatistics stats_obj)
      {
        send_update_partition_column_statistics(stats_obj);
        return recv_update_partition_column_statistics();
      }

      public void send_update_partition_column_statistics(ColumnStatistics stats_obj)
      {
        oprot_.WriteMessageBegin(new TMessage("update_partition_column_statistics", TMessageType.Call, seqid_));
        update_partition_column_statistics_args args = new update_partition_column_statistics_args();
        args.Stats_obj = stats_obj;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_update_partition_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // Uses the partition-specific result struct, so the O1–O4 fields read here are this
        // operation's own declared exceptions.
        update_partition_column_statistics_result result = new update_partition_column_statistics_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "update_partition_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Reads statistics for one column of a table, identified by database, table and column name.
      /// </summary>
      public ColumnStatistics get_table_column_statistics(string db_name, string tbl_name, string col_name)
      {
        send_get_table_column_statistics(db_name, tbl_name, col_name);
        return recv_get_table_column_statistics();
      }

      public void send_get_table_column_statistics(string db_name, string tbl_name, string col_name)
      {
        oprot_.WriteMessageBegin(new TMessage("get_table_column_statistics", TMessageType.Call, seqid_));
        get_table_column_statistics_args args = new get_table_column_statistics_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Col_name = col_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public ColumnStatistics recv_get_table_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_table_column_statistics_result result = new get_table_column_statistics_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A present Success is returned directly; no further check of the statistics object
        // happens on the client.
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_table_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Same as the table variant with an extra part_name, which picks the partition whose column
      /// statistics are returned.
      /// </summary>
      public ColumnStatistics get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
      {
        send_get_partition_column_statistics(db_name, tbl_name, part_name, col_name);
        return recv_get_partition_column_statistics();
      }

      public void send_get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
      {
        oprot_.WriteMessageBegin(new TMessage("get_partition_column_statistics", TMessageType.Call, seqid_));
        get_partition_column_statistics_args args = new get_partition_column_statistics_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        // part_name sits between table and column names in the args struct, and is written as one
        // more field of the call.
        args.Part_name = part_name;
        args.Col_name = col_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public ColumnStatistics recv_get_partition_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_column_statistics_result result = new get_partition_column_statistics_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_partition_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Deletes statistics for one partition column and returns the server's boolean, with O1–O4
      /// as the possible declared failures.
      /// </summary>
      public bool delete_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
      {
        send_delete_partition_column_statistics(db_name, tbl_name, part_name, col_name);
        return recv_delete_partition_column_statistics();
      }

      public void send_delete_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
      {
        oprot_.WriteMessageBegin(new TMessage("delete_partition_column_statistics", TMessageType.Call, seqid_));
        delete_partition_column_statistics_args args = new delete_partition_column_statistics_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_name = part_name;
        args.Col_name = col_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_delete_partition_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        delete_partition_column_statistics_result result = new delete_partition_column_statistics_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // As elsewhere, a false Success is a valid reply and is returned; only the absence of
        // every field leads to MissingResult.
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "delete_partition_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Table-level counterpart of the partition delete, taking no partition name.
      /// </summary>
      public bool delete_table_column_statistics(string db_name, string tbl_name, string col_name)
      {
        send_delete_table_column_statistics(db_name, tbl_name, col_name);
        return recv_delete_table_column_statistics();
      }

      public void send_delete_table_column_statistics(string db_name, string tbl_name, string col_name)
      {
        oprot_.WriteMessageBegin(new TMessage("delete_table_column_statistics", TMessageType.Call, seqid_));
        delete_table_column_statistics_args args = new delete_table_column_statistics_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Col_name = col_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_delete_table_column_statistics()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        delete_table_column_statistics_result result = new delete_table_column_statistics_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "delete_table_column_statistics failed: unknown result");
      }

      /// <summary>
      /// Creates a role from a Role object and returns the server's boolean; only O1 is a declared
      /// failure for this call.
      /// </summary>
      public bool create_role(Role role)
      {
        send_create_role(role);
        return recv_create_role();
      }

      public void send_create_role(Role role)
      {
        oprot_.WriteMessageBegin(new TMessage("create_role", TMessageType.Call, seqid_));
        create_role_args args = new create_role_args();
        args.Role = role;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_create_role()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        create_role_result result = new create_role_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        // The role operations check a single declared exception, O1, after Success.
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "create_role failed: unknown result");
      }

      /// <summary>
      /// Drops a role by name, with the same single-exception reply handling as create_role.
      /// </summary>
      public bool drop_role(string role_name)
      {
        send_drop_role(role_name);
        return recv_drop_role();
      }

      public void send_drop_role(string role_name)
      {
        oprot_.WriteMessageBegin(new TMessage("drop_role", TMessageType.Call, seqid_));
        drop_role_args args = new drop_role_args();
        args.Role_name = role_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_drop_role()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_role_result result = new drop_role_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "drop_role failed: unknown result");
      }

      /// <summary>
      /// Lists all role names; this operation takes no parameters.
      /// </summary>
      public List<string> get_role_names()
      {
        send_get_role_names();
        return recv_get_role_names();
      }

      public void send_get_role_names()
      {
        oprot_.WriteMessageBegin(new TMessage("get_role_names", TMessageType.Call, seqid_));
        // The args struct has no fields set but is still written, because the Call message must
        // carry an args body for the server to read.
        get_role_names_args args = new get_role_names_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<string> recv_get_role_names()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_role_names_result result = new get_role_names_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          // The returned list is the one deserialized into result.Success.
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_role_names failed: unknown result");
      }

      /// <summary>
      /// Grants a role to a principal. Both the grantee and the grantor are given as a name plus a
      /// PrincipalType, and grant_option is passed through as is.
      /// </summary>
      public bool grant_role(string role_name, string principal_name, PrincipalType principal_type, string grantor, PrincipalType grantorType, bool grant_option)
      {
        send_grant_role(role_name, principal_name, principal_type, grantor, grantorType, grant_option);
        return recv_grant_role();
      }

      public void send_grant_role(string role_name, string principal_name, PrincipalType principal_type, string grantor, PrincipalType grantorType, bool grant_option)
      {
        oprot_.WriteMessageBegin(new TMessage("grant_role", TMessageType.Call, seqid_));
        grant_role_args args = new grant_role_args();
        args.Role_name = role_name;
        args.Principal_name = principal_name;
        // The principal's type and the grantor's type are separate fields, so the two can differ;
        // each is copied from its own parameter.
        args.Principal_type = principal_type;
        args.Grantor = grantor;
        args.GrantorType = grantorType;
        args.Grant_option = grant_option;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_grant_role()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        grant_role_result result = new grant_role_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "grant_role failed: unknown result");
      }

      /// <summary>
      /// Revokes a role from a principal named by name and type, and returns the server's boolean.
      /// </summary>
      public bool revoke_role(string role_name, string principal_name, PrincipalType principal_type)
      {
        send_revoke_role(role_name, principal_name, principal_type);
        return recv_revoke_role();
      }

      public void send_revoke_role(string role_name, string principal_name, PrincipalType principal_type)
      {
        oprot_.WriteMessageBegin(new TMessage("revoke_role", TMessageType.Call, seqid_));
        revoke_role_args args = new revoke_role_args();
        args.Role_name = role_name;
        args.Principal_name = principal_name;
        args.Principal_type = principal_type;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_revoke_role()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        revoke_role_result result = new revoke_role_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "revoke_role failed: unknown result");
      }

      /// <summary>
      /// Lists the roles held by a principal given by name and PrincipalType.
      /// </summary>
      public List<Role> list_roles(string principal_name, PrincipalType principal_type)
      {
        send_list_roles(principal_name, principal_type);
        return recv_list_roles();
      }

      public void send_list_roles(string principal_name, PrincipalType principal_type)
      {
        oprot_.WriteMessageBegin(new TMessage("list_roles", TMessageType.Call, seqid_));
        list_roles_args args = new list_roles_args();
        args.Principal_name = principal_name;
        args.Principal_type = principal_type;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<Role> recv_list_roles()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        list_roles_result result = new list_roles_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "list_roles failed: unknown result");
      }

      /// <summary>
      /// Asks for the privilege set of a user and that user's groups on one object; the group list
      /// is passed by reference into the args and serialized during send.
      /// </summary>
      public PrincipalPrivilegeSet get_privilege_set(HiveObjectRef hiveObject, string user_name, List<string> group_names)
      {
        send_get_privilege_set(hiveObject, user_name, group_names);
        return recv_get_privilege_set();
      }

      public void send_get_privilege_set(HiveObjectRef hiveObject, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new TMessage("get_privilege_set", TMessageType.Call, seqid_));
        get_privilege_set_args args = new get_privilege_set_args();
        args.HiveObject = hiveObject;
        args.User_name = user_name;
        // group_names is assigned as given, so its element order and any duplicates reach the
        // server unchanged.
        args.Group_names = group_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public PrincipalPrivilegeSet recv_get_privilege_set()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_privilege_set_result result = new get_privilege_set_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "get_privilege_set failed: unknown result");
      }

      /// <summary>
      /// Lists privileges that a principal holds on an object; the principal and the object are
      /// both sent in one call.
      /// </summary>
      public List<HiveObjectPrivilege> list_privileges(string principal_name, PrincipalType principal_type, HiveObjectRef hiveObject)
      {
        send_list_privileges(principal_name, principal_type, hiveObject);
        return recv_list_privileges();
      }

      public void send_list_privileges(string principal_name, PrincipalType principal_type, HiveObjectRef hiveObject)
      {
        oprot_.WriteMessageBegin(new TMessage("list_privileges", TMessageType.Call, seqid_));
        list_privileges_args args = new list_privileges_args();
        args.Principal_name = principal_name;
        args.Principal_type = principal_type;
        args.HiveObject = hiveObject;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public List<HiveObjectPrivilege> recv_list_privileges()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        list_privileges_result result = new list_privileges_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "list_privileges failed: unknown result");
      }

      /// <summary>
      /// Grants every privilege in the PrivilegeBag in one call, returning a single boolean for the
      /// whole bag rather than one per privilege.
      /// </summary>
      public bool grant_privileges(PrivilegeBag privileges)
      {
        send_grant_privileges(privileges);
        return recv_grant_privileges();
      }

      public void send_grant_privileges(PrivilegeBag privileges)
      {
        oprot_.WriteMessageBegin(new TMessage("grant_privileges", TMessageType.Call, seqid_));
        grant_privileges_args args = new grant_privileges_args();
        args.Privileges = privileges;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public bool recv_grant_privileges()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        grant_privileges_result result = new grant_privileges_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "grant_privileges failed: unknown result");
      }

      /// <summary>
      /// Revokes the privileges in the bag through the same blocking send-then-receive pairing as
      /// grant_privileges.
      /// </summary>
      public bool revoke_privileges(PrivilegeBag privileges)
      {
        send_revoke_privileges(privileges);
        return recv_revoke_privileges();
      }
    }
  }
}
