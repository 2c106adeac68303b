using System;
using System.Text;

namespace thrift010.org.apache.hadoop.hive.metastore.api {
	public partial class ThriftHiveMetastore {
		public partial class Processor : thrift010.com.facebook.fb303.FacebookService.Processor, Thrift.TProcessor {
			public void get_indexes_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				get_indexes_args args = new get_indexes_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				get_indexes_result result = new get_indexes_result();
				try {
					result.Success = iface_.get_indexes(args.Db_name, args.Tbl_name, args.Max_indexes);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (MetaException o2) {
					result.O2 = o2;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_indexes", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void get_index_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void update_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				update_table_column_statistics_args args = new update_table_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				update_table_column_statistics_result result = new update_table_column_statistics_result();
				try {
					result.Success = iface_.update_table_column_statistics(args.Stats_obj);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (InvalidObjectException o2) {
					result.O2 = o2;
				}
				catch (MetaException o3) {
					result.O3 = o3;
				}
				catch (InvalidInputException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("update_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void update_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				update_partition_column_statistics_args args = new update_partition_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				update_partition_column_statistics_result result = new update_partition_column_statistics_result();
				try {
					result.Success = iface_.update_partition_column_statistics(args.Stats_obj);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (InvalidObjectException o2) {
					result.O2 = o2;
				}
				catch (MetaException o3) {
					result.O3 = o3;
				}
				catch (InvalidInputException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("update_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void get_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				get_table_column_statistics_args args = new get_table_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				get_table_column_statistics_result result = new get_table_column_statistics_result();
				try {
					result.Success = iface_.get_table_column_statistics(args.Db_name, args.Tbl_name, args.Col_name);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (MetaException o2) {
					result.O2 = o2;
				}
				catch (InvalidInputException o3) {
					result.O3 = o3;
				}
				catch (InvalidObjectException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void get_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				get_partition_column_statistics_args args = new get_partition_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				get_partition_column_statistics_result result = new get_partition_column_statistics_result();
				try {
					result.Success = iface_.get_partition_column_statistics(args.Db_name, args.Tbl_name, args.Part_name, args.Col_name);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (MetaException o2) {
					result.O2 = o2;
				}
				catch (InvalidInputException o3) {
					result.O3 = o3;
				}
				catch (InvalidObjectException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void delete_partition_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				delete_partition_column_statistics_args args = new delete_partition_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				delete_partition_column_statistics_result result = new delete_partition_column_statistics_result();
				try {
					result.Success = iface_.delete_partition_column_statistics(args.Db_name, args.Tbl_name, args.Part_name, args.Col_name);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (MetaException o2) {
					result.O2 = o2;
				}
				catch (InvalidObjectException o3) {
					result.O3 = o3;
				}
				catch (InvalidInputException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("delete_partition_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void delete_table_column_statistics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				delete_table_column_statistics_args args = new delete_table_column_statistics_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				delete_table_column_statistics_result result = new delete_table_column_statistics_result();
				try {
					result.Success = iface_.delete_table_column_statistics(args.Db_name, args.Tbl_name, args.Col_name);
				} catch (NoSuchObjectException o1) {
					result.O1 = o1;
				}
				catch (MetaException o2) {
					result.O2 = o2;
				}
				catch (InvalidObjectException o3) {
					result.O3 = o3;
				}
				catch (InvalidInputException o4) {
					result.O4 = o4;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("delete_table_column_statistics", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void create_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void drop_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void get_role_names_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void grant_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void revoke_role_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void list_roles_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void get_privilege_set_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void list_privileges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void grant_privileges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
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
			
			public void revoke_privileges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				revoke_privileges_args args = new revoke_privileges_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				revoke_privileges_result result = new revoke_privileges_result();
				try {
					result.Success = iface_.revoke_privileges(args.Privileges);
				} catch (MetaException o1) {
					result.O1 = o1;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("revoke_privileges", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void set_ugi_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				set_ugi_args args = new set_ugi_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				set_ugi_result result = new set_ugi_result();
				try {
					result.Success = iface_.set_ugi(args.User_name, args.Group_names);
				} catch (MetaException o1) {
					result.O1 = o1;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("set_ugi", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void get_delegation_token_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				get_delegation_token_args args = new get_delegation_token_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				get_delegation_token_result result = new get_delegation_token_result();
				try {
					result.Success = iface_.get_delegation_token(args.Token_owner, args.Renewer_kerberos_principal_name);
				} catch (MetaException o1) {
					result.O1 = o1;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("get_delegation_token", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void renew_delegation_token_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				renew_delegation_token_args args = new renew_delegation_token_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				renew_delegation_token_result result = new renew_delegation_token_result();
				try {
					result.Success = iface_.renew_delegation_token(args.Token_str_form);
				} catch (MetaException o1) {
					result.O1 = o1;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("renew_delegation_token", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
			public void cancel_delegation_token_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
				cancel_delegation_token_args args = new cancel_delegation_token_args();
				args.Read(iprot);
				iprot.ReadMessageEnd();
				cancel_delegation_token_result result = new cancel_delegation_token_result();
				try {
					iface_.cancel_delegation_token(args.Token_str_form);
				} catch (MetaException o1) {
					result.O1 = o1;
				}
				oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("cancel_delegation_token", Thrift.Protocol.TMessageType.Reply, seqid)); 
				result.Write(oprot);
				oprot.WriteMessageEnd();
				oprot.Transport.Flush();
			}
			
		}
		
		[Serializable]
		public class create_database_args : Thrift.Protocol.TBase {
			private Database _database;

			public Database Database {
				get {
					return _database;
				}
				set {
					__isset.database = true;
					this._database = value;
				}
			}


			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool database;
			}

			public create_database_args() {
			}

			public void Read (Thrift.Protocol.TProtocol iprot) {
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 1:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								Database = new Database();
								Database.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("create_database_args");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (Database != null && __isset.database) {
					field.Name = "database";
					field.Type = Thrift.Protocol.TType.Struct;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					Database.Write(oprot);
					oprot.WriteFieldEnd();
				}
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

			public override string ToString() {
				StringBuilder __sb = new StringBuilder("create_database_args(");
				__sb.Append("Database: ");
				__sb.Append(this.Database== null ? "<null>" : this.Database.ToString());
				__sb.Append(")");
				return __sb.ToString();
			}

		}


		[Serializable]
		public class create_database_result : Thrift.Protocol.TBase {
			private AlreadyExistsException _o1;
			private InvalidObjectException _o2;
			private MetaException _o3;

			public AlreadyExistsException O1 {
				get {
					return _o1;
				}
				set {
					__isset.o1 = true;
					this._o1 = value;
				}
			}

			public InvalidObjectException O2 {
				get {
					return _o2;
				}
				set {
					__isset.o2 = true;
					this._o2 = value;
				}
			}

			public MetaException O3 {
				get {
					return _o3;
				}
				set {
					__isset.o3 = true;
					this._o3 = value;
				}
			}


			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool o1;
				public bool o2;
				public bool o3;
			}

			public create_database_result() {
			}

			public void Read (Thrift.Protocol.TProtocol iprot) {
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 1:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								O1 = new AlreadyExistsException();
								O1.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								O2 = new InvalidObjectException();
								O2.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								O3 = new MetaException();
								O3.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("create_database_result");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();

				if (__isset.o1) {
					if (O1 != null) {
						field.Name = "O1";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 1;
						oprot.WriteFieldBegin(field);
						O1.Write(oprot);
						oprot.WriteFieldEnd();
					}
				} else if (__isset.o2) {
					if (O2 != null) {
						field.Name = "O2";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 2;
						oprot.WriteFieldBegin(field);
						O2.Write(oprot);
						oprot.WriteFieldEnd();
					}
				} else if (__isset.o3) {
					if (O3 != null) {
						field.Name = "O3";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 3;
						oprot.WriteFieldBegin(field);
						O3.Write(oprot);
						oprot.WriteFieldEnd();
					}
				}
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

			public override string ToString() {
				StringBuilder __sb = new StringBuilder("create_database_result(");
				__sb.Append("O1: ");
				__sb.Append(this.O1== null ? "<null>" : this.O1.ToString());
				__sb.Append(",O2: ");
				__sb.Append(this.O2== null ? "<null>" : this.O2.ToString());
				__sb.Append(",O3: ");
				__sb.Append(this.O3== null ? "<null>" : this.O3.ToString());
				__sb.Append(")");
				return __sb.ToString();
			}

		}


		[Serializable]
		public class get_database_args : Thrift.Protocol.TBase {
			private string _name;

			public string Name {
				get {
					return _name;
				}
				set {
					__isset.name = true;
					this._name = value;
				}
			}


			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool name;
			}

			public get_database_args() {
			}

			public void Read (Thrift.Protocol.TProtocol iprot) {
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 1:
							if (field.Type == Thrift.Protocol.TType.String) {
								Name = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_database_args");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (Name != null && __isset.name) {
					field.Name = "name";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Name);
					oprot.WriteFieldEnd();
				}
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

			public override string ToString() {
				StringBuilder __sb = new StringBuilder("get_database_args(");
				__sb.Append("Name: ");
				__sb.Append(this.Name);
				__sb.Append(")");
				return __sb.ToString();
			}

		}


		[Serializable]
		public partial class get_database_result : Thrift.Protocol.TBase {
			private Database _success;
			private NoSuchObjectException _o1;
			private MetaException _o2;

			public Database Success {
				get {
					return _success;
				}
				set {
					__isset.success = true;
					this._success = value;
				}
			}

			public NoSuchObjectException O1 {
				get {
					return _o1;
				}
				set {
					__isset.o1 = true;
					this._o1 = value;
				}
			}

			public MetaException O2 {
				get {
					return _o2;
				}
				set {
					__isset.o2 = true;
					this._o2 = value;
				}
			}


			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool success;
				public bool o1;
				public bool o2;
			}

			public get_database_result() {
			}

			public void Read (Thrift.Protocol.TProtocol iprot) {
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 0:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								Success = new Database();
								Success.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 1:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								O1 = new NoSuchObjectException();
								O1.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								O2 = new MetaException();
								O2.Read(iprot);
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_database_result");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();

				if (__isset.success) {
					if (Success != null) {
						field.Name = "Success";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 0;
						oprot.WriteFieldBegin(field);
						Success.Write(oprot);
						oprot.WriteFieldEnd();
					}
				} else if (__isset.o1) {
					if (O1 != null) {
						field.Name = "O1";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 1;
						oprot.WriteFieldBegin(field);
						O1.Write(oprot);
						oprot.WriteFieldEnd();
					}
				} else if (__isset.o2) {
					if (O2 != null) {
						field.Name = "O2";
						field.Type = Thrift.Protocol.TType.Struct;
						field.ID = 2;
						oprot.WriteFieldBegin(field);
						O2.Write(oprot);
						oprot.WriteFieldEnd();
					}
				}
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

		}

	}
}
