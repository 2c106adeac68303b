/*
 * Implements both ends of a Thrift RPC service for metastore calls. On the client side, each
 * blocking call writes a Call message through oprot_ tagged with seqid_, flushes it, and then
 * reads the matching reply from iprot_; the reply becomes a return value or a thrown exception. On
 * the server side, the Processor constructor fills processMap_ with method names mapped to handler
 * delegates. Process reads one message header, looks up the handler and passes it the incoming
 * sequence id, so that every reply echoes it. Each handler decodes its arguments, calls iface_,
 * stores any declared exception in a result field, and writes that result back as an ordinary
 * Reply.
 */
#pragma warning disable 1591

using System.Collections.Generic;

namespace thrift012.org.apache.hadoop.hive.metastore.api {
  public partial class ThriftHiveMetastore {
    public partial class Client : thrift012.com.facebook.fb303.FacebookService.Client, Iface {
      /// <summary>
      /// Sends the request as one framed message: a Call header, the args struct, then the end
      /// marker. The final Flush pushes out bytes held by a buffered transport; without it, a later
      /// recv could wait for a reply to a request the server never received.
      /// </summary>
      public void send_revoke_privileges(PrivilegeBag privileges)
      {
        // The name written here must match a key the server registers in processMap_, or the
        // server answers with an UnknownMethod exception instead of a reply.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("revoke_privileges", Thrift.Protocol.TMessageType.Call, seqid_));
        revoke_privileges_args args = new revoke_privileges_args();
        args.Privileges = privileges;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the reply to revoke_privileges. An Exception-typed message carries a server-level
      /// TApplicationException, which is read and thrown. Otherwise the result struct is read and
      /// checked in this order: success, then the declared error O1. If neither field is set, a
      /// MissingResult exception is raised.
      /// </summary>
      public bool recv_revoke_privileges()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message is closed before throwing, so the input protocol stays positioned at a
          // message boundary for the next call.
          iprot_.ReadMessageEnd();
          throw x;
        }
        revoke_privileges_result result = new revoke_privileges_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Presence is judged by the isset flag, not the value, because a returned false is a valid
        // answer and could not be told apart from an absent field otherwise.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        // Reached when the result struct has no success and no O1, for example when the reply held
        // an empty struct.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "revoke_privileges failed: unknown result");
      }

      /// <summary>
      /// A blocking round trip: send, then receive. The stream is read in order, so another send
      /// between these two calls on the same client would make this recv read a reply meant for the
      /// other request.
      /// </summary>
      public List<string> set_ugi(string user_name, List<string> group_names)
      {
        send_set_ugi(user_name, group_names);
        return recv_set_ugi();
      }

