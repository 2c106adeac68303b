/*
 * Client-side stubs that turn each table-alteration and partition operation into one blocking
 * Thrift request and reply, using the protocols oprot_ and iprot_ and the counter seqid_, none of
 * which are declared in this file. Each public operation calls its send_ method and then its recv_
 * method. The send_ method writes a Call message header with the operation name, fills the
 * matching args struct, writes it and flushes the transport. The recv_ method blocks until a reply
 * arrives and rethrows a server-side TApplicationException. Otherwise it reads the matching result
 * struct, returns the success value if one is set, throws the first declared exception field that
 * is set, or else raises a MissingResult error. Every call on one client shares the same two
 * protocols, and a reply is matched to its request only by its place in the stream, so each send_
 * must be followed by its own recv_ before another call starts on that client.
 */
namespace thrift012.org.apache.hadoop.hive.metastore.api {
    public partial class ThriftHiveMetastore {
        public partial class Client : thrift012.com.facebook.fb303.FacebookService.Client, ThriftHiveMetastore.Iface, thrift012.com.facebook.fb303.FacebookService.Iface {
            /// <summary>
            /// Reads the reply to alter_table, an operation with no return value. The call succeeds
            /// when the result struct sets neither o1 nor o2, so unlike the value-returning
            /// operations below there is no success check and no MissingResult fallback.
            /// </summary>
            public void recv_alter_table() {
                // Blocks until the next message header arrives. Only its Type decides what happens
                // next; the name and sequence id in the header are not checked, which is why send
                // and recv must stay paired in order on one client.
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    // An Exception-type message carries a serialized TApplicationException instead
                    // of a result struct, so it is decoded with that type's own reader and never
                    // reaches result.Read.
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    // Ends the message before throwing, so the input protocol finishes the current
                    // message instead of leaving it half read.
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                // The result struct must be the one that belongs to the same operation as the
                // header that was sent, because its Read decodes field ids that only that struct
                // knows.
                ThriftHiveMetastore.alter_table_result result = new ThriftHiveMetastore.alter_table_result();
                // Read fills only the fields present in the reply and marks them in __isset. The
                // checks below test those flags, not whether the fields are null.
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                // Declared exception fields are tested in field order. If a reply set both o1 and
                // o2, O1 would be thrown and O2 never seen.
                if (result.__isset.o1) {
                    throw result.O1;
                }
                if (result.__isset.o2) {
                    throw result.O2;
                }
                // Reaching this point means neither exception field was set, which for this void
                // operation is the success case.
                return;
            }
            /// <summary>
            /// Same request and reply shape as alter_table, with an extra EnvironmentContext
            /// argument. Returns normally, throws O1 or O2 from the reply, or throws a
            /// TApplicationException.
            /// </summary>
            public void alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context) {
                send_alter_table_with_environment_context(dbname, tbl_name, new_tbl, environment_context);
                recv_alter_table_with_environment_context();
            }
            public void send_alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context) {
                // The header carries the name the server dispatches on, the Call type and the
                // current seqid_. No method in this file changes seqid_.
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_table_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                // All arguments travel inside one args struct. Its type must match the method name
                // written in the header, because the receiving side decodes the body according to
                // that name.
                ThriftHiveMetastore.alter_table_with_environment_context_args args = new ThriftHiveMetastore.alter_table_with_environment_context_args();
                args.Dbname = dbname;
                args.Tbl_name = tbl_name;
                args.New_tbl = new_tbl;
                args.Environment_context = environment_context;
                // Serializes every argument set on the struct in a single pass, between
                // WriteMessageBegin and WriteMessageEnd, so the body is framed by the header
                // written above.
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                // Pushes the buffered request onto the wire. If a transport holds bytes until
                // Flush, skipping this would leave the following recv waiting for a reply to a
                // request the server never got.
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Reply handling for alter_table_with_environment_context mirrors recv_alter_table: a
            /// normal return, O1 or O2, or a server-side TApplicationException.
            /// </summary>
            public void recv_alter_table_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                // The result type for the environment-context variant is separate from
                // alter_table_result, even though both carry only o1 and o2.
                ThriftHiveMetastore.alter_table_with_environment_context_result result = new ThriftHiveMetastore.alter_table_with_environment_context_result();
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                if (result.__isset.o1) {
                    throw result.O1;
                }
                if (result.__isset.o2) {
                    throw result.O2;
                }
                // Falling through both checks is success; a void reply with no fields set is the
                // normal outcome here.
                return;
            }
            
