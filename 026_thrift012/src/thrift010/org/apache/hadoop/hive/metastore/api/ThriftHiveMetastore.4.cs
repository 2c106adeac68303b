/*
 * Serves the server side of the metastore calls in this part of Processor: each method turns one
 * incoming request into one Reply message. Every method follows the same fixed order. It reads the
 * call's argument struct from iprot and closes the request with ReadMessageEnd. It then forwards
 * the fields to the handler in iface_ and stores either the return value or a declared exception
 * in a result struct. Last, it writes that struct to oprot inside a Reply header with the same
 * name and seqid, and flushes. Each method reuses the two protocols it is given and keeps no state
 * of its own between calls.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace thrift010.org.apache.hadoop.hive.metastore.api
{
  public partial class ThriftHiveMetastore {
    public partial class Processor : thrift010.com.facebook.fb303.FacebookService.Processor, Thrift.TProcessor {
      /// <summary>
      /// Runs after the caller has read the message header; seqid is that header's sequence id, and
      /// the only thing carried over from it into the reply.
      /// </summary>
      public void alter_table_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        alter_table_with_environment_context_args args = new alter_table_with_environment_context_args();
        // Consumes the argument fields from the request body; this has to happen before
        // ReadMessageEnd so the protocol walks the message in wire order.
        args.Read(iprot);
        // Finishes the request before any reply bytes are written; if it were skipped, the input
        // side would be left partway through the message when the next request is read.
        iprot.ReadMessageEnd();
        alter_table_with_environment_context_result result = new alter_table_with_environment_context_result();
        try {
          // The handler returns nothing, so Success is never set; the reply holds no field, or
          // just one of O1 and O2 when a declared exception was thrown.
          iface_.alter_table_with_environment_context(args.Dbname, args.Tbl_name, args.New_tbl, args.Environment_context);
        } catch (InvalidOperationException o1) {
          // Declared exceptions become result fields and reach the client as an ordinary Reply;
          // any other exception type leaves this method before anything is written to oprot.
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        // The reply header echoes the method name and the caller's seqid, so a request sent with
        // seqid 42 is answered with a Reply carrying 42, which lets the client match them.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Pushes the buffered reply out; on a buffered or framed transport the client would
        // otherwise keep waiting for bytes that never leave this side.
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Same sequence as the method above, but the handler's return value is kept: it goes into
      /// Success only when the call returns normally.
      /// </summary>
      public void add_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        add_partition_args args = new add_partition_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        add_partition_result result = new add_partition_result();
        try {
          // If the handler throws, this assignment never runs, so Success keeps its default and
          // exactly one of O1 to O3 holds the exception.
          result.Success = iface_.add_partition(args.New_part);
        } catch (InvalidObjectException o1) {
          result.O1 = o1;
        } catch (AlreadyExistsException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          // C# takes the first catch clause whose type matches, in the order listed, so reordering
          // these clauses can change which slot an exception lands in.
          result.O3 = o3;
        }
        // The name string must match the call name exactly, since the client checks the reply
        // header against the call it sent.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Works like add_partition with one extra argument, Environment_context, passed through
      /// unchanged; the exception-to-slot mapping is the same: InvalidObject to O1, AlreadyExists
      /// to O2, Meta to O3.
      /// </summary>
      public void add_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        add_partition_with_environment_context_args args = new add_partition_with_environment_context_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        add_partition_with_environment_context_result result = new add_partition_with_environment_context_result();
        try {
          result.Success = iface_.add_partition_with_environment_context(args.New_part, args.Environment_context);
        } catch (InvalidObjectException o1) {
          result.O1 = o1;
        } catch (AlreadyExistsException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// The whole New_parts collection goes to the handler in one call, and one Success value
      /// comes back; a throw at any point yields a single exception field for the entire request.
      /// </summary>
      public void add_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        add_partitions_args args = new add_partitions_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        add_partitions_result result = new add_partitions_result();
        try {
          result.Success = iface_.add_partitions(args.New_parts);
        } catch (InvalidObjectException o1) {
          result.O1 = o1;
        } catch (AlreadyExistsException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partitions", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// The target is given as a Part_vals list here, whereas the by-name variant below passes a
      /// single Part_name string; the exception slots are the same in both.
      /// </summary>
      public void append_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        append_partition_args args = new append_partition_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        append_partition_result result = new append_partition_result();
        try {
          result.Success = iface_.append_partition(args.Db_name, args.Tbl_name, args.Part_vals);
        } catch (InvalidObjectException o1) {
          result.O1 = o1;
        } catch (AlreadyExistsException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Same flow as append_partition but keyed by Part_name; the three catch clauses fill O1 to
      /// O3 in the same order.
      /// </summary>
      public void append_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        append_partition_by_name_args args = new append_partition_by_name_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        append_partition_by_name_result result = new append_partition_by_name_result();
        try {
          result.Success = iface_.append_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name);
        } catch (InvalidObjectException o1) {
          result.O1 = o1;
        } catch (AlreadyExistsException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// DeleteData is forwarded as received; this method never reads it. Here
      /// NoSuchObjectException goes to O1 and MetaException to O2.
      /// </summary>
      public void drop_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        drop_partition_args args = new drop_partition_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        drop_partition_result result = new drop_partition_result();
        try {
          result.Success = iface_.drop_partition(args.Db_name, args.Tbl_name, args.Part_vals, args.DeleteData);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Matches drop_partition except that the partition is given by Part_name; the slot numbering
      /// is identical.
      /// </summary>
      public void drop_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        drop_partition_by_name_args args = new drop_partition_by_name_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        drop_partition_by_name_result result = new drop_partition_by_name_result();
        try {
          result.Success = iface_.drop_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name, args.DeleteData);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Slot order is the reverse of drop_partition: MetaException fills O1 and
      /// NoSuchObjectException fills O2. Check each result type's own numbering before copying
      /// catch blocks between methods.
      /// </summary>
      public void get_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partition_args args = new get_partition_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partition_result result = new get_partition_result();
        try {
          result.Success = iface_.get_partition(args.Db_name, args.Tbl_name, args.Part_vals);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// User_name and Group_names are passed beside the lookup keys; this method does not read
      /// them, only hands them to the handler.
      /// </summary>
      public void get_partition_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partition_with_auth_args args = new get_partition_with_auth_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partition_with_auth_result result = new get_partition_with_auth_result();
        try {
          result.Success = iface_.get_partition_with_auth(args.Db_name, args.Tbl_name, args.Part_vals, args.User_name, args.Group_names);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Lookup by Part_name with the same slot order as get_partition: Meta to O1, NoSuchObject to
      /// O2.
      /// </summary>
      public void get_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partition_by_name_args args = new get_partition_by_name_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partition_by_name_result result = new get_partition_by_name_result();
        try {
          result.Success = iface_.get_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Max_parts reaches the handler untouched; no range or sign check happens here, so a client
      /// value such as 0 or -1 arrives as sent.
      /// </summary>
      public void get_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partitions_args args = new get_partitions_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partitions_result result = new get_partitions_result();
        try {
          // Unlike get_partition, NoSuchObjectException takes O1 and MetaException O2 here.
          result.Success = iface_.get_partitions(args.Db_name, args.Tbl_name, args.Max_parts);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Combines get_partitions' Max_parts with the auth arguments; five values are forwarded in
      /// the order the handler takes them.
      /// </summary>
      public void get_partitions_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partitions_with_auth_args args = new get_partitions_with_auth_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partitions_with_auth_result result = new get_partitions_with_auth_result();
        try {
          result.Success = iface_.get_partitions_with_auth(args.Db_name, args.Tbl_name, args.Max_parts, args.User_name, args.Group_names);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Only MetaException is caught, and it is stored in O2; any other exception,
      /// NoSuchObjectException included, leaves before a reply is written.
      /// </summary>
      public void get_partition_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partition_names_args args = new get_partition_names_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partition_names_result result = new get_partition_names_result();
        try {
          result.Success = iface_.get_partition_names(args.Db_name, args.Tbl_name, args.Max_parts);
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Forwards a partial Part_vals list with Max_parts; MetaException goes to O1 and
      /// NoSuchObjectException to O2.
      /// </summary>
      public void get_partitions_ps_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partitions_ps_args args = new get_partitions_ps_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partitions_ps_result result = new get_partitions_ps_result();
        try {
          result.Success = iface_.get_partitions_ps(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Forwards six arguments. The slot order flips compared with get_partitions_ps: NoSuchObject
      /// is O1 and Meta is O2.
      /// </summary>
      public void get_partitions_ps_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partitions_ps_with_auth_args args = new get_partitions_ps_with_auth_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partitions_ps_with_auth_result result = new get_partitions_ps_with_auth_result();
        try {
          result.Success = iface_.get_partitions_ps_with_auth(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts, args.User_name, args.Group_names);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Same inputs and slot order as get_partitions_ps; only the handler called and the result
      /// type differ.
      /// </summary>
      public void get_partition_names_ps_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partition_names_ps_args args = new get_partition_names_ps_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partition_names_ps_result result = new get_partition_names_ps_result();
        try {
          result.Success = iface_.get_partition_names_ps(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names_ps", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// The Filter string is handed over as received; nothing here parses or checks it before the
      /// handler sees it.
      /// </summary>
      public void get_partitions_by_filter_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_partitions_by_filter_args args = new get_partitions_by_filter_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_partitions_by_filter_result result = new get_partitions_by_filter_result();
        try {
          result.Success = iface_.get_partitions_by_filter(args.Db_name, args.Tbl_name, args.Filter, args.Max_parts);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_by_filter", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
      /// <summary>
      /// Names is forwarded as one collection, and the handler's single return value becomes
      /// Success.
      /// </summary>
      public void get_partitions_by_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Void handler, so the reply carries at most one exception field; InvalidOperation goes to
      /// O1 and Meta to O2.
      /// </summary>
      public void alter_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        alter_partition_args args = new alter_partition_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        alter_partition_result result = new alter_partition_result();
        try {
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
      /// Batch form of alter_partition: New_parts goes over in one call, and one exception field
      /// stands for the whole batch.
      /// </summary>
      public void alter_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        alter_partitions_args args = new alter_partitions_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        alter_partitions_result result = new alter_partitions_result();
        try {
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
      /// Adds Environment_context to the alter_partition arguments; catch order and slots are
      /// unchanged.
      /// </summary>
      public void alter_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Passes both the current Part_vals and New_part; the handler returns nothing, so only O1 or
      /// O2 can be set.
      /// </summary>
      public void rename_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Forwards Name and DefaultValue. Only ConfigValSecurityException is mapped, into O1; every
      /// other exception escapes without a reply.
      /// </summary>
      public void get_config_value_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        get_config_value_args args = new get_config_value_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_config_value_result result = new get_config_value_result();
        try {
          // Success is the handler's string answer; this method adds no fallback of its own when
          // DefaultValue is used.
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
      /// One input, Part_name; MetaException is the only declared case and fills O1.
      /// </summary>
      public void partition_name_to_vals_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Mirrors partition_name_to_vals, with a different handler and result type.
      /// </summary>
      public void partition_name_to_spec_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Six declared exception types, each with its own slot from O1 to O6; because the handler
      /// returns nothing, a reply with none of them set means it returned normally.
      /// </summary>
      public void markPartitionForEvent_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        markPartitionForEvent_args args = new markPartitionForEvent_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markPartitionForEvent_result result = new markPartitionForEvent_result();
        try {
          // EventType is forwarded without inspection, along with the identifying database, table
          // and Part_vals.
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
      /// Same six exception slots as markPartitionForEvent, plus Success, which receives the
      /// handler's return value when no exception is thrown.
      /// </summary>
      public void isPartitionMarkedForEvent_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// New_index and Index_table go to the handler together; the catch slots match add_partition:
      /// InvalidObject to O1, AlreadyExists to O2, Meta to O3.
      /// </summary>
      public void add_index_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// Forwards the database, base table, index name and new definition; void, so only O1 or O2
      /// can come back.
      /// </summary>
      public void alter_index_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        alter_index_args args = new alter_index_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        alter_index_result result = new alter_index_result();
        try {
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
      /// DeleteData is passed straight through; NoSuchObject fills O1 and Meta fills O2, the same
      /// order as drop_partition.
      /// </summary>
      public void drop_index_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
      /// The slot order is reversed from drop_index_by_name: MetaException takes O1 and
      /// NoSuchObjectException O2.
      /// </summary>
      public void get_index_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
        // The flush ends the last handler, like every other: nothing is written to oprot after it
        // for this request.
        oprot.Transport.Flush();
      }
    }
  }
}
