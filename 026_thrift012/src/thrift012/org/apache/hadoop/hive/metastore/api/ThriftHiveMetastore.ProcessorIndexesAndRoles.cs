/*
 * Handles the server side of one group of metastore remote calls: partition lookup and changes,
 * partition-name helpers, config lookup, partition event marks, indexes, column statistics, roles
 * and privileges. Each *_Process method reads only the call's args struct and the message end, so
 * its caller must already have read the message header from iprot. The method then hands the
 * decoded fields to the iface_ handler and writes a Reply message with the same seqid to oprot.
 * Declared handler exceptions are stored in the result struct and sent back as data. Any other
 * exception leaves the method before a reply is written. The methods share no state except iface_.
 */
using System;
using System.ComponentModel;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace thrift012.org.apache.hadoop.hive.metastore.api
{
  public partial class ThriftHiveMetastore {
    public partial class Processor : thrift012.com.facebook.fb303.FacebookService.Processor, Thrift.TProcessor 
    {
    /// <summary>
    /// Forwards the database name, table name, filter and Max_parts unchanged, so the handler alone
    /// decides how the filter and the limit apply. On success, Success holds the returned value. If
    /// MetaException or NoSuchObjectException is thrown, Success is never assigned and O1 or O2
    /// carries the error instead.
    /// </summary>
    public void get_partitions_by_filter_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_partitions_by_filter_args args = new get_partitions_by_filter_args();
      // Fills args from iprot. This has to finish before ReadMessageEnd, because on the wire the
      // message end follows the args struct.
      args.Read(iprot);
      // Consumes the message trailer so the input protocol is positioned at the next incoming
      // message.
      iprot.ReadMessageEnd();
      // The result is created before the try so that both the success path and the
      // declared-exception paths fill the same object, which is written once below.
      get_partitions_by_filter_result result = new get_partitions_by_filter_result();
      try {
        // This assignment runs only if the handler returns normally. A thrown exception skips it
        // and jumps to the matching catch.
        result.Success = iface_.get_partitions_by_filter(args.Db_name, args.Tbl_name, args.Filter, args.Max_parts);
      } catch (MetaException o1) {
        // The declared exception becomes a result field instead of being rethrown. The client
        // therefore receives it inside an ordinary Reply and can raise it on its own side.
        result.O1 = o1;
      } catch (NoSuchObjectException o2) {
        result.O2 = o2;
      }
      // Echoing seqid lets the client match this reply to its pending request. The type is Reply
      // even when the result carries an exception, because declared exceptions travel as result
      // fields.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_by_filter", Thrift.Protocol.TMessageType.Reply, seqid)); 
      // Serializes whichever result fields were assigned: Success, or exactly one exception field.
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Pushes any buffered reply bytes to the peer. Without this, a buffering transport could
      // hold the reply and leave the client waiting.
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Fetches the partitions listed in Names for one table. It follows the same read, call, catch
    /// and reply sequence as the filter variant, with the same O1 and O2 mapping.
    /// </summary>
    public void get_partitions_by_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_partitions_by_names_args args = new get_partitions_by_names_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_partitions_by_names_result result = new get_partitions_by_names_result();
      try {
        result.Success = iface_.get_partitions_by_names(args.Db_name, args.Tbl_name, args.Names);
      } catch (MetaException o1) {
        result.O1 = o1;
      } catch (NoSuchObjectException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_by_names", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The handler call returns nothing, so Success is never set. A successful call replies with a
    /// result that has no fields assigned, and the client reads that as completion.
    /// </summary>
    public void alter_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      alter_partition_args args = new alter_partition_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      alter_partition_result result = new alter_partition_result();
      try {
        // No assignment, because the interface method is void.
        iface_.alter_partition(args.Db_name, args.Tbl_name, args.New_part);
      } catch (InvalidOperationException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The whole New_parts list goes to the handler in one call. Any declared exception therefore
    /// comes back as a single O1 or O2 for the entire batch, not per partition.
    /// </summary>
    public void alter_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      alter_partitions_args args = new alter_partitions_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      alter_partitions_result result = new alter_partitions_result();
      try {
        // Note the field order here: InvalidOperationException maps to O1 and MetaException to O2,
        // the reverse of the get_partitions_* methods above.
        iface_.alter_partitions(args.Db_name, args.Tbl_name, args.New_parts);
      } catch (InvalidOperationException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partitions", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Identical to alter_partition apart from passing Environment_context as a fourth argument.
    /// The exception-to-field mapping is also the same.
    /// </summary>
    public void alter_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      alter_partition_with_environment_context_args args = new alter_partition_with_environment_context_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      alter_partition_with_environment_context_result result = new alter_partition_with_environment_context_result();
      try {
        iface_.alter_partition_with_environment_context(args.Db_name, args.Tbl_name, args.New_part, args.Environment_context);
      } catch (InvalidOperationException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partition_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Part_vals identifies the existing partition and New_part is the replacement definition. Both
    /// are passed unchanged to the handler, which returns nothing.
    /// </summary>
    public void rename_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      rename_partition_args args = new rename_partition_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      rename_partition_result result = new rename_partition_result();
      try {
        iface_.rename_partition(args.Db_name, args.Tbl_name, args.Part_vals, args.New_part);
      } catch (InvalidOperationException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("rename_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Throw_exception is forwarded unchanged. A true or false answer arrives in Success, while a
    /// MetaException arrives in O1, and both outcomes reach the client through the same Reply.
    /// </summary>
    public void partition_name_has_valid_characters_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      partition_name_has_valid_characters_args args = new partition_name_has_valid_characters_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      partition_name_has_valid_characters_result result = new partition_name_has_valid_characters_result();
      try {
        result.Success = iface_.partition_name_has_valid_characters(args.Part_vals, args.Throw_exception);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("partition_name_has_valid_characters", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Only ConfigValSecurityException is caught here. If the handler throws any other type, for
    /// example MetaException, it propagates out before WriteMessageBegin and no reply is sent for
    /// this seqid.
    /// </summary>
    public void get_config_value_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_config_value_args args = new get_config_value_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_config_value_result result = new get_config_value_result();
      try {
        // DefaultValue is passed to the handler along with Name. Whatever string the handler
        // returns, including that default, becomes Success.
        result.Success = iface_.get_config_value(args.Name, args.DefaultValue);
      } catch (ConfigValSecurityException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_config_value", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Turns a single partition name into its value list through the handler. MetaException is the
    /// only declared failure and goes to O1.
    /// </summary>
    public void partition_name_to_vals_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      partition_name_to_vals_args args = new partition_name_to_vals_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      partition_name_to_vals_result result = new partition_name_to_vals_result();
      try {
        result.Success = iface_.partition_name_to_vals(args.Part_name);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("partition_name_to_vals", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same shape as partition_name_to_vals, but Success receives whatever the handler returns for
    /// the partition name, here called a spec.
    /// </summary>
    public void partition_name_to_spec_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      partition_name_to_spec_args args = new partition_name_to_spec_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      partition_name_to_spec_result result = new partition_name_to_spec_result();
      try {
        result.Success = iface_.partition_name_to_spec(args.Part_name);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("partition_name_to_spec", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Six catch clauses map six declared exception types to O1 through O6. Only the first matching
    /// clause runs, so at most one of those fields is assigned. Because the handler is void, a
    /// successful reply has all six unset.
    /// </summary>
    public void markPartitionForEvent_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      markPartitionForEvent_args args = new markPartitionForEvent_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      markPartitionForEvent_result result = new markPartitionForEvent_result();
      try {
        // EventType is forwarded as read, with no checking at this layer.
        iface_.markPartitionForEvent(args.Db_name, args.Tbl_name, args.Part_vals, args.EventType);
      } catch (MetaException o1) {
        result.O1 = o1;
      } catch (NoSuchObjectException o2) {
        result.O2 = o2;
      } catch (UnknownDBException o3) {
        result.O3 = o3;
      } catch (UnknownTableException o4) {
        result.O4 = o4;
      } catch (UnknownPartitionException o5) {
        result.O5 = o5;
      } catch (InvalidPartitionException o6) {
        result.O6 = o6;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markPartitionForEvent", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Uses the same six exception mappings as markPartitionForEvent, in the same order. It adds a
    /// Success value taken from the handler's return.
    /// </summary>
    public void isPartitionMarkedForEvent_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      isPartitionMarkedForEvent_args args = new isPartitionMarkedForEvent_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      isPartitionMarkedForEvent_result result = new isPartitionMarkedForEvent_result();
      try {
        result.Success = iface_.isPartitionMarkedForEvent(args.Db_name, args.Tbl_name, args.Part_vals, args.EventType);
      } catch (MetaException o1) {
        result.O1 = o1;
      } catch (NoSuchObjectException o2) {
        result.O2 = o2;
      } catch (UnknownDBException o3) {
        result.O3 = o3;
      } catch (UnknownTableException o4) {
        result.O4 = o4;
      } catch (UnknownPartitionException o5) {
        result.O5 = o5;
      } catch (InvalidPartitionException o6) {
        result.O6 = o6;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("isPartitionMarkedForEvent", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The new index and its backing table definition are passed together. The three declared
    /// exceptions map in order: InvalidObjectException to O1, AlreadyExistsException to O2,
    /// MetaException to O3.
    /// </summary>
    public void add_index_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      add_index_args args = new add_index_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      add_index_result result = new add_index_result();
      try {
        result.Success = iface_.add_index(args.New_index, args.Index_table);
      } catch (InvalidObjectException o1) {
        result.O1 = o1;
      } catch (AlreadyExistsException o2) {
        result.O2 = o2;
      } catch (MetaException o3) {
        result.O3 = o3;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_index", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The args use the field names Dbname and Base_tbl_name rather than Db_name and Tbl_name, so
    /// code touching these args must use these exact property names.
    /// </summary>
    public void alter_index_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      alter_index_args args = new alter_index_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      alter_index_result result = new alter_index_result();
      try {
        // Void handler call, so only O1 (InvalidOperationException) or O2 (MetaException) can be
        // set in the result.
        iface_.alter_index(args.Dbname, args.Base_tbl_name, args.Idx_name, args.New_idx);
      } catch (InvalidOperationException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_index", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// DeleteData is forwarded unchanged with the index identity. Here NoSuchObjectException maps
    /// to O1 and MetaException to O2, the reverse of get_index_by_name below.
    /// </summary>
    public void drop_index_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      drop_index_by_name_args args = new drop_index_by_name_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      drop_index_by_name_result result = new drop_index_by_name_result();
      try {
        result.Success = iface_.drop_index_by_name(args.Db_name, args.Tbl_name, args.Index_name, args.DeleteData);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_index_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Looks up one index by database, table and index name. In this method MetaException maps to
    /// O1 and NoSuchObjectException to O2.
    /// </summary>
    public void get_index_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_index_by_name_args args = new get_index_by_name_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_index_by_name_result result = new get_index_by_name_result();
      try {
        result.Success = iface_.get_index_by_name(args.Db_name, args.Tbl_name, args.Index_name);
      } catch (MetaException o1) {
        result.O1 = o1;
      } catch (NoSuchObjectException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_index_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Max_indexes is forwarded unchanged, so any limit is applied by the handler. In this method
    /// NoSuchObjectException maps to O1.
    /// </summary>
    public void get_indexes_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_indexes_args args = new get_indexes_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_indexes_result result = new get_indexes_result();
      try {
        result.Success = iface_.get_indexes(args.Db_name, args.Tbl_name, args.Max_indexes);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_indexes", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Catches only MetaException and stores it in O2, so in this method O1 of the result is never
    /// assigned.
    /// </summary>
    public void get_index_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_index_names_args args = new get_index_names_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_index_names_result result = new get_index_names_result();
      try {
        result.Success = iface_.get_index_names(args.Db_name, args.Tbl_name, args.Max_indexes);
      } catch (MetaException o2) {
        result.O2 = o2;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_index_names", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The whole Stats_obj is passed through in one call. Four declared exceptions map in order to
    /// O1 through O4: NoSuchObject, InvalidObject, Meta, InvalidInput.
    /// </summary>
    public void update_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      update_table_column_statistics_args args = new update_table_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      update_table_column_statistics_result result = new update_table_column_statistics_result();
      try {
        result.Success = iface_.update_table_column_statistics(args.Stats_obj);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (InvalidObjectException o2) {
        result.O2 = o2;
      } catch (MetaException o3) {
        result.O3 = o3;
      } catch (InvalidInputException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("update_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow and the same O1 through O4 mapping as the table-level update, but it calls the
    /// handler's partition-level method.
    /// </summary>
    public void update_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      update_partition_column_statistics_args args = new update_partition_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      update_partition_column_statistics_result result = new update_partition_column_statistics_result();
      try {
        result.Success = iface_.update_partition_column_statistics(args.Stats_obj);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (InvalidObjectException o2) {
        result.O2 = o2;
      } catch (MetaException o3) {
        result.O3 = o3;
      } catch (InvalidInputException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("update_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Here InvalidInputException maps to O3 and InvalidObjectException to O4. The two delete
    /// methods below use the opposite order, so check the field number per method before changing a
    /// catch.
    /// </summary>
    public void get_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_table_column_statistics_args args = new get_table_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_table_column_statistics_result result = new get_table_column_statistics_result();
      try {
        result.Success = iface_.get_table_column_statistics(args.Db_name, args.Tbl_name, args.Col_name);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      } catch (InvalidInputException o3) {
        result.O3 = o3;
      } catch (InvalidObjectException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Adds Part_name to select the partition. The exception mapping is identical to
    /// get_table_column_statistics.
    /// </summary>
    public void get_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_partition_column_statistics_args args = new get_partition_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_partition_column_statistics_result result = new get_partition_column_statistics_result();
      try {
        result.Success = iface_.get_partition_column_statistics(args.Db_name, args.Tbl_name, args.Part_name, args.Col_name);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      } catch (InvalidInputException o3) {
        result.O3 = o3;
      } catch (InvalidObjectException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// InvalidObjectException maps to O3 and InvalidInputException to O4 here, swapped relative to
    /// the two get_*_column_statistics methods above.
    /// </summary>
    public void delete_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      delete_partition_column_statistics_args args = new delete_partition_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      delete_partition_column_statistics_result result = new delete_partition_column_statistics_result();
      try {
        result.Success = iface_.delete_partition_column_statistics(args.Db_name, args.Tbl_name, args.Part_name, args.Col_name);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      } catch (InvalidObjectException o3) {
        result.O3 = o3;
      } catch (InvalidInputException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("delete_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Table-level delete without a partition name. Its exception mapping matches
    /// delete_partition_column_statistics.
    /// </summary>
    public void delete_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      delete_table_column_statistics_args args = new delete_table_column_statistics_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      delete_table_column_statistics_result result = new delete_table_column_statistics_result();
      try {
        result.Success = iface_.delete_table_column_statistics(args.Db_name, args.Tbl_name, args.Col_name);
      } catch (NoSuchObjectException o1) {
        result.O1 = o1;
      } catch (MetaException o2) {
        result.O2 = o2;
      } catch (InvalidObjectException o3) {
        result.O3 = o3;
      } catch (InvalidInputException o4) {
        result.O4 = o4;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("delete_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The Role object read from the request goes directly to the handler. The returned value
    /// becomes Success and a MetaException becomes O1.
    /// </summary>
    public void create_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      create_role_args args = new create_role_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      create_role_result result = new create_role_result();
      try {
        result.Success = iface_.create_role(args.Role);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("create_role", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Only the role name is sent, and the handler's return value becomes Success.
    /// </summary>
    public void drop_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      drop_role_args args = new drop_role_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      drop_role_result result = new drop_role_result();
      try {
        result.Success = iface_.drop_role(args.Role_name);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_role", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The args struct carries no fields to pass, but it is still read so the input stream advances
    /// past the request body before ReadMessageEnd.
    /// </summary>
    public void get_role_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_role_names_args args = new get_role_names_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_role_names_result result = new get_role_names_result();
      try {
        result.Success = iface_.get_role_names();
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_role_names", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Six request fields are forwarded in order: role, principal name and type, grantor and
    /// grantor type, and the grant option.
    /// </summary>
    public void grant_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      grant_role_args args = new grant_role_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      grant_role_result result = new grant_role_result();
      try {
        result.Success = iface_.grant_role(args.Role_name, args.Principal_name, args.Principal_type, args.Grantor, args.GrantorType, args.Grant_option);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("grant_role", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Takes only role name and principal name and type, fewer arguments than grant_role.
    /// MetaException is the only declared failure.
    /// </summary>
    public void revoke_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      revoke_role_args args = new revoke_role_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      revoke_role_result result = new revoke_role_result();
      try {
        result.Success = iface_.revoke_role(args.Role_name, args.Principal_name, args.Principal_type);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("revoke_role", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Lists roles for one principal, identified by both name and type.
    /// </summary>
    public void list_roles_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      list_roles_args args = new list_roles_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      list_roles_result result = new list_roles_result();
      try {
        result.Success = iface_.list_roles(args.Principal_name, args.Principal_type);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("list_roles", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the target object, the user name and the group names together, so the handler
    /// receives all three in one call.
    /// </summary>
    public void get_privilege_set_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      get_privilege_set_args args = new get_privilege_set_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      get_privilege_set_result result = new get_privilege_set_result();
      try {
        result.Success = iface_.get_privilege_set(args.HiveObject, args.User_name, args.Group_names);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_privilege_set", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Argument order here is principal name, principal type, then the object, which differs from
    /// get_privilege_set where the object comes first.
    /// </summary>
    public void list_privileges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      list_privileges_args args = new list_privileges_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      list_privileges_result result = new list_privileges_result();
      try {
        result.Success = iface_.list_privileges(args.Principal_name, args.Principal_type, args.HiveObject);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("list_privileges", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The full Privileges collection is handed over in one call. Its result, or a MetaException in
    /// O1, is written back with the usual Reply header and flush.
    /// </summary>
    public void grant_privileges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      grant_privileges_args args = new grant_privileges_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      grant_privileges_result result = new grant_privileges_result();
      try {
        result.Success = iface_.grant_privileges(args.Privileges);
      } catch (MetaException o1) {
        result.O1 = o1;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("grant_privileges", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    }
  }
}