            /// <summary>
            /// Returns the Partition decoded from the reply, not the new_part object passed in.
            /// Failures surface as O1, O2 or O3, or as a TApplicationException.
            /// </summary>
            public Partition add_partition(Partition new_part) {
                send_add_partition(new_part);
                return recv_add_partition();
            }
            /// <summary>
            /// new_part is placed in the args struct unchanged. This method does not check it for
            /// null before writing.
            /// </summary>
            public void send_add_partition(Partition new_part) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.add_partition_args args = new ThriftHiveMetastore.add_partition_args();
                args.New_part = new_part;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// First of the value-returning readers. Check order is success, then o1, o2, o3, then
            /// MissingResult.
            /// </summary>
            public Partition recv_add_partition() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.add_partition_result result = new ThriftHiveMetastore.add_partition_result();
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                // success is tested before any exception field, so a reply that sets success
                // returns its value even if an exception flag were also set.
                if (result.__isset.success) {
                    return result.Success;
                }
                if (result.__isset.o1) {
                    throw result.O1;
                }
                if (result.__isset.o2) {
                    throw result.O2;
                }
                // o3 is the last declared exception field for add_partition. Anything the reply
                // sets beyond these fields is not consulted.
                if (result.__isset.o3) {
                    throw result.O3;
                }
                // Reached when the reply sets neither success nor any of o1 to o3. The message
                // names the operation so a log shows which call came back empty.
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_partition failed: unknown result");
            }
            
            /// <summary>
            /// Variant of add_partition that also sends an EnvironmentContext. Its result and
            /// exception handling are the same.
            /// </summary>
            public Partition add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context) {
                send_add_partition_with_environment_context(new_part, environment_context);
                return recv_add_partition_with_environment_context();
            }
            public void send_add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partition_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.add_partition_with_environment_context_args args = new ThriftHiveMetastore.add_partition_with_environment_context_args();
                args.New_part = new_part;
                args.Environment_context = environment_context;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Trace: if the reply struct has only o2 set, the success and o1 checks are skipped
            /// and O2 is thrown. If no field is set at all, control falls through to MissingResult.
            /// </summary>
            public Partition recv_add_partition_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.add_partition_with_environment_context_result result = new ThriftHiveMetastore.add_partition_with_environment_context_result();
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
                // Raised on the client side, not received from the server, when the reply gives no
                // outcome this method recognises.
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "add_partition_with_environment_context failed: unknown result");
            }
            
            /// <summary>
            /// Sends the whole list in one request and returns the int taken from the reply's
            /// success field. This code attaches no further meaning to that number.
            /// </summary>
            public int add_partitions(System.Collections.Generic.List<Partition> new_parts) {
                send_add_partitions(new_parts);
                return recv_add_partitions();
            }
            /// <summary>
            /// No check for a null or empty new_parts list is made here. Whatever list is given is
            /// written into the args struct as is.
            /// </summary>
            public void send_add_partitions(System.Collections.Generic.List<Partition> new_parts) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("add_partitions", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.add_partitions_args args = new ThriftHiveMetastore.add_partitions_args();
                args.New_parts = new_parts;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Reads the int result of add_partitions using the same check order as
            /// recv_add_partition.
            /// </summary>
            public int recv_add_partitions() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.add_partitions_result result = new ThriftHiveMetastore.add_partitions_result();
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                // For an int result, only the __isset flag proves the value arrived. A field left
                // at its default of 0 is never returned unless the reply marked it set.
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
            /// Identifies the partition by a list of values rather than by name. The list is sent
            /// in the order given.
            /// </summary>
            public Partition append_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals) {
                send_append_partition(db_name, tbl_name, part_vals);
                return recv_append_partition();
            }
            public void send_append_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.append_partition_args args = new ThriftHiveMetastore.append_partition_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Reply for append_partition: a Partition on success, otherwise O1, O2, O3 or
            /// MissingResult, in that order.
            /// </summary>
            public Partition recv_append_partition() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.append_partition_result result = new ThriftHiveMetastore.append_partition_result();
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
            /// Same as append_partition plus an EnvironmentContext argument, which is added to the
            /// args struct after the partition values.
            /// </summary>
            public Partition append_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, EnvironmentContext environment_context) {
                send_append_partition_with_environment_context(db_name, tbl_name, part_vals, environment_context);
                return recv_append_partition_with_environment_context();
            }
            public void send_append_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, EnvironmentContext environment_context) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.append_partition_with_environment_context_args args = new ThriftHiveMetastore.append_partition_with_environment_context_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.Environment_context = environment_context;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Same check order as recv_append_partition; only the result struct type differs.
            /// </summary>
            public Partition recv_append_partition_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.append_partition_with_environment_context_result result = new ThriftHiveMetastore.append_partition_with_environment_context_result();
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
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "append_partition_with_environment_context failed: unknown result");
            }
            
            /// <summary>
            /// Names the partition by a single string, part_name, instead of a list of values. The
            /// reply is handled the same way as in append_partition.
            /// </summary>
            public Partition append_partition_by_name(string db_name, string tbl_name, string part_name) {
                send_append_partition_by_name(db_name, tbl_name, part_name);
                return recv_append_partition_by_name();
            }
            public void send_append_partition_by_name(string db_name, string tbl_name, string part_name) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.append_partition_by_name_args args = new ThriftHiveMetastore.append_partition_by_name_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_name = part_name;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Reply for append_partition_by_name: success first, then o1 to o3, then
            /// MissingResult.
            /// </summary>
            public Partition recv_append_partition_by_name() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.append_partition_by_name_result result = new ThriftHiveMetastore.append_partition_by_name_result();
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
            /// By-name append with an EnvironmentContext. It combines the part_name argument of
            /// append_partition_by_name with the extra context argument.
            /// </summary>
            public Partition append_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, EnvironmentContext environment_context) {
                send_append_partition_by_name_with_environment_context(db_name, tbl_name, part_name, environment_context);
                return recv_append_partition_by_name_with_environment_context();
            }
            public void send_append_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, EnvironmentContext environment_context) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("append_partition_by_name_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.append_partition_by_name_with_environment_context_args args = new ThriftHiveMetastore.append_partition_by_name_with_environment_context_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_name = part_name;
                args.Environment_context = environment_context;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Same outcomes as recv_append_partition_by_name. O3 is still checked, unlike the drop
            /// and get readers, which declare only two exception fields.
            /// </summary>
            public Partition recv_append_partition_by_name_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.append_partition_by_name_with_environment_context_result result = new ThriftHiveMetastore.append_partition_by_name_with_environment_context_result();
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
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "append_partition_by_name_with_environment_context failed: unknown result");
            }
            
            /// <summary>
            /// Returns the bool carried in the reply. deleteData is forwarded unchanged, and this
            /// code does not act on it.
            /// </summary>
            public bool drop_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData) {
                send_drop_partition(db_name, tbl_name, part_vals, deleteData);
                return recv_drop_partition();
            }
            /// <summary>
            /// Packs the database, table, partition values and the deleteData flag into
            /// drop_partition_args before the body is written.
            /// </summary>
            public void send_drop_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.drop_partition_args args = new ThriftHiveMetastore.drop_partition_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.DeleteData = deleteData;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Drop readers declare only o1 and o2, so there is no O3 check before MissingResult.
            /// </summary>
            public bool recv_drop_partition() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.drop_partition_result result = new ThriftHiveMetastore.drop_partition_result();
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                // What counts is __isset.success, not the bool itself, so a reply that sets
                // success to false returns false instead of being treated as missing.
                if (result.__isset.success) {
                    return result.Success;
                }
                if (result.__isset.o1) {
                    throw result.O1;
                }
                if (result.__isset.o2) {
                    throw result.O2;
                }
                // Only a reply that sets none of success, o1 or o2 reaches this point.
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_partition failed: unknown result");
            }
            
            /// <summary>
            /// drop_partition plus an EnvironmentContext argument. It has the same bool result and
            /// the same two declared exceptions.
            /// </summary>
            public bool drop_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData, EnvironmentContext environment_context) {
                send_drop_partition_with_environment_context(db_name, tbl_name, part_vals, deleteData, environment_context);
                return recv_drop_partition_with_environment_context();
            }
            public void send_drop_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData, EnvironmentContext environment_context) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.drop_partition_with_environment_context_args args = new ThriftHiveMetastore.drop_partition_with_environment_context_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.DeleteData = deleteData;
                args.Environment_context = environment_context;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Same decision order as recv_drop_partition: success, o1, o2, then MissingResult.
            /// </summary>
            public bool recv_drop_partition_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.drop_partition_with_environment_context_result result = new ThriftHiveMetastore.drop_partition_with_environment_context_result();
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
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_partition_with_environment_context failed: unknown result");
            }
            
            /// <summary>
            /// Drops a partition named by one string. Otherwise it matches drop_partition,
            /// including the bool result and deleteData.
            /// </summary>
            public bool drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData) {
                send_drop_partition_by_name(db_name, tbl_name, part_name, deleteData);
                return recv_drop_partition_by_name();
            }
            public void send_drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.drop_partition_by_name_args args = new ThriftHiveMetastore.drop_partition_by_name_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_name = part_name;
                args.DeleteData = deleteData;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// The reply handling is the same as for drop_partition; only the result struct type
            /// differs.
            /// </summary>
            public bool recv_drop_partition_by_name() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.drop_partition_by_name_result result = new ThriftHiveMetastore.drop_partition_by_name_result();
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
            /// By-name drop with an EnvironmentContext. There are five arguments, and the order in
            /// which they are assigned into the args struct does not change what is sent.
            /// </summary>
            public bool drop_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, bool deleteData, EnvironmentContext environment_context) {
                send_drop_partition_by_name_with_environment_context(db_name, tbl_name, part_name, deleteData, environment_context);
                return recv_drop_partition_by_name_with_environment_context();
            }
            public void send_drop_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, bool deleteData, EnvironmentContext environment_context) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_partition_by_name_with_environment_context", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.drop_partition_by_name_with_environment_context_args args = new ThriftHiveMetastore.drop_partition_by_name_with_environment_context_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_name = part_name;
                args.DeleteData = deleteData;
                args.Environment_context = environment_context;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// The last of the drop readers; it has the same two exception checks and the same
            /// MissingResult fallback.
            /// </summary>
            public bool recv_drop_partition_by_name_with_environment_context() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.drop_partition_by_name_with_environment_context_result result = new ThriftHiveMetastore.drop_partition_by_name_with_environment_context_result();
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
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "drop_partition_by_name_with_environment_context failed: unknown result");
            }
            
            /// <summary>
            /// Looks a partition up by its list of values and returns the decoded Partition. The
            /// reply may only throw O1 or O2.
            /// </summary>
            public Partition get_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals) {
                send_get_partition(db_name, tbl_name, part_vals);
                return recv_get_partition();
            }
            public void send_get_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.get_partition_args args = new ThriftHiveMetastore.get_partition_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// A get reply with no success and neither o1 nor o2 set ends in MissingResult, not in
            /// a null return.
            /// </summary>
            public Partition recv_get_partition() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.get_partition_result result = new ThriftHiveMetastore.get_partition_result();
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
            /// Sends a map of partition specs plus the source and destination database and table
            /// names, then returns the Partition from the reply.
            /// </summary>
            public Partition exchange_partition(System.Collections.Generic.Dictionary<string, string> partitionSpecs, string source_db, string source_table_name, string dest_db, string dest_table_name) {
                send_exchange_partition(partitionSpecs, source_db, source_table_name, dest_db, dest_table_name);
                return recv_exchange_partition();
            }
            public void send_exchange_partition(System.Collections.Generic.Dictionary<string, string> partitionSpecs, string source_db, string source_table_name, string dest_db, string dest_table_name) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("exchange_partition", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.exchange_partition_args args = new ThriftHiveMetastore.exchange_partition_args();
                // partitionSpecs is a Dictionary, so the order of its entries on the wire follows
                // the dictionary's enumeration order.
                args.PartitionSpecs = partitionSpecs;
                args.Source_db = source_db;
                args.Source_table_name = source_table_name;
                args.Dest_db = dest_db;
                args.Dest_table_name = dest_table_name;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Declares the most exception fields in this file, o1 through o4, and tests them in
            /// that order after success.
            /// </summary>
            public Partition recv_exchange_partition() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.exchange_partition_result result = new ThriftHiveMetastore.exchange_partition_result();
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
                // o4 is checked last. A reply that sets only o4 passes the success and o1 to o3
                // checks before it is thrown here.
                if (result.__isset.o4) {
                    throw result.O4;
                }
                // Reached only when none of success or o1 to o4 is set.
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "exchange_partition failed: unknown result");
            }
            
            
            /// <summary>
            /// get_partition with two extra arguments, user_name and group_names, which are sent
            /// alongside the partition values in the same args struct.
            /// </summary>
            public Partition get_partition_with_auth(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, string user_name, System.Collections.Generic.List<string> group_names) {
                send_get_partition_with_auth(db_name, tbl_name, part_vals, user_name, group_names);
                return recv_get_partition_with_auth();
            }
            public void send_get_partition_with_auth(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, string user_name, System.Collections.Generic.List<string> group_names) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_with_auth", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.get_partition_with_auth_args args = new ThriftHiveMetastore.get_partition_with_auth_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_vals = part_vals;
                args.User_name = user_name;
                args.Group_names = group_names;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// Same outcomes as recv_get_partition: a Partition, O1, O2, a server
            /// TApplicationException, or MissingResult.
            /// </summary>
            public Partition recv_get_partition_with_auth() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.get_partition_with_auth_result result = new ThriftHiveMetastore.get_partition_with_auth_result();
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
            /// Fetches a partition named by a single string. The reply is handled like
            /// get_partition.
            /// </summary>
            public Partition get_partition_by_name(string db_name, string tbl_name, string part_name) {
                send_get_partition_by_name(db_name, tbl_name, part_name);
                return recv_get_partition_by_name();
            }
            public void send_get_partition_by_name(string db_name, string tbl_name, string part_name) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_by_name", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.get_partition_by_name_args args = new ThriftHiveMetastore.get_partition_by_name_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                args.Part_name = part_name;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// The by-name get reader checks success, o1 and o2, then falls back to MissingResult.
            /// </summary>
            public Partition recv_get_partition_by_name() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.get_partition_by_name_result result = new ThriftHiveMetastore.get_partition_by_name_result();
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
            /// Returns a list of partitions. max_parts is a short, so callers holding an int must
            /// narrow it to the range -32768 to 32767 before calling.
            /// </summary>
            public System.Collections.Generic.List<Partition> get_partitions(string db_name, string tbl_name, short max_parts) {
                send_get_partitions(db_name, tbl_name, max_parts);
                return recv_get_partitions();
            }
            public void send_get_partitions(string db_name, string tbl_name, short max_parts) {
                oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partitions", Thrift.Protocol.TMessageType.Call, seqid_));
                ThriftHiveMetastore.get_partitions_args args = new ThriftHiveMetastore.get_partitions_args();
                args.Db_name = db_name;
                args.Tbl_name = tbl_name;
                // max_parts is written as given. This method places no bound or default on it.
                args.Max_parts = max_parts;
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }
            
            /// <summary>
            /// The list comes from the reply's success field. An empty list that the reply marks as
            /// set is returned as empty, not treated as missing.
            /// </summary>
            public System.Collections.Generic.List<Partition> recv_get_partitions() {
                Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
                    Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                ThriftHiveMetastore.get_partitions_result result = new ThriftHiveMetastore.get_partitions_result();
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
                // No list, o1 or o2 in the reply leads here instead of to a null or empty return.
                throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_partitions failed: unknown result");
            }
            
            /// <summary>
            /// Pairs send and recv for get_partitions_with_auth in the same order as every other
            /// operation here. It combines the max_parts limit of get_partitions with the user_name
            /// and group_names arguments of get_partition_with_auth.
            /// </summary>
            public System.Collections.Generic.List<Partition> get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, System.Collections.Generic.List<string> group_names) {
                send_get_partitions_with_auth(db_name, tbl_name, max_parts, user_name, group_names);
                return recv_get_partitions_with_auth();
            }
        }
    }
}
