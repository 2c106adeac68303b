/*
 * Serves table and partition calls of the metastore Thrift service on the server side, one public
 * method per remote call, all sharing the handler in iface_ and the input and output protocols
 * passed in. Each method starts at the argument struct, so the caller must already have read the
 * message header and hands over its seqid. The method decodes the struct with the matching *_args
 * type, ends the incoming message, calls the handler method of the same name, and packs the return
 * value or any declared exception into the matching *_result type. It then writes a Reply message
 * carrying the same name and seqid, and flushes the transport. An exception of a type a method
 * does not catch leaves it before anything is written to the output protocol.
 */
namespace thrift012.org.apache.hadoop.hive.metastore.api {
    using System;
    using Thrift;
    using Thrift.Collections;
    using Thrift.Protocol;
    using Thrift.Transport;
    public partial class ThriftHiveMetastore {
        public partial class Processor : thrift012.com.facebook.fb303.FacebookService.Processor , Thrift.TProcessor {
            /// <summary>
            /// Handles one create_table call. It reads the args, runs the handler, and answers with
            /// a Reply unless an exception outside the four caught types escapes first, in which
            /// case nothing is written.
            /// </summary>
            public void create_table_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_args();
              // Fills the argument struct field by field from the input protocol. If decoding
              // throws, control leaves here and the handler is never called.
              args.Read(iprot);
              // Closes the incoming message before the handler runs. This leaves the input
              // protocol positioned past this request however the handler ends.
              iprot.ReadMessageEnd();
              // A new result object for each call. create_table returns nothing, so on success no
              // field of it is assigned here.
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_result();
              try
              {
                // Passes the decoded table to the handler. Any exception not listed below leaves
                // this method, so the caller gets no reply from here for that request.
                iface_.create_table(args.Tbl);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o1)
              {
                // Declared failures are not rethrown; each is kept in its own result field and
                // sent as a normal reply. For example, an AlreadyExistsException lands in O1 while
                // O2 to O4 stay unassigned.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o4)
              {
                result.O4 = o4;
              }
              // The reply reuses the method name and the request's seqid, so seqid 7 in gives
              // seqid 7 out and the caller can pair the answer with its request. The message type
              // is Reply even when an exception was stored.
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("create_table", Thrift.Protocol.TMessageType.Reply, seqid)); 
              // Serialises the result between message begin and end. At most one of its fields was
              // assigned above.
              result.Write(oprot);
              oprot.WriteMessageEnd();
              // Pushes buffered bytes to the underlying transport. Without this a buffered
              // transport could hold the reply back while the caller waits for it.
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles create_table_with_environment_context the same way as create_table, with one
            /// more argument passed through to the handler.
            /// </summary>
            public void create_table_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.create_table_with_environment_context_result();
              try
              {
                // Passes the table and the environment context, both taken from the decoded args.
                // The four caught types map to O1 to O4 in the same order as for create_table.
                iface_.create_table_with_environment_context(args.Tbl, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o1)
              {
                // An AlreadyExistsException is stored in O1. A NoSuchObjectException would go to
                // O4, and the reply is still sent.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o4)
              {
                result.O4 = o4;
              }
              // The name written here must be this call's own name, not create_table's, because
              // the reply is matched by name as well as by seqid.
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("create_table_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_table. It catches only two exception types, and the handler's result is
            /// void.
            /// </summary>
            public void drop_table_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_result();
              try
              {
                // Passes database name, table name and the DeleteData flag from the args in that
                // order. Nothing is returned, so on success the result keeps no assigned field.
                iface_.drop_table(args.Dbname, args.Name, args.DeleteData);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                // A NoSuchObjectException goes into O1.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                // A MetaException goes into O3; this method assigns no O2 field.
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_table", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              // Flushes so the drop reply reaches the caller now rather than staying in a
              // transport buffer.
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_table_with_environment_context. It mirrors drop_table and appends the
            /// environment context as the last handler argument.
            /// </summary>
            public void drop_table_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_table_with_environment_context_result();
              try
              {
                // The handler arguments are Dbname, Name, DeleteData and Environment_context, in
                // that order. The exception mapping is the same as drop_table's: O1 and O3.
                iface_.drop_table_with_environment_context(args.Dbname, args.Name, args.DeleteData, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                // The MetaException is stored in O3, as in drop_table.
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_table_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_tables. This is the first method here with a return value, and the value
            /// travels in result.Success.
            /// </summary>
            public void get_tables_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_tables_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_tables_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_tables_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_tables_result();
              try
              {
                // Success is assigned only when the handler returns. If it throws, Success keeps
                // its default and only the exception field is set. Database name and pattern are
                // passed through unchanged.
                result.Success = iface_.get_tables(args.Db_name, args.Pattern);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is the only declared failure here and goes into O1. Any other
                // exception escapes without a reply.
                result.O1 = o1;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_tables", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_all_tables. It takes only a database name and returns the handler's
            /// result.
            /// </summary>
            public void get_all_tables_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_all_tables_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_all_tables_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_all_tables_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_all_tables_result();
              try
              {
                // The handler's return value is stored as Success. For example, a list of three
                // names is sent back as those three entries in Success.
                result.Success = iface_.get_all_tables(args.Db_name);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is the only caught type and is stored in O1.
                result.O1 = o1;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_all_tables", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_table, which looks up a single table by database and table name.
            /// </summary>
            public void get_table_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_result();
              try
              {
                // Passes Dbname and Tbl_name. On return the value is put in Success; on a caught
                // exception Success stays unassigned.
                result.Success = iface_.get_table(args.Dbname, args.Tbl_name);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // The MetaException goes into O1. Here the order is reversed from drop_table:
                // NoSuchObjectException follows in O2.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                // A missing table, reported as a NoSuchObjectException, is stored in O2 rather
                // than thrown to the caller of this method.
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_table_objects_by_name. A database name and a collection of table names
            /// go in, and the handler's result comes back in Success.
            /// </summary>
            public void get_table_objects_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_objects_by_name_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_objects_by_name_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_objects_by_name_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_objects_by_name_result();
              try
              {
                // Tbl_names is handed to the handler as decoded, with no filtering or checks in
                // this method.
                result.Success = iface_.get_table_objects_by_name(args.Dbname, args.Tbl_names);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is stored in O1, InvalidOperationException in O2 and
                // UnknownDBException in O3.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidOperationException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.UnknownDBException o3)
              {
                // An UnknownDBException is sent back in O3 inside a normal Reply, so the caller
                // sees the failure only by checking that field.
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_objects_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_table_names_by_filter. It has the same three exception types and field
            /// order as get_table_objects_by_name.
            /// </summary>
            public void get_table_names_by_filter_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_names_by_filter_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_names_by_filter_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_names_by_filter_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_table_names_by_filter_result();
              try
              {
                // Passes database name, filter and Max_tables through as decoded. This method does
                // not check or interpret the limit.
                result.Success = iface_.get_table_names_by_filter(args.Dbname, args.Filter, args.Max_tables);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // O1 holds a MetaException, O2 an InvalidOperationException and O3 an
                // UnknownDBException; only the one that was caught is assigned.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidOperationException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.UnknownDBException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_names_by_filter", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles alter_table. It replaces the named table's definition through the handler
            /// and returns no value.
            /// </summary>
            public void alter_table_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_result();
              try
              {
                // The handler receives database name, current table name and the new table object
                // from the args. On success nothing is assigned to the result.
                iface_.alter_table(args.Dbname, args.Tbl_name, args.New_tbl);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidOperationException o1)
              {
                // An InvalidOperationException goes into O1 and a MetaException into O2.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles alter_table_with_environment_context. It is the same as alter_table plus the
            /// environment context.
            /// </summary>
            public void alter_table_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.alter_table_with_environment_context_result();
              try
              {
                // Environment_context is the fourth handler argument. The exception mapping
                // matches alter_table: O1, then O2.
                iface_.alter_table_with_environment_context(args.Dbname, args.Tbl_name, args.New_tbl, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidOperationException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                // A MetaException is stored in O2 and still answered with a normal Reply.
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles add_partition. The handler's return value is sent in Success.
            /// </summary>
            public void add_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_result();
              try
              {
                // Passes the single new partition from the args. The returned value becomes
                // Success, and if the handler throws, Success stays unassigned.
                result.Success = iface_.add_partition(args.New_part);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                // Here InvalidObjectException is O1 and AlreadyExistsException is O2, the reverse
                // of create_table's order. Keep the field numbers as they are when editing.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                // A MetaException is stored in O3.
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles add_partition_with_environment_context. It is add_partition with the
            /// environment context appended.
            /// </summary>
            public void add_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partition_with_environment_context_result();
              try
              {
                // The handler gets the new partition and the context. Its return value is stored
                // as Success.
                result.Success = iface_.add_partition_with_environment_context(args.New_part, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                // Exception mapping as in add_partition: InvalidObjectException in O1,
                // AlreadyExistsException in O2, MetaException in O3.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles add_partitions, the batch form that passes a collection of partitions in one
            /// call.
            /// </summary>
            public void add_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partitions_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partitions_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partitions_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.add_partitions_result();
              try
              {
                // New_parts goes to the handler as decoded, and whatever it returns is put in
                // Success. A failure for the batch yields one exception field, not one per
                // partition.
                result.Success = iface_.add_partitions(args.New_parts);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                // InvalidObjectException in O1, AlreadyExistsException in O2 and MetaException in
                // O3, the same as the single-partition add.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partitions", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles append_partition. The partition is identified by its value list instead of a
            /// partition object.
            /// </summary>
            public void append_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_result();
              try
              {
                // Passes database name, table name and Part_vals in that order, and the returned
                // value becomes Success.
                result.Success = iface_.append_partition(args.Db_name, args.Tbl_name, args.Part_vals);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                // AlreadyExistsException is stored in O2, matching the add_partition family.
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles append_partition_with_environment_context. It is append_partition plus the
            /// context argument.
            /// </summary>
            public void append_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_with_environment_context_result();
              try
              {
                // Environment_context is passed after Part_vals. The exception mapping is
                // unchanged from append_partition.
                result.Success = iface_.append_partition_with_environment_context(args.Db_name, args.Tbl_name, args.Part_vals, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles append_partition_by_name. The partition is given by one name string rather
            /// than a value list.
            /// </summary>
            public void append_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_result();
              try
              {
                // Passes Db_name, Tbl_name and Part_name, and stores the handler's return value in
                // Success.
                result.Success = iface_.append_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                // InvalidObjectException is O1, AlreadyExistsException is O2 and MetaException is
                // O3.
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles append_partition_by_name_with_environment_context. It is the by-name append
            /// with the context appended.
            /// </summary>
            public void append_partition_by_name_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.append_partition_by_name_with_environment_context_result();
              try
              {
                // Four handler arguments: database, table, partition name and environment context.
                // The returned value goes to Success.
                result.Success = iface_.append_partition_by_name_with_environment_context(args.Db_name, args.Tbl_name, args.Part_name, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.AlreadyExistsException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o3)
              {
                result.O3 = o3;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_partition. Unlike drop_table it returns a value, which is sent in
            /// Success.
            /// </summary>
            public void drop_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_result();
              try
              {
                // Passes database, table, partition values and the DeleteData flag. The handler's
                // return value, not a constant, is stored as Success.
                result.Success = iface_.drop_partition(args.Db_name, args.Tbl_name, args.Part_vals, args.DeleteData);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                // NoSuchObjectException goes to O1 and MetaException to O2. Here the MetaException
                // field is O2, whereas drop_table uses O3.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_partition_with_environment_context. It is drop_partition with the
            /// context as the fifth argument.
            /// </summary>
            public void drop_partition_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_with_environment_context_result();
              try
              {
                // The argument order is Db_name, Tbl_name, Part_vals, DeleteData,
                // Environment_context. Success takes the returned value.
                result.Success = iface_.drop_partition_with_environment_context(args.Db_name, args.Tbl_name, args.Part_vals, args.DeleteData, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                // The MetaException is stored in O2, as in drop_partition.
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_partition_by_name. The partition is chosen by name instead of by a
            /// value list.
            /// </summary>
            public void drop_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_result();
              try
              {
                // Passes Part_name in place of Part_vals, followed by DeleteData. The exception
                // mapping is the same as drop_partition's.
                result.Success = iface_.drop_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name, args.DeleteData);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                // MetaException goes into O2.
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles drop_partition_by_name_with_environment_context. It is the by-name drop plus
            /// the context.
            /// </summary>
            public void drop_partition_by_name_with_environment_context_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_with_environment_context_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_with_environment_context_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_with_environment_context_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.drop_partition_by_name_with_environment_context_result();
              try
              {
                // There are five handler arguments, ending with Environment_context. The return
                // value goes to Success.
                result.Success = iface_.drop_partition_by_name_with_environment_context(args.Db_name, args.Tbl_name, args.Part_name, args.DeleteData, args.Environment_context);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name_with_environment_context", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partition, which looks up one partition by its value list.
            /// </summary>
            public void get_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_result();
              try
              {
                // Passes database, table and Part_vals. The found value is stored in Success.
                result.Success = iface_.get_partition(args.Db_name, args.Tbl_name, args.Part_vals);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is O1 and NoSuchObjectException is O2, the same order as
                // get_table.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles exchange_partition. It is the only call here with four exception types other
            /// than the create_table pair, and one of them, InvalidInputException, appears nowhere
            /// else in this class.
            /// </summary>
            public void exchange_partition_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.exchange_partition_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.exchange_partition_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.exchange_partition_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.exchange_partition_result();
              try
              {
                // The handler receives PartitionSpecs first, then source database and table, then
                // destination database and table. Swapping any pair here would move data the other
                // way.
                result.Success = iface_.exchange_partition(args.PartitionSpecs, args.Source_db, args.Source_table_name, args.Dest_db, args.Dest_table_name);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is O1 and NoSuchObjectException is O2.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidObjectException o3)
              {
                // InvalidObjectException goes to O3 and InvalidInputException to O4. Only the one
                // caught is assigned.
                result.O3 = o3;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.InvalidInputException o4)
              {
                result.O4 = o4;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("exchange_partition", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partition_with_auth. It is get_partition plus the caller's user name and
            /// group names.
            /// </summary>
            public void get_partition_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_with_auth_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_with_auth_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_with_auth_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_with_auth_result();
              try
              {
                // User_name and Group_names follow the partition values and are passed unchanged.
                // The returned partition goes to Success.
                result.Success = iface_.get_partition_with_auth(args.Db_name, args.Tbl_name, args.Part_vals, args.User_name, args.Group_names);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // The mapping matches get_partition: MetaException in O1 and NoSuchObjectException
                // in O2.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partition_by_name, which looks up one partition by its name string.
            /// </summary>
            public void get_partition_by_name_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_by_name_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_by_name_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_by_name_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_by_name_result();
              try
              {
                // Passes Db_name, Tbl_name and Part_name. Success holds the returned value when
                // the handler does not throw.
                result.Success = iface_.get_partition_by_name(args.Db_name, args.Tbl_name, args.Part_name);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException is stored in O1 and NoSuchObjectException in O2.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_by_name", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partitions. It lists a table's partitions, with a limit passed through
            /// to the handler.
            /// </summary>
            public void get_partitions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_result();
              try
              {
                // Max_parts is forwarded as decoded. This method does not clamp it or give any
                // value a special meaning.
                result.Success = iface_.get_partitions(args.Db_name, args.Tbl_name, args.Max_parts);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                // In this family NoSuchObjectException comes first, in O1, and MetaException in
                // O2, the reverse of get_partition.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partitions_with_auth. It is get_partitions plus user name and group
            /// names.
            /// </summary>
            public void get_partitions_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_with_auth_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_with_auth_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_with_auth_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_with_auth_result();
              try
              {
                // The argument order is database, table, Max_parts, User_name, Group_names. The
                // returned collection goes to Success.
                result.Success = iface_.get_partitions_with_auth(args.Db_name, args.Tbl_name, args.Max_parts, args.User_name, args.Group_names);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                // NoSuchObjectException is O1 and MetaException is O2, as in get_partitions.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partition_names. It returns names only, with the same database, table
            /// and limit arguments as get_partitions.
            /// </summary>
            public void get_partition_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_result();
              try
              {
                // Success receives the handler's returned names.
                result.Success = iface_.get_partition_names(args.Db_name, args.Tbl_name, args.Max_parts);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                // Only MetaException is caught, and it is stored in O2. No O1 is assigned by this
                // method, and a NoSuchObjectException from the handler would escape without a
                // reply.
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partitions_ps. It lists partitions that match a partial value list.
            /// </summary>
            public void get_partitions_ps_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_result();
              try
              {
                // Passes Part_vals before Max_parts. Both are forwarded as decoded, and the match
                // is left entirely to the handler.
                result.Success = iface_.get_partitions_ps(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // Here MetaException is O1 and NoSuchObjectException is O2, unlike get_partitions,
                // where the order is reversed.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partitions_ps_with_auth. It is get_partitions_ps with user and group
            /// names added.
            /// </summary>
            public void get_partitions_ps_with_auth_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_with_auth_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_with_auth_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_with_auth_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partitions_ps_with_auth_result();
              try
              {
                // Six handler arguments: database, table, Part_vals, Max_parts, User_name,
                // Group_names. Success takes the return value.
                result.Success = iface_.get_partitions_ps_with_auth(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts, args.User_name, args.Group_names);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o1)
              {
                // This variant stores NoSuchObjectException in O1 and MetaException in O2, the
                // reverse of get_partitions_ps. Keep each call's own numbering.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions_ps_with_auth", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              oprot.Transport.Flush();
            }

            /// <summary>
            /// Handles get_partition_names_ps. It returns only the names of partitions matching the
            /// partial value list.
            /// </summary>
            public void get_partition_names_ps_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
            {
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_ps_args args = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_ps_args();
              args.Read(iprot);
              iprot.ReadMessageEnd();
              thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_ps_result result = new thrift012.org.apache.hadoop.hive.metastore.api.ThriftHiveMetastore.get_partition_names_ps_result();
              try
              {
                // Same arguments as get_partitions_ps. The returned names are stored as Success.
                result.Success = iface_.get_partition_names_ps(args.Db_name, args.Tbl_name, args.Part_vals, args.Max_parts);
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.MetaException o1)
              {
                // MetaException goes to O1 and NoSuchObjectException to O2, matching
                // get_partitions_ps.
                result.O1 = o1;
              }
              catch (thrift012.org.apache.hadoop.hive.metastore.api.NoSuchObjectException o2)
              {
                result.O2 = o2;
              }
              oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_names_ps", Thrift.Protocol.TMessageType.Reply, seqid)); 
              result.Write(oprot);
              oprot.WriteMessageEnd();
              // Flushes the last reply of this call so the caller is not left waiting on buffered
              // output.
              oprot.Transport.Flush();
            }

        } // end of Processor 
    } // end of service ThriftHiveMetastore 
} // end of ns thrift012.org.apache.hadoop.hive.metastore.api 
