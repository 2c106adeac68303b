/*
 * Converts the argument and result structs of five metastore calls to and from a Thrift protocol
 * stream: creating a database, fetching a database, dropping a partition by name, fetching a
 * partition, and fetching a partition with user and group names. Each struct keeps its values in
 * private fields behind properties whose setters also raise a matching flag in a nested Isset
 * struct. Write emits a field only when its flag is set and, for reference types, the value is
 * non-null. Read loops over incoming field headers until the Stop marker, dispatches on field ID
 * and wire type, and skips anything unknown or mistyped so the stream stays aligned. Result
 * structs write at most one slot, checked in the order success, o1, o2 (o3), so a reply carries a
 * single outcome.
 */
using System;
using System.Collections.Generic;
using System.Text;

// Argument and result structs taken as generated in the thrift010 tree: create_database, get_database,
// drop_partition_by_name, get_partition and get_partition_with_auth have the same wire shape in Hive 0.12.
namespace thrift012.org.apache.hadoop.hive.metastore.api {
	public partial class ThriftHiveMetastore {
		/// <summary>
		/// Holds the one Database struct sent to create a database, carried as field ID 1 of type
		/// Struct; it has no other members on the wire.
		/// </summary>
		[Serializable]
		public class create_database_args : Thrift.Protocol.TBase {
			/// <summary>
			/// Stays null until the property setter or Read assigns it; Write treats null as
			/// absent, whatever the flag says.
			/// </summary>
			private Database _database;

			/// <summary>
			/// The setter raises the flag even when given null, so flag and value can disagree;
			/// Write checks both and skips the field in that case.
			/// </summary>
			public Database Database {
				get {
					return _database;
				}
				set {
					__isset.database = true;
					this._database = value;
				}
			}


			/// <summary>
			/// Public, mutable flag set; a new instance has every flag false, so writing an
			/// untouched instance produces only the Stop marker. Callers can clear a flag directly
			/// to keep an assigned value off the wire.
			/// </summary>
			public Isset __isset;
			/// <summary>
			/// Being a struct, Isset is held inline in the owning object, and copying a parent
			/// struct value copies the flags with it.
			/// </summary>
			[Serializable]
			public struct Isset {
				public bool database;
			}

			/// <summary>
			/// Leaves the field null and the flag false; fill the struct through the property or
			/// Read before calling Write.
			/// </summary>
			public create_database_args() {
			}

