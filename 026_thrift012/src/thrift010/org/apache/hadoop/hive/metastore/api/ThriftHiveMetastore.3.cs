/*
 * Implements the client side of a set of Thrift remote calls to a Hive metastore service. Each
 * call is split into a blocking wrapper, a send step and a receive step. The wrapper calls send,
 * which writes a Call message holding an args struct to oprot_ and flushes the transport, then
 * calls receive, which reads the reply from iprot_. Every receive step first turns a server
 * Exception message into a thrown TApplicationException. Otherwise it reads a result struct and
 * returns its success value, throws the first declared error field that is set, or, for calls that
 * return a value, throws a MissingResult error. All calls share the client's oprot_ and iprot_
 * fields, so each send must be followed by its matching receive before another call begins.
 */
namespace thrift010.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
    public partial class Client : thrift010.com.facebook.fb303.FacebookService.Client, ThriftHiveMetastore.Iface, thrift010.com.facebook.fb303.FacebookService.Iface {
        /// <summary>
        /// Reads the reply to a get_partitions_by_names call from iprot_ and returns the server's
        /// list of partitions, blocking until the reply message arrives.
        /// </summary>
        public System.Collections.Generic.List<Partition> recv_get_partitions_by_names() {
          // Only the message type in the header decides which path is taken; the method name and
          // sequence id read here are not compared against anything.
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            // An Exception message carries a TApplicationException body instead of a result
            // struct, so it is decoded with the library's reader.
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            // The message end is consumed before throwing so that iprot_ is left at a message
            // boundary and the next reply can still be read from it.
            iprot_.ReadMessageEnd();
            throw x;
          }
          // The result struct has one success field plus the declared error fields, and its
          // __isset flags record which of them the reader found in the reply.
          get_partitions_by_names_result result = new get_partitions_by_names_result();
          result.Read(iprot_);
          // The message is closed before any field is inspected, so every exit below, whether a
          // return or a throw, leaves the stream at the start of the next message.
          iprot_.ReadMessageEnd();
          // Success is checked before the error fields, so if a reply set several of them, the
          // success value wins and any error is hidden.
          if (result.__isset.success) {
            return result.Success;
          }
          if (result.__isset.o1) {
            // The declared error object read from the reply is thrown as it is, so the caller
            // catches the exception type defined for this field.
            throw result.O1;
          }
          if (result.__isset.o2) {
            throw result.O2;
          }
          // Reached when the reply set neither success nor a declared error, for example an empty
          // result struct; the caller then gets a MissingResult application exception that names
          // the method.
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions_by_names failed: unknown result");
        }

        /// <summary>
        /// Blocks until the server has handled the update; it returns nothing on success and
        /// reports failures only as exceptions thrown from the receive step.
        /// </summary>
        public void alter_partition(string db_name, string tbl_name, Partition new_part)
        {
          send_alter_partition(db_name, tbl_name, new_part);
          recv_alter_partition();
        }

        public void send_alter_partition(string db_name, string tbl_name, Partition new_part)
        {
          // The call header carries the method name, the Call type and the client's current seqid_
          // value; this method does not change seqid_.
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partition", Thrift.Protocol.TMessageType.Call, seqid_));
          // Arguments go into a fresh args struct whose Write emits the fields; none of them is
          // checked here before being handed over.
          alter_partition_args args = new alter_partition_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.New_part = new_part;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // Flushing pushes any buffered bytes onto the transport, so the server sees the complete
          // call before the receive step starts waiting for a reply.
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// The result is void, so there is no success field to test, and a reply with no error flag
        /// set means the alteration succeeded.
        /// </summary>
        public void recv_alter_partition()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          alter_partition_result result = new alter_partition_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // O1 is tested before O2; if both were set, only O1 reaches the caller.
          if (result.__isset.o1) {
            throw result.O1;
          }
          if (result.__isset.o2) {
            throw result.O2;
          }
          // Returning normally is the success signal, since a void call's result struct carries
          // only error fields.
          return;
        }

        /// <summary>
        /// Sends the whole new_parts list in one call, so the batch gets a single reply with at
        /// most one error thrown.
        /// </summary>
        public void alter_partitions(string db_name, string tbl_name, System.Collections.Generic.List<Partition> new_parts)
        {
          send_alter_partitions(db_name, tbl_name, new_parts);
          recv_alter_partitions();
        }

        public void send_alter_partitions(string db_name, string tbl_name, System.Collections.Generic.List<Partition> new_parts)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partitions", Thrift.Protocol.TMessageType.Call, seqid_));
          alter_partitions_args args = new alter_partitions_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          // No check here rejects an empty or null list; it is placed in the args struct exactly
          // as passed.
          args.New_parts = new_parts;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Decodes the reply the same way as recv_alter_partition: only the O1 and O2 flags are
        /// examined, in that order, and if neither is set the call succeeded.
        /// </summary>
        public void recv_alter_partitions()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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

        /// <summary>
        /// Works like alter_partition, except that the args struct also carries an
        /// EnvironmentContext; the receive path follows the same two-error pattern with no return
        /// value.
        /// </summary>
        public void alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context)
        {
          send_alter_partition_with_environment_context(db_name, tbl_name, new_part, environment_context);
          recv_alter_partition_with_environment_context();
        }

        public void send_alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context)
        {
          // The wire method name is spelled exactly as the server-side function, because Thrift
          // dispatches a call by the name in this header.
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_partition_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
          alter_partition_with_environment_context_args args = new alter_partition_with_environment_context_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.New_part = new_part;
          // The environment context is the only field that sets these arguments apart from
          // alter_partition's.
          args.Environment_context = environment_context;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        public void recv_alter_partition_with_environment_context()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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

        /// <summary>
        /// The partition to rename is identified by part_vals, an ordered list of partition values,
        /// while new_part supplies the replacement object.
        /// </summary>
        public void rename_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, Partition new_part)
        {
          send_rename_partition(db_name, tbl_name, part_vals, new_part);
          recv_rename_partition();
        }

        public void send_rename_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, Partition new_part)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("rename_partition", Thrift.Protocol.TMessageType.Call, seqid_));
          rename_partition_args args = new rename_partition_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Part_vals = part_vals;
          args.New_part = new_part;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Returns normally when neither O1 nor O2 is set in the reply; otherwise the first one set
        /// is thrown.
        /// </summary>
        public void recv_rename_partition()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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

        /// <summary>
        /// Returns the server's string value for the configuration key name.
        /// </summary>
        public string get_config_value(string name, string defaultValue)
        {
          send_get_config_value(name, defaultValue);
          return recv_get_config_value();
        }

        public void send_get_config_value(string name, string defaultValue)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_config_value", Thrift.Protocol.TMessageType.Call, seqid_));
          get_config_value_args args = new get_config_value_args();
          args.Name = name;
          // defaultValue is only sent in the request; this client never substitutes it locally
          // when the reply lacks a value.
          args.DefaultValue = defaultValue;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// O1 is the only declared error for this call; a reply with neither success nor O1 becomes
        /// a MissingResult exception.
        /// </summary>
        public string recv_get_config_value()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_config_value failed: unknown result");
        }

        /// <summary>
        /// Asks the server to split a partition name into its list of values; no parsing happens in
        /// this client.
        /// </summary>
        public System.Collections.Generic.List<string> partition_name_to_vals(string part_name)
        {
          send_partition_name_to_vals(part_name);
          return recv_partition_name_to_vals();
        }

        public void send_partition_name_to_vals(string part_name)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("partition_name_to_vals", Thrift.Protocol.TMessageType.Call, seqid_));
          partition_name_to_vals_args args = new partition_name_to_vals_args();
          args.Part_name = part_name;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Returns the list on success; O1 is the single declared error, checked only after the
        /// success flag.
        /// </summary>
        public System.Collections.Generic.List<string> recv_partition_name_to_vals()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "partition_name_to_vals failed: unknown result");
        }

        /// <summary>
        /// Makes the same round trip as partition_name_to_vals, but the reply is a dictionary from
        /// key to value instead of an ordered list.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> partition_name_to_spec(string part_name)
        {
          send_partition_name_to_spec(part_name);
          return recv_partition_name_to_spec();
        }

        public void send_partition_name_to_spec(string part_name)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("partition_name_to_spec", Thrift.Protocol.TMessageType.Call, seqid_));
          partition_name_to_spec_args args = new partition_name_to_spec_args();
          args.Part_name = part_name;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// The returned dictionary is whatever the result reader built; its keys and values are not
        /// validated here.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> recv_partition_name_to_spec()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "partition_name_to_spec failed: unknown result");
        }

        /// <summary>
        /// Records an event mark for the partition given by the part_vals key-value map; the call
        /// has no return value and has six declared error fields.
        /// </summary>
        public void markPartitionForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType)
        {
          send_markPartitionForEvent(db_name, tbl_name, part_vals, eventType);
          recv_markPartitionForEvent();
        }

        public void send_markPartitionForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markPartitionForEvent", Thrift.Protocol.TMessageType.Call, seqid_));
          markPartitionForEvent_args args = new markPartitionForEvent_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          // Here part_vals is a dictionary, unlike rename_partition, where it is a list of values.
          args.Part_vals = part_vals;
          // eventType is a PartitionEventType enum value stored in the args struct alongside the
          // map.
          args.EventType = eventType;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// The six error flags are checked from O1 through O6 in order; the first one set is thrown
        /// and the later ones are ignored, and if none is set the mark succeeded.
        /// </summary>
        public void recv_markPartitionForEvent()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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

        /// <summary>
        /// Asks whether the partition already carries a mark for eventType and returns the server's
        /// bool answer.
        /// </summary>
        public bool isPartitionMarkedForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType)
        {
          send_isPartitionMarkedForEvent(db_name, tbl_name, part_vals, eventType);
          return recv_isPartitionMarkedForEvent();
        }

        public void send_isPartitionMarkedForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("isPartitionMarkedForEvent", Thrift.Protocol.TMessageType.Call, seqid_));
          isPartitionMarkedForEvent_args args = new isPartitionMarkedForEvent_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Part_vals = part_vals;
          args.EventType = eventType;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// A false value is a real answer when the success flag is set; only an unset flag leads on
        /// to the six error checks and then to MissingResult.
        /// </summary>
        public bool recv_isPartitionMarkedForEvent()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "isPartitionMarkedForEvent failed: unknown result");
        }

        /// <summary>
        /// Creates the index described by new_index together with index_table, and returns the
        /// Index object the server sends back.
        /// </summary>
        public Index add_index(Index new_index, Table index_table)
        {
          send_add_index(new_index, index_table);
          return recv_add_index();
        }

        public void send_add_index(Index new_index, Table index_table)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_index", Thrift.Protocol.TMessageType.Call, seqid_));
          add_index_args args = new add_index_args();
          args.New_index = new_index;
          args.Index_table = index_table;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// After the success check, three declared errors, O1 to O3, are tested in order.
        /// </summary>
        public Index recv_add_index()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_index failed: unknown result");
        }

        /// <summary>
        /// The index to replace is located by dbname, base_tbl_name and idx_name, and new_idx is
        /// its replacement; the call returns nothing.
        /// </summary>
        public void alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx)
        {
          send_alter_index(dbname, base_tbl_name, idx_name, new_idx);
          recv_alter_index();
        }

        public void send_alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_index", Thrift.Protocol.TMessageType.Call, seqid_));
          alter_index_args args = new alter_index_args();
          args.Dbname = dbname;
          args.Base_tbl_name = base_tbl_name;
          args.Idx_name = idx_name;
          args.New_idx = new_idx;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Only O1 and O2 are declared; if neither is set, the method returns normally.
        /// </summary>
        public void recv_alter_index()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          alter_index_result result = new alter_index_result();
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
        /// deleteData is forwarded unchanged as a bool in the args, and the bool returned is the
        /// server's success field.
        /// </summary>
        public bool drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData)
        {
          send_drop_index_by_name(db_name, tbl_name, index_name, deleteData);
          return recv_drop_index_by_name();
        }

        public void send_drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_index_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
          drop_index_by_name_args args = new drop_index_by_name_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Index_name = index_name;
          args.DeleteData = deleteData;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// A false return is a valid answer, separate from failure; failures arrive as O1, O2 or a
        /// MissingResult exception.
        /// </summary>
        public bool recv_drop_index_by_name()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          drop_index_by_name_result result = new drop_index_by_name_result();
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_index_by_name failed: unknown result");
        }

        /// <summary>
        /// Looks up a single index by database, table and index name, and returns it.
        /// </summary>
        public Index get_index_by_name(string db_name, string tbl_name, string index_name)
        {
          send_get_index_by_name(db_name, tbl_name, index_name);
          return recv_get_index_by_name();
        }

        public void send_get_index_by_name(string db_name, string tbl_name, string index_name)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_index_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
          get_index_by_name_args args = new get_index_by_name_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Index_name = index_name;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        public Index recv_get_index_by_name()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          get_index_by_name_result result = new get_index_by_name_result();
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_index_by_name failed: unknown result");
        }

        /// <summary>
        /// max_indexes is a short, so a caller can pass at most 32767; this client sends it
        /// unchanged and does not cap or check the list it returns.
        /// </summary>
        public System.Collections.Generic.List<Index> get_indexes(string db_name, string tbl_name, short max_indexes)
        {
          send_get_indexes(db_name, tbl_name, max_indexes);
          return recv_get_indexes();
        }

        public void send_get_indexes(string db_name, string tbl_name, short max_indexes)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_indexes", Thrift.Protocol.TMessageType.Call, seqid_));
          get_indexes_args args = new get_indexes_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Max_indexes = max_indexes;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        public System.Collections.Generic.List<Index> recv_get_indexes()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_indexes failed: unknown result");
        }

        /// <summary>
        /// Takes the same arguments as get_indexes, but the reply holds only the index names as
        /// strings.
        /// </summary>
        public System.Collections.Generic.List<string> get_index_names(string db_name, string tbl_name, short max_indexes)
        {
          send_get_index_names(db_name, tbl_name, max_indexes);
          return recv_get_index_names();
        }

        public void send_get_index_names(string db_name, string tbl_name, short max_indexes)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_index_names", Thrift.Protocol.TMessageType.Call, seqid_));
          get_index_names_args args = new get_index_names_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Max_indexes = max_indexes;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        public System.Collections.Generic.List<string> recv_get_index_names()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          get_index_names_result result = new get_index_names_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          // O2 is the only declared error inspected for this call.
          if (result.__isset.o2) {
            throw result.O2;
          }
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_index_names failed: unknown result");
        }

        /// <summary>
        /// Sends one ColumnStatistics object for a table and returns the server's bool answer; four
        /// declared errors are possible.
        /// </summary>
        public bool update_table_column_statistics(ColumnStatistics stats_obj)
        {
          send_update_table_column_statistics(stats_obj);
          return recv_update_table_column_statistics();
        }

        public void send_update_table_column_statistics(ColumnStatistics stats_obj)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("update_table_column_statistics", Thrift.Protocol.TMessageType.Call, seqid_));
          update_table_column_statistics_args args = new update_table_column_statistics_args();
          args.Stats_obj = stats_obj;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Tests success first, then O1 through O4 in order, and the first flag set decides the
        /// outcome.
        /// </summary>
        public bool recv_update_table_column_statistics()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          update_table_column_statistics_result result = new update_table_column_statistics_result();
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "update_table_column_statistics failed: unknown result");
        }

        /// <summary>
        /// Has the same shape as update_table_column_statistics but applies to partition
        /// statistics; only the method name and the structs differ.
        /// </summary>
        public bool update_partition_column_statistics(ColumnStatistics stats_obj)
        {
          send_update_partition_column_statistics(stats_obj);
          return recv_update_partition_column_statistics();
        }

        public void send_update_partition_column_statistics(ColumnStatistics stats_obj)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("update_partition_column_statistics", Thrift.Protocol.TMessageType.Call, seqid_));
          update_partition_column_statistics_args args = new update_partition_column_statistics_args();
          args.Stats_obj = stats_obj;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        public bool recv_update_partition_column_statistics()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "update_partition_column_statistics failed: unknown result");
        }

        /// <summary>
        /// Fetches the statistics for one column of a table, identified by database, table and
        /// column name.
        /// </summary>
        public ColumnStatistics get_table_column_statistics(string db_name, string tbl_name, string col_name)
        {
          send_get_table_column_statistics(db_name, tbl_name, col_name);
          return recv_get_table_column_statistics();
        }

        public void send_get_table_column_statistics(string db_name, string tbl_name, string col_name)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_column_statistics", Thrift.Protocol.TMessageType.Call, seqid_));
          get_table_column_statistics_args args = new get_table_column_statistics_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Col_name = col_name;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }

        /// <summary>
        /// Whichever flag is set first, in the order success, O1, O2, O3, O4, decides whether a
        /// ColumnStatistics is returned or an exception is thrown.
        /// </summary>
        public ColumnStatistics recv_get_table_column_statistics()
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          get_table_column_statistics_result result = new get_table_column_statistics_result();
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
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_table_column_statistics failed: unknown result");
        }

        /// <summary>
        /// Requests column statistics for the partition named by part_name, then calls the matching
        /// receive step straight after the send.
        /// </summary>
        public ColumnStatistics get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
        {
          send_get_partition_column_statistics(db_name, tbl_name, part_name, col_name);
          return recv_get_partition_column_statistics();
        }

        /// <summary>
        /// Like every send step here, this only writes and flushes and reads nothing, so a caller
        /// can pair it with the receive method to split a call in two.
        /// </summary>
        public void send_get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name)
        {
          oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_column_statistics", Thrift.Protocol.TMessageType.Call, seqid_));
          get_partition_column_statistics_args args = new get_partition_column_statistics_args();
          args.Db_name = db_name;
          args.Tbl_name = tbl_name;
          args.Part_name = part_name;
          args.Col_name = col_name;
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          oprot_.Transport.Flush();
        }
      }
  }
}
