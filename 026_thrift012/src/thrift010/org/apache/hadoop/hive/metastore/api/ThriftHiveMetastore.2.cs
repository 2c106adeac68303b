/*
 * Implements the blocking client side of remote metastore calls that add, append, drop and fetch
 * partitions, plus the reply half of one table alteration. Each public call invokes send_X and
 * then recv_X. send_X writes a Call message tagged with the operation name and seqid_, serializes
 * a newly built args struct to oprot_ and flushes the transport. recv_X reads the reply from
 * iprot_. It turns a server application error into a thrown TApplicationException; otherwise it
 * reads the result struct and returns its success value or throws the first declared exception
 * whose isset flag is on. Every call shares the same two protocol objects, so each send has to be
 * followed by its own receive before another call starts on the same client.
 */
using System.Collections.Generic;

namespace thrift010.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
  public partial class Client : com.facebook.fb303.FacebookService.Client, Iface {
      /// <summary>
      /// Reads the reply to a void call. There is no success field to check, so the method returns
      /// normally once neither O1 nor O2 is flagged. Unlike the value-returning receives below, it
      /// cannot end in a MissingResult error.
      /// </summary>
      public void recv_alter_table_with_environment_context()
      {
        // Only the message type is examined; the reply's name and sequence id are read but not
        // compared. The next message on iprot_ is therefore taken to be the reply to the most
        // recent send.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed message carries a TApplicationException payload instead of the result
        // struct. The server uses it for failures outside the operation's declared exceptions.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message is ended before throwing so that iprot_ sits on a message boundary. The
          // next call on this client then starts reading at a fresh reply instead of the leftover
          // tail of this one.
          iprot_.ReadMessageEnd();
          throw x;
        }
        alter_table_with_environment_context_result result = new alter_table_with_environment_context_result();
        // The result struct records in its __isset flags which fields were actually present on the
        // wire. The checks below test those flags, not the field values.
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // O1 is tested before O2, so if a reply flagged both, only O1 would reach the caller.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        return;
      }

      /// <summary>
      /// Synchronous wrapper: it blocks until the reply has been read. It returns the Partition
      /// decoded from the reply, which is a separate object from the new_part that was sent.
      /// </summary>
      public Partition add_partition(Partition new_part)
      {
        send_add_partition(new_part);
        return recv_add_partition();
      }

      public void send_add_partition(Partition new_part)
      {
        // The operation name in the header is what the server dispatches on. seqid_ is written as
        // it stands; this method does not change it.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition", Thrift.Protocol.TMessageType.Call, seqid_));
        // A new args struct is built for every call, so no argument values carry over from a
        // previous request on this client.
        add_partition_args args = new add_partition_args();
        args.New_part = new_part;
        // Serializes the filled struct into the open message. Writing it after WriteMessageBegin
        // and before WriteMessageEnd keeps the args inside the message frame.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes the buffered request out before the matching receive begins to read.
        // With a buffered or framed transport, skipping this could leave the call unsent while the
        // receive waits for a reply.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the add_partition reply. The checks run in this order: the success flag returns
      /// the Partition, then O1, O2 and O3 are thrown in turn, and if nothing is flagged a
      /// MissingResult error is raised.
      /// </summary>
      public Partition recv_add_partition()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        add_partition_result result = new add_partition_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is tested first, so a reply flagging success returns even if an exception field
        // were also flagged.
        if (result.__isset.success) {
          return result.Success;
        }
        // Each of the three declared exceptions is thrown as the typed object read from the reply,
        // so callers can catch them by type instead of parsing a message.
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        if (result.__isset.o3) {
          throw result.O3;
        }
        // Reached only when the reply carried neither success nor any declared exception, for
        // example an empty result struct. The operation name is placed in the error text so the
        // failing call can be identified.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_partition failed: unknown result");
      }

      /// <summary>
      /// Same round trip as add_partition with an EnvironmentContext sent alongside the partition.
      /// Both values travel in a single args struct and a single message.
      /// </summary>
      public Partition add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context)
      {
        send_add_partition_with_environment_context(new_part, environment_context);
        return recv_add_partition_with_environment_context();
      }

      public void send_add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
        add_partition_with_environment_context_args args = new add_partition_with_environment_context_args();
        args.New_part = new_part;
        // environment_context is stored as given; this client neither checks it for null nor fills
        // in defaults before writing.
        args.Environment_context = environment_context;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the reply in the same order as recv_add_partition: success, then O1, O2, O3, then
      /// MissingResult.
      /// </summary>
      public Partition recv_add_partition_with_environment_context()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        add_partition_with_environment_context_result result = new add_partition_with_environment_context_result();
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
        // The error text names the environment_context variant, so it can be told apart from a
        // plain add_partition failure.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_partition_with_environment_context failed: unknown result");
      }

      /// <summary>
      /// Sends the whole list in one request and returns the int that the server places in the
      /// success field.
      /// </summary>
      public int add_partitions(List<Partition> new_parts)
      {
        send_add_partitions(new_parts);
        return recv_add_partitions();
      }

      public void send_add_partitions(List<Partition> new_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partitions", Thrift.Protocol.TMessageType.Call, seqid_));
        add_partitions_args args = new add_partitions_args();
        // The list is handed to the args struct unchanged; no count or null check happens on the
        // client before it is written.
        args.New_parts = new_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes an int result. Success, O1, O2 and O3 are checked in that order.
      /// </summary>
      public int recv_add_partitions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        add_partitions_result result = new add_partitions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The isset flag, not the value, decides the outcome. A reply with success = 0 returns 0
        // instead of falling through to the MissingResult error.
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_partitions failed: unknown result");
      }

      /// <summary>
      /// Identifies the target partition by its list of values together with the database and table
      /// names, and returns the Partition from the reply.
      /// </summary>
      public Partition append_partition(string db_name, string tbl_name, List<string> part_vals)
      {
        send_append_partition(db_name, tbl_name, part_vals);
        return recv_append_partition();
      }

      public void send_append_partition(string db_name, string tbl_name, List<string> part_vals)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition", Thrift.Protocol.TMessageType.Call, seqid_));
        append_partition_args args = new append_partition_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        // part_vals is forwarded in the caller's order; this client does not reorder or validate
        // the values.
        args.Part_vals = part_vals;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same decode order as the other Partition-returning receives: success, O1, O2, O3, then
      /// MissingResult.
      /// </summary>
      public Partition recv_append_partition()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        append_partition_result result = new append_partition_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "append_partition failed: unknown result");
      }

      /// <summary>
      /// Variant of append_partition that identifies the partition by a single part_name string
      /// instead of a list of values. Reply handling is the same.
      /// </summary>
      public Partition append_partition_by_name(string db_name, string tbl_name, string part_name)
      {
        send_append_partition_by_name(db_name, tbl_name, part_name);
        return recv_append_partition_by_name();
      }

      public void send_append_partition_by_name(string db_name, string tbl_name, string part_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
        append_partition_by_name_args args = new append_partition_by_name_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        // part_name is forwarded as one string; any parsing of it into values happens beyond this
        // client.
        args.Part_name = part_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Checks success, then O1, O2 and O3, and raises MissingResult if none of them is flagged.
      /// </summary>
      public Partition recv_append_partition_by_name()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        append_partition_by_name_result result = new append_partition_by_name_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "append_partition_by_name failed: unknown result");
      }

      /// <summary>
      /// Drops the partition identified by part_vals and returns the bool from the reply.
      /// deleteData travels with the request.
      /// </summary>
      public bool drop_partition(string db_name, string tbl_name, List<string> part_vals, bool deleteData)
      {
        send_drop_partition(db_name, tbl_name, part_vals, deleteData);
        return recv_drop_partition();
      }

      public void send_drop_partition(string db_name, string tbl_name, List<string> part_vals, bool deleteData)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_partition_args args = new drop_partition_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        // deleteData is copied into the args struct as given; this client attaches no meaning to
        // it.
        args.DeleteData = deleteData;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The drop reply declares only two exception slots. After success, only O1 and then O2 are
      /// checked before the MissingResult error.
      /// </summary>
      public bool recv_drop_partition()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_partition_result result = new drop_partition_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Worked case: the server answers with success = false. The isset flag is on, so false is
        // returned to the caller instead of being treated as a missing result.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_partition failed: unknown result");
      }

      /// <summary>
      /// Same as drop_partition, but the partition is named by a single string instead of a list of
      /// values.
      /// </summary>
      public bool drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData)
      {
        send_drop_partition_by_name(db_name, tbl_name, part_name, deleteData);
        return recv_drop_partition_by_name();
      }

      public void send_drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
        drop_partition_by_name_args args = new drop_partition_by_name_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_name = part_name;
        args.DeleteData = deleteData;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decode order is success, O1, O2, then MissingResult; a flagged false success still returns
      /// false.
      /// </summary>
      public bool recv_drop_partition_by_name()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        drop_partition_by_name_result result = new drop_partition_by_name_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_partition_by_name failed: unknown result");
      }

      /// <summary>
      /// Fetches a single partition by its values. Only O1 and O2 are possible declared failures on
      /// this path.
      /// </summary>
      public Partition get_partition(string db_name, string tbl_name, List<string> part_vals)
      {
        send_get_partition(db_name, tbl_name, part_vals);
        return recv_get_partition();
      }

      public void send_get_partition(string db_name, string tbl_name, List<string> part_vals)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partition_args args = new get_partition_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the decoded Partition when success is flagged. Otherwise it throws O1, then O2,
      /// and finally MissingResult.
      /// </summary>
      public Partition recv_get_partition()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_result result = new get_partition_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partition failed: unknown result");
      }

      /// <summary>
      /// Fetches a partition while also sending user_name and group_names. This client only
      /// forwards them and does not act on them itself.
      /// </summary>
      public Partition get_partition_with_auth(string db_name, string tbl_name, List<string> part_vals, string user_name, List<string> group_names)
      {
        send_get_partition_with_auth(db_name, tbl_name, part_vals, user_name, group_names);
        return recv_get_partition_with_auth();
      }

      public void send_get_partition_with_auth(string db_name, string tbl_name, List<string> part_vals, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_with_auth", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partition_with_auth_args args = new get_partition_with_auth_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.User_name = user_name;
        // group_names is sent exactly as the caller built it, including its order and any
        // duplicates.
        args.Group_names = group_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same decode order as recv_get_partition: success, O1, O2, then MissingResult.
      /// </summary>
      public Partition recv_get_partition_with_auth()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_with_auth_result result = new get_partition_with_auth_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partition_with_auth failed: unknown result");
      }

      /// <summary>
      /// Fetches a single partition by its name string. The round trip is otherwise the same as
      /// get_partition.
      /// </summary>
      public Partition get_partition_by_name(string db_name, string tbl_name, string part_name)
      {
        send_get_partition_by_name(db_name, tbl_name, part_name);
        return recv_get_partition_by_name();
      }

      public void send_get_partition_by_name(string db_name, string tbl_name, string part_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partition_by_name_args args = new get_partition_by_name_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_name = part_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Checks success first, then O1 and O2; if none is flagged it raises a MissingResult error
      /// naming get_partition_by_name.
      /// </summary>
      public Partition recv_get_partition_by_name()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_by_name_result result = new get_partition_by_name_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partition_by_name failed: unknown result");
      }

      /// <summary>
      /// Lists the table's partitions. max_parts is a short, so the largest limit that can be
      /// expressed is 32767; it is forwarded unchanged.
      /// </summary>
      public List<Partition> get_partitions(string db_name, string tbl_name, short max_parts)
      {
        send_get_partitions(db_name, tbl_name, max_parts);
        return recv_get_partitions();
      }

      public void send_get_partitions(string db_name, string tbl_name, short max_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partitions_args args = new get_partitions_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the list from the reply's success field as decoded. This client applies no
      /// max_parts trimming of its own.
      /// </summary>
      public List<Partition> recv_get_partitions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partitions_result result = new get_partitions_result();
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions failed: unknown result");
      }

      /// <summary>
      /// Like get_partitions, but adds user_name and group_names to the request; five arguments go
      /// into one args struct.
      /// </summary>
      public List<Partition> get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, List<string> group_names)
      {
        send_get_partitions_with_auth(db_name, tbl_name, max_parts, user_name, group_names);
        return recv_get_partitions_with_auth();
      }

      public void send_get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_with_auth", Thrift.Protocol.TMessageType.Call, seqid_));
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

      /// <summary>
      /// Decode order is success, O1, O2, then MissingResult.
      /// </summary>
      public List<Partition> recv_get_partitions_with_auth()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions_with_auth failed: unknown result");
      }

      /// <summary>
      /// Returns partition names as strings instead of Partition objects, limited by the short
      /// max_parts sent with the request.
      /// </summary>
      public List<string> get_partition_names(string db_name, string tbl_name, short max_parts)
      {
        send_get_partition_names(db_name, tbl_name, max_parts);
        return recv_get_partition_names();
      }

      public void send_get_partition_names(string db_name, string tbl_name, short max_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partition_names_args args = new get_partition_names_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the list of names from the reply.
      /// </summary>
      public List<string> recv_get_partition_names()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_partition_names_result result = new get_partition_names_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        // This receive checks only O2 after success. A reply flagging neither success nor O2 ends
        // in the MissingResult error below.
        if (result.__isset.o2) {
          throw result.O2;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partition_names failed: unknown result");
      }

      /// <summary>
      /// Lists partitions matching the given part_vals, capped by max_parts. Both values are
      /// forwarded without any client-side interpretation.
      /// </summary>
      public List<Partition> get_partitions_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        send_get_partitions_ps(db_name, tbl_name, part_vals, max_parts);
        return recv_get_partitions_ps();
      }

      public void send_get_partitions_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partitions_ps_args args = new get_partitions_ps_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Checks success, then O1 and O2, then MissingResult.
      /// </summary>
      public List<Partition> recv_get_partitions_ps()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions_ps failed: unknown result");
      }

      /// <summary>
      /// The widest request in this group: table identity, part_vals, max_parts, user_name and
      /// group_names all go into one args struct.
      /// </summary>
      public List<Partition> get_partitions_ps_with_auth(string db_name, string tbl_name, List<string> part_vals, short max_parts, string user_name, List<string> group_names)
      {
        send_get_partitions_ps_with_auth(db_name, tbl_name, part_vals, max_parts, user_name, group_names);
        return recv_get_partitions_ps_with_auth();
      }

      public void send_get_partitions_ps_with_auth(string db_name, string tbl_name, List<string> part_vals, short max_parts, string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps_with_auth", Thrift.Protocol.TMessageType.Call, seqid_));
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

      /// <summary>
      /// Same decode order as recv_get_partitions_ps.
      /// </summary>
      public List<Partition> recv_get_partitions_ps_with_auth()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions_ps_with_auth failed: unknown result");
      }

      /// <summary>
      /// Returns only partition names for the given part_vals. Unlike get_partition_names, its
      /// receive step checks both O1 and O2.
      /// </summary>
      public List<string> get_partition_names_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        send_get_partition_names_ps(db_name, tbl_name, part_vals, max_parts);
        return recv_get_partition_names_ps();
      }

      public void send_get_partition_names_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names_ps", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partition_names_ps_args args = new get_partition_names_ps_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Part_vals = part_vals;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Checks success, then O1, then O2, and raises MissingResult if none of them is flagged.
      /// </summary>
      public List<string> recv_get_partition_names_ps()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partition_names_ps failed: unknown result");
      }

      /// <summary>
      /// Sends filter as an opaque string along with max_parts. The client does not parse or
      /// validate it, so a malformed filter only surfaces through the reply's O1, O2 or an
      /// application exception.
      /// </summary>
      public List<Partition> get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts)
      {
        send_get_partitions_by_filter(db_name, tbl_name, filter, max_parts);
        return recv_get_partitions_by_filter();
      }

      public void send_get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_by_filter", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partitions_by_filter_args args = new get_partitions_by_filter_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        args.Filter = filter;
        args.Max_parts = max_parts;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decode order is success, O1, O2, then MissingResult.
      /// </summary>
      public List<Partition> recv_get_partitions_by_filter()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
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
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions_by_filter failed: unknown result");
      }

      /// <summary>
      /// Fetches the partitions listed in names and returns the decoded list. It follows the same
      /// send-then-receive sequence as the calls above.
      /// </summary>
      public List<Partition> get_partitions_by_names(string db_name, string tbl_name, List<string> names)
      {
        send_get_partitions_by_names(db_name, tbl_name, names);
        return recv_get_partitions_by_names();
      }

      public void send_get_partitions_by_names(string db_name, string tbl_name, List<string> names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_by_names", Thrift.Protocol.TMessageType.Call, seqid_));
        get_partitions_by_names_args args = new get_partitions_by_names_args();
        args.Db_name = db_name;
        args.Tbl_name = tbl_name;
        // names is copied into the args struct without checks. Duplicates or an empty list are
        // passed through to the server as they are.
        args.Names = names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushes so the request leaves the client before the receive step that follows it in
        // get_partitions_by_names.
        oprot_.Transport.Flush();
      }
    }
  }
}