			/// <summary>
			/// The protocol must be positioned at the start of this struct; on return it sits just
			/// past the struct end, ready for the caller's next read.
			/// </summary>
			public void Read (Thrift.Protocol.TProtocol iprot) {
				Thrift.Protocol.TField field;
				// Must pair with the ReadStructEnd after the loop; protocols that track nesting
				// depend on the matched calls.
				iprot.ReadStructBegin();
				while (true)
				{
					// Each pass consumes one field header; the loop has no count and ends only on
					// the Stop type.
					field = iprot.ReadFieldBegin();
					// The Stop header carries no value and no ReadFieldEnd follows it, so the loop
					// breaks before the switch.
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					// Fields are matched by numeric ID, not by name, so the order of fields on the
					// wire does not matter here.
					switch (field.ID)
					{
						case 1:
							// The ID alone is not trusted; a field with ID 1 but another wire type
							// goes to Skip instead of being parsed as a Database.
							if (field.Type == Thrift.Protocol.TType.Struct) {
								// Assigning through the property sets the flag before the nested
								// Read runs, so if that Read throws, the flag stays true on a
								// partly filled object.
								Database = new Database();
								Database.Read(iprot);
							} else { 
								// Skip consumes the whole value of the announced type, including
								// nested containers, so the next ReadFieldBegin lands on a field
								// header.
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs are consumed and dropped, which lets a peer that sends extra
						// fields still be read here.
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					// Called after every handled or skipped field, keeping begin and end calls
					// balanced for the protocol.
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			/// <summary>
			/// Writes the struct header, then only the flagged non-null field, then the Stop marker
			/// and struct end, in that order.
			/// </summary>
			public void Write(Thrift.Protocol.TProtocol oprot) {
				// The name goes to WriteStructBegin; whether it reaches the stream depends on the
				// protocol in use, so readers here never depend on it.
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("create_database_args");
				oprot.WriteStructBegin(struc);
				// A single TField is reused for every field; Name, Type and ID are overwritten
				// before each WriteFieldBegin.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				// Both tests are needed: the flag records an assignment, and the null check stops
				// a call on a null Database.
				if (Database != null && __isset.database) {
					field.Name = "database";
					field.Type = Thrift.Protocol.TType.Struct;
					// ID 1 must match the case label in Read; the name string is informational
					// only.
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					Database.Write(oprot);
					oprot.WriteFieldEnd();
				}
				// Ends the field list; without it, Read on the other side would keep reading past
				// this struct.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

			/// <summary>
			/// Builds a one-line summary for logs; a null Database prints as "&lt;null&gt;" instead
			/// of throwing.
			/// </summary>
			public override string ToString() {
				StringBuilder __sb = new StringBuilder("create_database_args(");
				__sb.Append("Database: ");
				__sb.Append(this.Database== null ? "<null>" : this.Database.ToString());
				__sb.Append(")");
				return __sb.ToString();
			}

		}


		/// <summary>
		/// Carries the reply to a create-database call; there is no success slot, only three
		/// exception slots with IDs 1, 2 and 3.
		/// </summary>
		[Serializable]
		public class create_database_result : Thrift.Protocol.TBase {
			/// <summary>
			/// ID 1, the exception the setter and Read attach to the first outcome slot.
			/// </summary>
			private AlreadyExistsException _o1;
			/// <summary>
			/// ID 2 on the wire; read and written only as a Struct.
			/// </summary>
			private InvalidObjectException _o2;
			/// <summary>
			/// ID 3 on the wire; last in Write's priority order.
			/// </summary>
			private MetaException _o3;

			/// <summary>
			/// As with the other properties, setting null still raises the flag, which changes
			/// which branch Write takes.
			/// </summary>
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


			/// <summary>
			/// Flags are set independently, so more than one can be true after a Read or several
			/// assignments.
			/// </summary>
			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool o1;
				public bool o2;
				public bool o3;
			}

			/// <summary>
			/// All three slots start null and unflagged; an instance written in that state carries
			/// no outcome.
			/// </summary>
			public create_database_result() {
			}

			/// <summary>
			/// Read keeps every recognised slot it meets, so a stream carrying several exception
			/// fields fills several properties.
			/// </summary>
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
						// Each exception slot follows the same rule: Struct type is parsed into a
						// fresh object, any other type is skipped.
						case 1:
							if (field.Type == Thrift.Protocol.TType.Struct) {
								// A fresh object replaces any earlier value, so if ID 1 repeats in
								// the stream only the last one is kept.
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

			/// <summary>
			/// Emits at most one slot, matching the single-outcome shape of a reply.
			/// </summary>
			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("create_database_result");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();

				// The else-if chain picks the first flagged slot in order o1, o2, o3 and ignores
				// later ones. For example, with O1 flagged but null and O2 set, the null check
				// inside the first branch fails and only the Stop marker is written.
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
				// Reached whether or not a slot was written, so an empty reply is still a valid
				// struct.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

			/// <summary>
			/// Prints all three slots regardless of their flags, using "&lt;null&gt;" for any that
			/// are empty.
			/// </summary>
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


		/// <summary>
		/// Carries the name of the database to fetch as field ID 1 of type String.
		/// </summary>
		[Serializable]
		public class get_database_args : Thrift.Protocol.TBase {
			/// <summary>
			/// Null until set; Write omits it while null even if the flag is true.
			/// </summary>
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


			/// <summary>
			/// One flag, set by the Name setter and by Read when field 1 arrives as a String.
			/// </summary>
			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool name;
			}

			public get_database_args() {
			}

			/// <summary>
			/// Same loop as the other Read methods: header, Stop check, dispatch on ID, type check,
			/// then ReadFieldEnd.
			/// </summary>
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
							// Only a String header is decoded; any other type under ID 1 is
							// consumed by Skip and Name stays as it was.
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

			/// <summary>
			/// Emits the name only when it has been assigned a non-null value; an empty string
			/// still counts as present.
			/// </summary>
			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_database_args");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				// An empty Name passes this test and is written, unlike null.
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

			/// <summary>
			/// StringBuilder appends nothing for a null string, so an unset name prints as "Name:
			/// )" with no placeholder, unlike the struct-typed slots elsewhere.
			/// </summary>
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
			/// <summary>
			/// Field ID 0 holds the fetched Database, while IDs 1 and 2 hold the two exception
			/// slots.
			/// </summary>
			private Database _success;
			private NoSuchObjectException _o1;
			private MetaException _o2;

			/// <summary>
			/// Setting Success flags it even when null; Write then stops at the success branch and
			/// writes no slot.
			/// </summary>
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


			/// <summary>
			/// Three independent flags, read by Write in the order success, o1, o2.
			/// </summary>
			public Isset __isset;
			[Serializable]
			public struct Isset {
				public bool success;
				public bool o1;
				public bool o2;
			}

			public get_database_result() {
			}

			/// <summary>
			/// ID 0 is decoded here as well as 1 and 2, because a reply carries its return value
			/// under ID 0.
			/// </summary>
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
						// A Database sent under ID 0 replaces any earlier Success and raises its
						// flag.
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
						// IDs outside 0 to 2 are skipped so the next header can be read.
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}

			/// <summary>
			/// Writes the first flagged slot only, with success checked before either exception.
			/// </summary>
			public void Write(Thrift.Protocol.TProtocol oprot) {
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_database_result");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();

				// A flagged success blocks both exception branches even when Success is null,
				// leaving the reply with no slot.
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
				// The Stop marker follows whichever branch ran, or none.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}

		}


        /// <summary>
        /// drop partition by name
        /// </summary>
        [Serializable]
        public class drop_partition_by_name_args : Thrift.Protocol.TBase
        {
            /// <summary>
            /// Database name, ID 1, written as String when set and non-null.
            /// </summary>
            private string _db_name;
            /// <summary>
            /// Table name, ID 2.
            /// </summary>
            private string _tbl_name;
            /// <summary>
            /// Partition name, ID 3; Read stores it as an opaque string.
            /// </summary>
            private string _part_name;
            /// <summary>
            /// Value type, so it can never be null; it reads false until set, and only the flag
            /// tells an explicit false apart from an unset value.
            /// </summary>
            private bool _deleteData;

            /// <summary>
            /// Four flags, one per field; the bool flag is the only test Write applies to
            /// DeleteData.
            /// </summary>
            public Isset __isset;
            [Serializable]
            public struct Isset
            {
                public bool db_name;
                public bool tbl_name;
                public bool part_name;
                public bool deleteData;
            }

            public string Db_name
            {
                get
                {
                    return _db_name;
                }
                set
                {
                    __isset.db_name = true;
                    this._db_name = value;
                }
            }

            public string Tbl_name
            {
                get
                {
                    return _tbl_name;
                }
                set
                {
                    __isset.tbl_name = true;
                    this._tbl_name = value;
                }
            }

            public string Part_name
            {
                get
                {
                    return _part_name;
                }
                set
                {
                    __isset.part_name = true;
                    this._part_name = value;
                }
            }

            /// <summary>
            /// Assigning false still raises the flag, so Write sends an explicit false instead of
            /// leaving the field out.
            /// </summary>
            public bool DeleteData
            {
                get
                {
                    return _deleteData;
                }
                set
                {
                    __isset.deleteData = true;
                    this._deleteData = value;
                }
            }

            public drop_partition_by_name_args()
            {
            }

            /// <summary>
            /// Accepts the four fields in any order; each one is decoded only when its wire type
            /// matches its ID.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    // The header is declared inside the loop here, so each pass works with a fresh
                    // value.
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            // Field 1 must arrive as a String; a mismatch leaves Db_name
                            // untouched.
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Db_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Tbl_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Part_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            // Field 4 is decoded only as a Bool; other types under ID 4 are
                            // skipped and DeleteData keeps its prior value.
                            if (field.Type == Thrift.Protocol.TType.Bool)
                            {
                                // Goes through the setter, so a received false still flags the
                                // field as present.
                                DeleteData = iprot.ReadBool();
                            }
                            else
                            {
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

            /// <summary>
            /// Writes fields in ID order 1 to 4, each independently, so any subset may appear.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("drop_partition_by_name_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                // Null or unflagged database names are omitted, leaving the receiver to treat the
                // field as absent.
                if (Db_name != null && __isset.db_name)
                {
                    field.Name = "db_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Db_name);
                    oprot.WriteFieldEnd();
                }
                if (Tbl_name != null && __isset.tbl_name)
                {
                    field.Name = "tbl_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Tbl_name);
                    oprot.WriteFieldEnd();
                }
                // Same rule as the other strings: both the flag and a non-null value are needed.
                if (Part_name != null && __isset.part_name)
                {
                    field.Name = "part_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Part_name);
                    oprot.WriteFieldEnd();
                }
                // No null test, since a bool always has a value; the flag alone decides.
                if (__isset.deleteData)
                {
                    field.Name = "deleteData";
                    field.Type = Thrift.Protocol.TType.Bool;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(DeleteData);
                    oprot.WriteFieldEnd();
                }
                // Closes the field list after up to four fields.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Prints every field whether or not it is flagged, so an unset DeleteData shows as
            /// False.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("drop_partition_by_name_args(");
                __sb.Append("Db_name: ");
                // A null string appends nothing, so an unset name leaves an empty gap after its
                // label.
                __sb.Append(Db_name);
                __sb.Append(",Tbl_name: ");
                __sb.Append(Tbl_name);
                __sb.Append(",Part_name: ");
                __sb.Append(Part_name);
                __sb.Append(",DeleteData: ");
                // Appending a bool gives "True" or "False".
                __sb.Append(DeleteData);
                __sb.Append(")");
                return __sb.ToString();
            }

        }


        /// <summary>
        /// Reply to drop-partition-by-name: a bool success under ID 0 and two exception slots under
        /// IDs 1 and 2.
        /// </summary>
        [Serializable]
        public class drop_partition_by_name_result : Thrift.Protocol.TBase
        {
            /// <summary>
            /// Value type, so Write sends it whenever its flag is set, including when it is false.
            /// </summary>
            private bool _success;
            private NoSuchObjectException _o1;
            private MetaException _o2;

            /// <summary>
            /// The success flag is what marks a normal reply, because the bool itself cannot be
            /// null.
            /// </summary>
            public Isset __isset;
            [Serializable]
            public struct Isset
            {
                public bool success;
                public bool o1;
                public bool o2;
            }

            public bool Success
            {
                get
                {
                    return _success;
                }
                set
                {
                    __isset.success = true;
                    this._success = value;
                }
            }

            public NoSuchObjectException O1
            {
                get
                {
                    return _o1;
                }
                set
                {
                    __isset.o1 = true;
                    this._o1 = value;
                }
            }

            public MetaException O2
            {
                get
                {
                    return _o2;
                }
                set
                {
                    __isset.o2 = true;
                    this._o2 = value;
                }
            }

            public drop_partition_by_name_result()
            {
            }

            /// <summary>
            /// Decodes ID 0 as a Bool and IDs 1 and 2 as Structs, skipping anything else.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 0:
                            // A Bool header under ID 0 sets Success through the setter, so a
                            // received false still flags a normal reply.
                            if (field.Type == Thrift.Protocol.TType.Bool)
                            {
                                Success = iprot.ReadBool();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // NoSuchObjectException sits at ID 1 in this reply.
                                O1 = new NoSuchObjectException();
                                O1.Read(iprot);
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // MetaException sits at ID 2 in this reply.
                                O2 = new MetaException();
                                O2.Read(iprot);
                            }
                            else
                            {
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

            /// <summary>
            /// Picks one slot in the order success, o1, o2 and writes only that one.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("drop_partition_by_name_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();

                // Unlike the struct-typed results, this branch has no null test, so a flagged
                // success always produces field 0, with false as its value when only the flag was
                // set.
                if (__isset.success)
                {
                    field.Name = "Success";
                    field.Type = Thrift.Protocol.TType.Bool;
                    field.ID = 0;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(Success);
                    oprot.WriteFieldEnd();
                }
                else if (__isset.o1)
                {
                    // Exception slots keep the null test; a flagged null writes no slot at all.
                    if (O1 != null)
                    {
                        field.Name = "O1";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        O1.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                else if (__isset.o2)
                {
                    if (O2 != null)
                    {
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

            /// <summary>
            /// Success is printed as a bool even when unset, so "False" can mean either a false
            /// result or no result.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("drop_partition_by_name_result(");
                __sb.Append("Success: ");
                __sb.Append(Success);
                __sb.Append(",O1: ");
                __sb.Append(O1 == null ? "<null>" : O1.ToString());
                __sb.Append(",O2: ");
                __sb.Append(O2 == null ? "<null>" : O2.ToString());
                __sb.Append(")");
                return __sb.ToString();
            }

        }

        /// <summary>
        /// Fetches a partition by its values: database name ID 1, table name ID 2, and a list of
        /// strings under ID 3.
        /// </summary>
        [Serializable]
        public class get_partition_args : Thrift.Protocol.TBase
        {
            private string _db_name;
            private string _tbl_name;
            /// <summary>
            /// Null until set; an empty list is a value distinct from null and is written with a
            /// count of zero.
            /// </summary>
            private List<string> _part_vals;

            /// <summary>
            /// Three flags, one per field, each set by its property setter.
            /// </summary>
            public Isset __isset;
            
            [Serializable]
            public struct Isset
            {
                public bool db_name;
                public bool tbl_name;
                public bool part_vals;
            }

            public string Db_name
            {
                get
                {
                    return _db_name;
                }
                set
                {
                    __isset.db_name = true;
                    this._db_name = value;
                }
            }

            public string Tbl_name
            {
                get
                {
                    return _tbl_name;
                }
                set
                {
                    __isset.tbl_name = true;
                    this._tbl_name = value;
                }
            }

            /// <summary>
            /// The setter keeps the caller's list reference, so later changes to that list show up
            /// in what Write sends.
            /// </summary>
            public List<string> Part_vals
            {
                get
                {
                    return _part_vals;
                }
                set
                {
                    __isset.part_vals = true;
                    this._part_vals = value;
                }
            }

            public get_partition_args()
            {
            }

            /// <summary>
            /// Accepts the three fields in any order; the list field is decoded element by element.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Db_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Tbl_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            // Only a List header under ID 3 is decoded; any other type is skipped
                            // whole.
                            if (field.Type == Thrift.Protocol.TType.List)
                            {
                                {
                                    // A new list replaces any earlier one, so if ID 3 repeats in
                                    // the stream only the last list is kept.
                                    Part_vals = new List<string>();
                                    // The list header gives the element count that bounds the loop
                                    // below.
                                    Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                                    // Reads exactly Count strings; for a count of 2 with elements
                                    // "us" and "east", Part_vals ends as ["us", "east"].
                                    for (int _i1 = 0; _i1 < _list0.Count; ++_i1)
                                    {
                                        string _elem2;
                                        _elem2 = iprot.ReadString();
                                        Part_vals.Add(_elem2);
                                    }
                                    // Closes the list before ReadFieldEnd, matching the nesting
                                    // order of the write side.
                                    iprot.ReadListEnd();
                                }
                            }
                            else
                            {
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

            /// <summary>
            /// Writes database name, table name, then the list, each only when flagged and
            /// non-null.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_partition_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                if (Db_name != null && __isset.db_name)
                {
                    field.Name = "db_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Db_name);
                    oprot.WriteFieldEnd();
                }
                if (Tbl_name != null && __isset.tbl_name)
                {
                    field.Name = "tbl_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Tbl_name);
                    oprot.WriteFieldEnd();
                }
                // An empty but non-null list passes and is written as a header with count 0 and no
                // elements.
                if (Part_vals != null && __isset.part_vals)
                {
                    field.Name = "part_vals";
                    field.Type = Thrift.Protocol.TType.List;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    {
                        // The header declares String elements and the current Count, so the list
                        // must not change between this call and the loop, or the count and the
                        // elements written would differ.
                        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Part_vals.Count));
                        // Writes the elements in list order; the receiver rebuilds them in that
                        // same order.
                        foreach (string _iter11 in Part_vals)
                        {
                            oprot.WriteString(_iter11);
                        }
                        // ListEnd before FieldEnd, mirroring the nesting used by Read.
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Prints each field after its label; null strings add nothing.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_partition_args(");
                __sb.Append("Db_name: ");
                __sb.Append(Db_name);
                __sb.Append(",Tbl_name: ");
                __sb.Append(Tbl_name);
                __sb.Append(",Part_vals: ");
                __sb.Append(Part_vals);
                __sb.Append(")");
                return __sb.ToString();
            }

        }


        /// <summary>
        /// Reply to get-partition: a Partition under ID 0, MetaException under ID 1 and
        /// NoSuchObjectException under ID 2, which is the reverse of the exception order in the
        /// drop-partition reply; follow each class's own ID mapping when changing either one.
        /// </summary>
        [Serializable]
        public class get_partition_result : Thrift.Protocol.TBase
        {

            /// <summary>
            /// Declared ahead of the backing fields; declaration order has no effect on the wire
            /// format.
            /// </summary>
            public Isset __isset;
            
            [Serializable]
            public struct Isset
            {
                public bool success;
                public bool o1;
                public bool o2;
            }
            /// <summary>
            /// Null until set; the fetched partition arrives here through Read under ID 0.
            /// </summary>
            private Partition _success;
            private MetaException _o1;
            private NoSuchObjectException _o2;

            /// <summary>
            /// Setting Success flags it even when null, which stops Write at the success branch
            /// with nothing written.
            /// </summary>
            public Partition Success
            {
                get
                {
                    return _success;
                }
                set
                {
                    __isset.success = true;
                    this._success = value;
                }
            }

            public MetaException O1
            {
                get
                {
                    return _o1;
                }
                set
                {
                    __isset.o1 = true;
                    this._o1 = value;
                }
            }

            public NoSuchObjectException O2
            {
                get
                {
                    return _o2;
                }
                set
                {
                    __isset.o2 = true;
                    this._o2 = value;
                }
            }

            public get_partition_result()
            {
            }

            /// <summary>
            /// Decodes ID 0 into a Partition and IDs 1 and 2 into their exception types, skipping
            /// anything else.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 0:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // A fresh Partition is created before reading, so no earlier
                                // partition's state carries over.
                                Success = new Partition();
                                Success.Read(iprot);
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // ID 1 is parsed as MetaException here, matching this reply's
                                // mapping.
                                O1 = new MetaException();
                                O1.Read(iprot);
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // ID 2 is parsed as NoSuchObjectException here.
                                O2 = new NoSuchObjectException();
                                O2.Read(iprot);
                            }
                            else
                            {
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

            /// <summary>
            /// Writes at most one slot, with success checked first, then o1, then o2.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_partition_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();

                // A flagged success keeps either exception from being written, even when Success
                // is null.
                if (__isset.success)
                {
                    if (Success != null)
                    {
                        field.Name = "Success";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        Success.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                else if (__isset.o1)
                {
                    if (O1 != null)
                    {
                        field.Name = "O1";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        O1.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                else if (__isset.o2)
                {
                    if (O2 != null)
                    {
                        field.Name = "O2";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        O2.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                // Written after whichever branch ran, so the reply always ends cleanly.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Prints all three slots; any null one shows as "&lt;null&gt;".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_partition_result(");
                __sb.Append("Success: ");
                __sb.Append(Success == null ? "<null>" : Success.ToString());
                __sb.Append(",O1: ");
                __sb.Append(O1 == null ? "<null>" : O1.ToString());
                __sb.Append(",O2: ");
                __sb.Append(O2 == null ? "<null>" : O2.ToString());
                __sb.Append(")");
                return __sb.ToString();
            }

        }

        /// <summary>
        /// Extends the get-partition arguments with a user name under ID 4 and a list of group
        /// names under ID 5.
        /// </summary>
        [Serializable]
        public class get_partition_with_auth_args : Thrift.Protocol.TBase
        {
            private string _db_name;
            private string _tbl_name;
            /// <summary>
            /// Partition values, ID 3, a list of strings handled exactly as in the plain
            /// get-partition arguments.
            /// </summary>
            private List<string> _part_vals;
            /// <summary>
            /// User name, ID 4, String; sent only when set and non-null.
            /// </summary>
            private string _user_name;
            /// <summary>
            /// Group names, ID 5, a list of strings; an empty list is sent with count 0, while null
            /// is left off.
            /// </summary>
            private List<string> _group_names;

            /// <summary>
            /// Five flags, one per field; fields can be flagged independently of each other.
            /// </summary>
            public Isset __isset;
            
            [Serializable]
            public struct Isset
            {
                public bool db_name;
                public bool tbl_name;
                public bool part_vals;
                public bool user_name;
                public bool group_names;
            }

            public string Db_name
            {
                get
                {
                    return _db_name;
                }
                set
                {
                    __isset.db_name = true;
                    this._db_name = value;
                }
            }

            public string Tbl_name
            {
                get
                {
                    return _tbl_name;
                }
                set
                {
                    __isset.tbl_name = true;
                    this._tbl_name = value;
                }
            }

            public List<string> Part_vals
            {
                get
                {
                    return _part_vals;
                }
                set
                {
                    __isset.part_vals = true;
                    this._part_vals = value;
                }
            }

            /// <summary>
            /// The setter flags the field even for null, but Write still checks for null before
            /// sending it.
            /// </summary>
            public string User_name
            {
                get
                {
                    return _user_name;
                }
                set
                {
                    __isset.user_name = true;
                    this._user_name = value;
                }
            }

            /// <summary>
            /// Keeps the caller's list reference, so the caller must not change it while Write is
            /// iterating over it.
            /// </summary>
            public List<string> Group_names
            {
                get
                {
                    return _group_names;
                }
                set
                {
                    __isset.group_names = true;
                    this._group_names = value;
                }
            }

            public get_partition_with_auth_args()
            {
            }

            /// <summary>
            /// Handles five IDs; the two list fields share the same decode pattern.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Db_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                Tbl_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == Thrift.Protocol.TType.List)
                            {
                                {
                                    // Replaces any earlier list, so a repeated ID 3 keeps only the
                                    // last list.
                                    Part_vals = new List<string>();
                                    Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                                    // The loop runs exactly the header's Count times; a count of 0
                                    // leaves an empty, non-null list.
                                    for (int _i13 = 0; _i13 < _list12.Count; ++_i13)
                                    {
                                        string _elem14;
                                        _elem14 = iprot.ReadString();
                                        Part_vals.Add(_elem14);
                                    }
                                    iprot.ReadListEnd();
                                }
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == Thrift.Protocol.TType.String)
                            {
                                // Field 4 is decoded only as a String; any other type is skipped.
                                User_name = iprot.ReadString();
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == Thrift.Protocol.TType.List)
                            {
                                {
                                    // Same pattern as the partition values: a new list, the header
                                    // count, then that many strings.
                                    Group_names = new List<string>();
                                    Thrift.Protocol.TList _list15 = iprot.ReadListBegin();
                                    for (int _i16 = 0; _i16 < _list15.Count; ++_i16)
                                    {
                                        string _elem17;
                                        _elem17 = iprot.ReadString();
                                        Group_names.Add(_elem17);
                                    }
                                    // Closes the group-name list before the field end.
                                    iprot.ReadListEnd();
                                }
                            }
                            else
                            {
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

            /// <summary>
            /// Writes fields 1 to 5 in ID order, each one independently gated on its flag and a
            /// non-null value.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_partition_with_auth_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                if (Db_name != null && __isset.db_name)
                {
                    field.Name = "db_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Db_name);
                    oprot.WriteFieldEnd();
                }
                if (Tbl_name != null && __isset.tbl_name)
                {
                    field.Name = "tbl_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Tbl_name);
                    oprot.WriteFieldEnd();
                }
                if (Part_vals != null && __isset.part_vals)
                {
                    field.Name = "part_vals";
                    field.Type = Thrift.Protocol.TType.List;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    {
                        // The header carries the element type and the count taken before the loop;
                        // the list must stay unchanged until ListEnd.
                        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Part_vals.Count));
                        foreach (string _iter18 in Part_vals)
                        {
                            oprot.WriteString(_iter18);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                // User name follows the same rule as the other strings: flagged and non-null.
                if (User_name != null && __isset.user_name)
                {
                    field.Name = "user_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(User_name);
                    oprot.WriteFieldEnd();
                }
                if (Group_names != null && __isset.group_names)
                {
                    field.Name = "group_names";
                    field.Type = Thrift.Protocol.TType.List;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    {
                        // Group names are written in list order with a String element header; for
                        // three names the count is 3.
                        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Group_names.Count));
                        foreach (string _iter19 in Group_names)
                        {
                            oprot.WriteString(_iter19);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                // The Stop marker closes the struct after up to five fields.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Prints every field regardless of its flag; a null string adds nothing after its
            /// label.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_partition_with_auth_args(");
                __sb.Append("Db_name: ");
                __sb.Append(Db_name);
                __sb.Append(",Tbl_name: ");
                __sb.Append(Tbl_name);
                __sb.Append(",Part_vals: ");
                __sb.Append(Part_vals);
                __sb.Append(",User_name: ");
                __sb.Append(User_name);
                __sb.Append(",Group_names: ");
                __sb.Append(Group_names);
                __sb.Append(")");
                return __sb.ToString();
            }

        }


        /// <summary>
        /// Reply to get-partition-with-auth, with the same slot layout as the get-partition reply:
        /// a Partition under ID 0, MetaException under ID 1, NoSuchObjectException under ID 2.
        /// </summary>
        [Serializable]
        public class get_partition_with_auth_result : Thrift.Protocol.TBase
        {

            /// <summary>
            /// Three independent flags; Write reads them in the order success, o1, o2.
            /// </summary>
            public Isset __isset;
            
            [Serializable]
            public struct Isset
            {
                public bool success;
                public bool o1;
                public bool o2;
            }
            /// <summary>
            /// Null until set; filled by Read when ID 0 arrives as a Struct.
            /// </summary>
            private Partition _success;
            private MetaException _o1;
            private NoSuchObjectException _o2;

            public Partition Success
            {
                get
                {
                    return _success;
                }
                set
                {
                    __isset.success = true;
                    this._success = value;
                }
            }

            public MetaException O1
            {
                get
                {
                    return _o1;
                }
                set
                {
                    __isset.o1 = true;
                    this._o1 = value;
                }
            }

            public NoSuchObjectException O2
            {
                get
                {
                    return _o2;
                }
                set
                {
                    __isset.o2 = true;
                    this._o2 = value;
                }
            }

            public get_partition_with_auth_result()
            {
            }

            /// <summary>
            /// Same decode as the get-partition reply; unknown IDs and mismatched types are
            /// skipped.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot)
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 0:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // A fresh Partition is built for every ID 0 field seen, so only
                                // the last one is kept.
                                Success = new Partition();
                                Success.Read(iprot);
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // MetaException is bound to ID 1 in this reply.
                                O1 = new MetaException();
                                O1.Read(iprot);
                            }
                            else
                            {
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.Struct)
                            {
                                // NoSuchObjectException is bound to ID 2 in this reply.
                                O2 = new NoSuchObjectException();
                                O2.Read(iprot);
                            }
                            else
                            {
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

            /// <summary>
            /// Emits only the first flagged slot, or none if that slot is null.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot)
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_partition_with_auth_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();

                // Checked first, so any flagged success, null or not, wins over a flagged
                // exception.
                if (__isset.success)
                {
                    if (Success != null)
                    {
                        field.Name = "Success";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        Success.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                else if (__isset.o1)
                {
                    if (O1 != null)
                    {
                        field.Name = "O1";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        O1.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                else if (__isset.o2)
                {
                    if (O2 != null)
                    {
                        field.Name = "O2";
                        field.Type = Thrift.Protocol.TType.Struct;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        O2.Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                }
                // Ends the struct no matter which branch ran.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Prints all three slots with "&lt;null&gt;" placeholders, so the output shows every
            /// slot even when only one was sent.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("get_partition_with_auth_result(");
                __sb.Append("Success: ");
                __sb.Append(Success == null ? "<null>" : Success.ToString());
                __sb.Append(",O1: ");
                __sb.Append(O1 == null ? "<null>" : O1.ToString());
                __sb.Append(",O2: ");
                __sb.Append(O2 == null ? "<null>" : O2.ToString());
                __sb.Append(")");
                return __sb.ToString();
            }

        }
	}
}