      /// <summary>
      /// Assigns both arguments to the args struct; Write serializes them at this point, so they go
      /// out as they stand when this method runs.
      /// </summary>
      public void send_set_ugi(string user_name, List<string> group_names)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("set_ugi", Thrift.Protocol.TMessageType.Call, seqid_));
        set_ugi_args args = new set_ugi_args();
        args.User_name = user_name;
        args.Group_names = group_names;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same reply handling as the other recv methods: a server exception message is thrown first,
      /// then success is returned or O1 is thrown. A MissingResult is raised when neither is
      /// present.
      /// </summary>
      public List<string> recv_set_ugi()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        set_ugi_result result = new set_ugi_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "set_ugi failed: unknown result");
      }

      /// <summary>
      /// Blocking wrapper that returns the string the server produces for the owner and renewer
      /// principal given.
      /// </summary>
      public string get_delegation_token(string token_owner, string renewer_kerberos_principal_name)
      {
        send_get_delegation_token(token_owner, renewer_kerberos_principal_name);
        return recv_get_delegation_token();
      }

      /// <summary>
      /// Both strings go into the args struct as given; this method neither checks them for null
      /// nor validates them.
      /// </summary>
      public void send_get_delegation_token(string token_owner, string renewer_kerberos_principal_name)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("get_delegation_token", Thrift.Protocol.TMessageType.Call, seqid_));
        get_delegation_token_args args = new get_delegation_token_args();
        args.Token_owner = token_owner;
        args.Renewer_kerberos_principal_name = renewer_kerberos_principal_name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the token string from result.Success only when its isset flag is set; a reply with
      /// neither success nor O1 ends in MissingResult.
      /// </summary>
      public string recv_get_delegation_token()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        get_delegation_token_result result = new get_delegation_token_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "get_delegation_token failed: unknown result");
      }

      /// <summary>
      /// Blocking wrapper; the returned long comes straight from the reply's success field.
      /// </summary>
      public long renew_delegation_token(string token_str_form)
      {
        send_renew_delegation_token(token_str_form);
        return recv_renew_delegation_token();
      }

      public void send_renew_delegation_token(string token_str_form)
      {
        // The token is sent in the same string form the call received, with no parsing on the
        // client.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("renew_delegation_token", Thrift.Protocol.TMessageType.Call, seqid_));
        renew_delegation_token_args args = new renew_delegation_token_args();
        args.Token_str_form = token_str_form;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The isset check matters here because any long, zero included, can be a genuine success
      /// value.
      /// </summary>
      public long recv_renew_delegation_token()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        renew_delegation_token_result result = new renew_delegation_token_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.o1) {
          throw result.O1;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "renew_delegation_token failed: unknown result");
      }

      /// <summary>
      /// Has no return value, so it completes normally unless recv throws.
      /// </summary>
      public void cancel_delegation_token(string token_str_form)
      {
        send_cancel_delegation_token(token_str_form);
        recv_cancel_delegation_token();
      }

      public void send_cancel_delegation_token(string token_str_form)
      {
        // Frames the call the same way as the other send methods, under the name
        // cancel_delegation_token.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("cancel_delegation_token", Thrift.Protocol.TMessageType.Call, seqid_));
        cancel_delegation_token_args args = new cancel_delegation_token_args();
        args.Token_str_form = token_str_form;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Void counterpart of the recv pattern: with no success field to look for, a result that
      /// holds no O1 counts as success rather than MissingResult.
      /// </summary>
      public void recv_cancel_delegation_token()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        cancel_delegation_token_result result = new cancel_delegation_token_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // O1 is the only declared error checked; when it is unset, the call returns normally.
        if (result.__isset.o1) {
          throw result.O1;
        }
        return;
      }

    }
    public partial class Processor : thrift012.com.facebook.fb303.FacebookService.Processor, Thrift.TProcessor {
      /// <summary>
      /// The service implementation that every handler below calls into; the constructor also
      /// passes it to the base processor.
      /// </summary>
      private Iface iface_;

      /// <summary>
      /// Registers one handler per method name; the keys must equal the names clients put in their
      /// Call headers. A name that is not in processMap_ is answered by Process with an
      /// UnknownMethod exception.
      /// </summary>
      public Processor(Iface iface)
        : base(iface)
      {
        iface_ = iface;
        processMap_["create_database"] = create_database_Process;
        processMap_["get_database"] = get_database_Process;
        processMap_["drop_database"] = drop_database_Process;
        processMap_["get_databases"] = get_databases_Process;
        processMap_["get_all_databases"] = get_all_databases_Process;
        processMap_["alter_database"] = alter_database_Process;
        processMap_["get_type"] = get_type_Process;
        processMap_["create_type"] = create_type_Process;
        processMap_["drop_type"] = drop_type_Process;
        processMap_["get_type_all"] = get_type_all_Process;
        processMap_["get_fields"] = get_fields_Process;
        processMap_["get_schema"] = get_schema_Process;
        processMap_["create_table"] = create_table_Process;
        processMap_["create_table_with_environment_context"] = create_table_with_environment_context_Process;
        processMap_["drop_table"] = drop_table_Process;
        processMap_["drop_table_with_environment_context"] = drop_table_with_environment_context_Process;
        processMap_["get_tables"] = get_tables_Process;
        processMap_["get_all_tables"] = get_all_tables_Process;
        processMap_["get_table"] = get_table_Process;
        processMap_["get_table_objects_by_name"] = get_table_objects_by_name_Process;
        processMap_["get_table_names_by_filter"] = get_table_names_by_filter_Process;
        processMap_["alter_table"] = alter_table_Process;
        processMap_["alter_table_with_environment_context"] = alter_table_with_environment_context_Process;
        processMap_["add_partition"] = add_partition_Process;
        processMap_["add_partition_with_environment_context"] = add_partition_with_environment_context_Process;
        processMap_["add_partitions"] = add_partitions_Process;
        processMap_["append_partition"] = append_partition_Process;
        processMap_["append_partition_with_environment_context"] = append_partition_with_environment_context_Process;
        processMap_["append_partition_by_name"] = append_partition_by_name_Process;
        processMap_["append_partition_by_name_with_environment_context"] = append_partition_by_name_with_environment_context_Process;
        processMap_["drop_partition"] = drop_partition_Process;
        processMap_["drop_partition_with_environment_context"] = drop_partition_with_environment_context_Process;
        processMap_["drop_partition_by_name"] = drop_partition_by_name_Process;
        processMap_["drop_partition_by_name_with_environment_context"] = drop_partition_by_name_with_environment_context_Process;
        processMap_["get_partition"] = get_partition_Process;
        processMap_["exchange_partition"] = exchange_partition_Process;
        processMap_["get_partition_with_auth"] = get_partition_with_auth_Process;
        processMap_["get_partition_by_name"] = get_partition_by_name_Process;
        processMap_["get_partitions"] = get_partitions_Process;
        processMap_["get_partitions_with_auth"] = get_partitions_with_auth_Process;
        processMap_["get_partition_names"] = get_partition_names_Process;
        processMap_["get_partitions_ps"] = get_partitions_ps_Process;
        processMap_["get_partitions_ps_with_auth"] = get_partitions_ps_with_auth_Process;
        processMap_["get_partition_names_ps"] = get_partition_names_ps_Process;
        processMap_["get_partitions_by_filter"] = get_partitions_by_filter_Process;
        processMap_["get_partitions_by_names"] = get_partitions_by_names_Process;
        processMap_["alter_partition"] = alter_partition_Process;
        processMap_["alter_partitions"] = alter_partitions_Process;
        processMap_["alter_partition_with_environment_context"] = alter_partition_with_environment_context_Process;
        processMap_["rename_partition"] = rename_partition_Process;
        processMap_["partition_name_has_valid_characters"] = partition_name_has_valid_characters_Process;
        processMap_["get_config_value"] = get_config_value_Process;
        processMap_["partition_name_to_vals"] = partition_name_to_vals_Process;
        processMap_["partition_name_to_spec"] = partition_name_to_spec_Process;
        processMap_["markPartitionForEvent"] = markPartitionForEvent_Process;
        processMap_["isPartitionMarkedForEvent"] = isPartitionMarkedForEvent_Process;
        processMap_["add_index"] = add_index_Process;
        processMap_["alter_index"] = alter_index_Process;
        processMap_["drop_index_by_name"] = drop_index_by_name_Process;
        processMap_["get_index_by_name"] = get_index_by_name_Process;
        processMap_["get_indexes"] = get_indexes_Process;
        processMap_["get_index_names"] = get_index_names_Process;
        processMap_["update_table_column_statistics"] = update_table_column_statistics_Process;
        processMap_["update_partition_column_statistics"] = update_partition_column_statistics_Process;
        processMap_["get_table_column_statistics"] = get_table_column_statistics_Process;
        processMap_["get_partition_column_statistics"] = get_partition_column_statistics_Process;
        processMap_["delete_partition_column_statistics"] = delete_partition_column_statistics_Process;
        processMap_["delete_table_column_statistics"] = delete_table_column_statistics_Process;
        processMap_["create_role"] = create_role_Process;
        processMap_["drop_role"] = drop_role_Process;
        processMap_["get_role_names"] = get_role_names_Process;
        processMap_["grant_role"] = grant_role_Process;
        processMap_["revoke_role"] = revoke_role_Process;
        processMap_["list_roles"] = list_roles_Process;
        processMap_["get_privilege_set"] = get_privilege_set_Process;
        processMap_["list_privileges"] = list_privileges_Process;
        processMap_["grant_privileges"] = grant_privileges_Process;
        processMap_["revoke_privileges"] = revoke_privileges_Process;
        processMap_["set_ugi"] = set_ugi_Process;
        processMap_["get_delegation_token"] = get_delegation_token_Process;
        processMap_["renew_delegation_token"] = renew_delegation_token_Process;
        processMap_["cancel_delegation_token"] = cancel_delegation_token_Process;
      }

      /// <summary>
      /// Handles exactly one incoming message per call. It returns false only when an IOException
      /// escapes, such as from a broken transport, and true otherwise. Because the class lists
      /// Thrift.TProcessor again in its base list, calls made through that interface reach this
      /// method and not the hidden base Process.
      /// </summary>
      public new bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when the name is absent, which the next check relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skips the unread argument struct and ends the message, so the next ReadMessageBegin
            // starts at a real header rather than reading leftover argument bytes.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and SeqID, so that the client's recv
            // method sees an Exception-typed message and throws it.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // An unknown method is not a transport failure, so true is returned and the connection
            // keeps being served.
            return true;
          }
          // The handler does all further reading, the service call and the reply writing for this
          // message.
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          // Only IOException is turned into false; any other exception from a handler propagates
          // out of Process.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Shows the pattern every handler follows. The arguments are read and the message is ended
      /// before the service call, so the input is fully consumed whatever the call does. Declared
      /// exceptions are caught into O1, O2 or O3, and the result is always written as a Reply. The
      /// try ends at the first throw, so at most one of these fields is set.
      /// </summary>
      public void create_database_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        create_database_args args = new create_database_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        create_database_result result = new create_database_result();
        try {
          // No Success is assigned because create_database returns nothing; the result carries
          // only error fields.
          iface_.create_database(args.Database);
        } catch (AlreadyExistsException o1) {
          result.O1 = o1;
        } catch (InvalidObjectException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("create_database", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_database_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_database_args args = new get_database_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_database_result result = new get_database_result();
        try {
          // Success is set only when get_database returns; if it throws, Success stays unset and
          // the client sees O1 or O2 instead.
          result.Success = iface_.get_database(args.Name);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_database", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void drop_database_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        drop_database_args args = new drop_database_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        drop_database_result result = new drop_database_result();
        try {
          // DeleteData and Cascade are forwarded exactly as decoded, with no defaults applied
          // here.
          iface_.drop_database(args.Name, args.DeleteData, args.Cascade);
        } catch (NoSuchObjectException o1) {
          result.O1 = o1;
        } catch (InvalidOperationException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_database", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_databases_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_databases_args args = new get_databases_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_databases_result result = new get_databases_result();
        try {
          // The pattern string goes to the implementation unchanged; MetaException is the only
          // declared error, stored in O1.
          result.Success = iface_.get_databases(args.Pattern);
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_databases", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_all_databases_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_all_databases_args args = new get_all_databases_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_all_databases_result result = new get_all_databases_result();
        try {
          // The args struct is still read even though get_all_databases takes no parameters, so
          // that the message body is consumed before the reply is written.
          result.Success = iface_.get_all_databases();
        } catch (MetaException o1) {
          result.O1 = o1;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_all_databases", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void alter_database_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        alter_database_args args = new alter_database_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        alter_database_result result = new alter_database_result();
        try {
          // Passes both the database name and the new database object; MetaException is stored in
          // O1 and NoSuchObjectException in O2.
          iface_.alter_database(args.Dbname, args.Db);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("alter_database", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_type_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_type_args args = new get_type_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_type_result result = new get_type_result();
        try {
          // Unlike get_database, MetaException goes to O1 and NoSuchObjectException to O2 here, so
          // the field numbers follow each result struct rather than a shared scheme.
          result.Success = iface_.get_type(args.Name);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_type", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void create_type_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        create_type_args args = new create_type_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        create_type_result result = new create_type_result();
        try {
          // The value create_type returns goes into Success; the three declared errors fill O1 to
          // O3 in the order they are caught.
          result.Success = iface_.create_type(args.Type);
        } catch (AlreadyExistsException o1) {
          result.O1 = o1;
        } catch (InvalidObjectException o2) {
          result.O2 = o2;
        } catch (MetaException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("create_type", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void drop_type_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        drop_type_args args = new drop_type_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        drop_type_result result = new drop_type_result();
        try {
          // Both the success value and the errors are sent back in one reply struct; the client
          // reads Success only when its flag is set.
          result.Success = iface_.drop_type(args.Type);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (NoSuchObjectException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("drop_type", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_type_all_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_type_all_args args = new get_type_all_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_type_all_result result = new get_type_all_result();
        try {
          // The only exception caught here is stored in O2; this handler sets no O1.
          result.Success = iface_.get_type_all(args.Name);
        } catch (MetaException o2) {
          result.O2 = o2;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_type_all", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void get_fields_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_fields_args args = new get_fields_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_fields_result result = new get_fields_result();
        try {
          // Three declared errors, covering metadata, unknown table and unknown database failures,
          // map to O1, O2 and O3. Any other exception leaves the handler before a reply is
          // written.
          result.Success = iface_.get_fields(args.Db_name, args.Table_name);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (UnknownTableException o2) {
          result.O2 = o2;
        } catch (UnknownDBException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_fields", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Has the same argument pair and the same three error fields as get_fields, but calls
      /// get_schema and replies under the name get_schema.
      /// </summary>
      public void get_schema_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        get_schema_args args = new get_schema_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        get_schema_result result = new get_schema_result();
        try {
          // Success holds whatever get_schema returns; on one of the three declared exceptions it
          // stays unset and the matching O field carries the error instead.
          result.Success = iface_.get_schema(args.Db_name, args.Table_name);
        } catch (MetaException o1) {
          result.O1 = o1;
        } catch (UnknownTableException o2) {
          result.O2 = o2;
        } catch (UnknownDBException o3) {
          result.O3 = o3;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_schema", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }
  }
}
