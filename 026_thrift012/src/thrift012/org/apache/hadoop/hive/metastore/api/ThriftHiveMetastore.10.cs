using System;
using System.Text;

// get_database_args and get_database_result as generated in the thrift010 tree (same wire shape in Hive 0.12).
namespace thrift012.org.apache.hadoop.hive.metastore.api {
	public partial class ThriftHiveMetastore {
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
