/*
 * Serializes and deserializes the Thrift argument and result structs for four metastore calls, and
 * declares the service interface those calls belong to. The calls set the caller's user and
 * groups, and get, renew and cancel a delegation token. Each struct keeps its values in private
 * fields behind properties whose setters also turn on a matching flag in a nested Isset struct,
 * and Write checks those flags to decide which fields go on the wire. Read walks field headers
 * until a Stop marker, matches each by field ID and expected type, and skips everything else, so
 * every value it keeps goes through a setter and is flagged as present. Each result struct carries
 * a return value under field ID 0 and a MetaException under ID 1, or only the exception, and its
 * Write emits at most one field before Stop.
 */
namespace thrift012.org.apache.hadoop.hive.metastore.api {
    public partial class ThriftHiveMetastore {
        public partial class set_ugi_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            /// <summary>
            /// Emits a struct-begin marker, each present field in ID order, a Stop marker and a
            /// struct-end marker. A field counts as present only when its value is non-null and its
            /// Isset flag is true. For example, with only User_name assigned, the output is field 1
            /// followed directly by Stop, and no field 2.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("set_ugi_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                // One TField value is reused for every field. Name, Type and ID are all
                // overwritten before each WriteFieldBegin, so nothing from an earlier header
                // carries into the next one.
                field = default(Thrift.Protocol.TField);
                // Both checks are needed. The flag alone would let a null string reach WriteString
                // after a setter was given null, and the null check alone would write a value
                // whose flag is false.
                if (User_name != null && __isset.user_name) {
                    field.Name = "user_name";
                    field.Type = Thrift.Protocol.TType.String;
                    // The numeric ID, not the name, is what every Read method in this file matches
                    // on, so the ID written here must match the ID the reader expects.
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(User_name);
                    oprot.WriteFieldEnd();
                }
                // Group_names is written under ID 2 as a list of strings, independently of whether
                // field 1 was written.
                if (Group_names != null && __isset.group_names) {
                    field.Name = "group_names";
                    field.Type = Thrift.Protocol.TType.List;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    // The list header carries the element type and Group_names.Count, and the loop
                    // below must then write exactly that many strings. For example, a list of two
                    // names writes a header (String, 2) followed by two strings, and an empty list
                    // writes a header with count 0 and no elements.
                    oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Group_names.Count));
                    foreach (string elem in Group_names) {
                        oprot.WriteString(elem);
                    }
                    oprot.WriteListEnd();
                    oprot.WriteFieldEnd();
                }
                // The Stop marker is what ends a reader's field loop. Without it, the reader would
                // parse whatever bytes follow as another field header.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// Both values go through StringBuilder.Append, which adds nothing for a null argument.
            /// An unset User_name therefore leaves an empty slot after its label, and Group_names
            /// is shown through the list's own ToString rather than element by element.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("set_ugi_args(");
                sb.Append("User_name: ");
                sb.Append(User_name);
                sb.Append(",Group_names: ");
                sb.Append(Group_names);
                sb.Append(")");
                return sb.ToString();
            }
            /// <summary>
            /// Holds one presence flag per field. A default instance has every flag false, and
            /// Write reads these flags together with the null checks.
            /// </summary>
            [System.Serializable]
            public struct Isset {
                public bool user_name;
                public bool group_names;
            }
        }
        /// <summary>
        /// Holds the reply to set_ugi: a List&lt;string&gt; under field ID 0, the same type
        /// Iface.set_ugi returns, or a MetaException under field ID 1.
        /// </summary>
        [System.Serializable]
        public class set_ugi_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private System.Collections.Generic.List<string> _success;
            private MetaException _o1;
            /// <summary>
            /// The flags are public and mutable, so callers can clear or set them directly. The
            /// property setters only ever set flags to true and never back to false.
            /// </summary>
            public ThriftHiveMetastore.set_ugi_result.Isset __isset;
            public System.Collections.Generic.List<string> Success {
                get {
                    return _success;
                }
                // Assigning any value, null included, marks success as present. Write still checks
                // for null before emitting the list.
                set {
                    __isset.success = true;
                    _success = value;
                }
            }
            public MetaException O1 {
                get {
                    return _o1;
                }
                set {
                    __isset.o1 = true;
                    _o1 = value;
                }
            }
            /// <summary>
            /// Leaves both fields null and both flags false, so Write on a fresh instance emits
            /// only the Stop marker inside the struct.
            /// </summary>
            public set_ugi_result() {
            }
            /// <summary>
            /// Consumes field headers until the Stop marker. Wire order does not matter because
            /// each field is matched by ID. A known ID arriving with an unexpected type is skipped
            /// rather than rejected, and unknown IDs are skipped too, which keeps the stream
            /// positioned on the next header. If both fields arrive, both properties end up set.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    switch (field.ID) {
                    case 0:
                        if (field.Type == Thrift.Protocol.TType.List) {
                            // A fresh list is created through the setter before any element is
                            // read. A reply whose list count is 0 therefore still yields an empty,
                            // non-null Success with its flag true, replacing any earlier list.
                            Success = new System.Collections.Generic.List<string>();
                            Thrift.Protocol.TList list = iprot.ReadListBegin();
                            // list.Count comes from the header just read, and each pass consumes
                            // exactly one string. For example, a count of 3 reads three strings
                            // before ReadListEnd.
                            for (int i = 0; i < list.Count; i++) {
                                string elem = null;
                                elem = iprot.ReadString();
                                Success.Add(elem);
                            }
                            iprot.ReadListEnd();
                        } else {
                            // Skip consumes the entire value of the stated type, nested content
                            // included. A type mismatch on field 0 leaves Success and its flag as
                            // they were, and the reader stays aligned.
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 1:
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            // O1 is assigned before its contents are read. Its flag is therefore
                            // already true if MetaException.Read throws partway through.
                            O1 = new MetaException();
                            O1.Read(iprot);
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    default:
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        break;
                    }
                    // Every field, skipped or not, is closed here to pair with the ReadFieldBegin
                    // at the top of the loop.
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            /// <summary>
            /// Writes at most one field. When success is flagged, the O1 branch is never taken; if
            /// Success is then null, only the Stop marker follows. O1 is written only when success
            /// is not flagged and O1 is both flagged and non-null. For example, an object read from
            /// a reply that carried both fields writes back only field 0.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("set_ugi_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                // Success wins over O1 because this is checked first and the O1 check sits in the
                // else branch.
                if (__isset.success) {
                    if (Success != null) {
                        field.Name = "Success";
                        field.Type = Thrift.Protocol.TType.List;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        // As in the argument struct, the header count must equal the number of
                        // strings the loop writes.
                        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success.Count));
                        foreach (string elem in Success) {
                            oprot.WriteString(elem);
                        }
                        oprot.WriteListEnd();
                        oprot.WriteFieldEnd();
                    }
                } else if (__isset.o1 && O1 != null) {
                    field.Name = "O1";
                    field.Type = Thrift.Protocol.TType.Struct;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    O1.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// Success is appended through StringBuilder.Append(object), so the text is the list's
            /// own ToString. O1 is expanded through MetaException.ToString, and a null O1 prints as
            /// "&lt;null&gt;".
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("set_ugi_result(");
                sb.Append("Success: ");
                sb.Append(Success);
                sb.Append(",O1: ");
                sb.Append(O1 == null ? "<null>" : O1.ToString());
                sb.Append(")");
                return sb.ToString();
            }
            /// <summary>
            /// Holds the flags for the two reply fields. Write tests success first and only looks
            /// at o1 when success is false.
            /// </summary>
            [System.Serializable]
            public struct Isset {
                public bool success;
                public bool o1;
            }
        }
        /// <summary>
        /// Holds the arguments of get_delegation_token: the token owner under field ID 1 and the
        /// renewer's principal name under field ID 2, both strings, matching the two Iface
        /// parameters.
        /// </summary>
        [System.Serializable]
        public class get_delegation_token_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private string _token_owner;
            private string _renewer_kerberos_principal_name;
            public ThriftHiveMetastore.get_delegation_token_args.Isset __isset;
            /// <summary>
            /// Setting either property, even to null, marks it present. Write still omits null
            /// values.
            /// </summary>
            public string Token_owner {
                get {
                    return _token_owner;
                }
                set {
                    __isset.token_owner = true;
                    _token_owner = value;
                }
            }
            public string Renewer_kerberos_principal_name {
                get {
                    return _renewer_kerberos_principal_name;
                }
                set {
                    __isset.renewer_kerberos_principal_name = true;
                    _renewer_kerberos_principal_name = value;
                }
            }
            /// <summary>
            /// Starts with both strings null and both flags false.
            /// </summary>
            public get_delegation_token_args() {
            }
            /// <summary>
            /// Reads string fields 1 and 2 in any order. If an ID repeats, the later value replaces
            /// the earlier one. A matching ID with a non-string type is skipped, leaving that
            /// property and its flag unchanged.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    switch (field.ID) {
                    case 1:
                        if (field.Type == Thrift.Protocol.TType.String) {
                            Token_owner = iprot.ReadString();
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == Thrift.Protocol.TType.String) {
                            Renewer_kerberos_principal_name = iprot.ReadString();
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
            /// Writes each string that is flagged and non-null, always in ID order 1 then 2. For
            /// example, with only Renewer_kerberos_principal_name set, the output is field 2
            /// followed by Stop.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_delegation_token_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                if (Token_owner != null && __isset.token_owner) {
                    field.Name = "token_owner";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Token_owner);
                    oprot.WriteFieldEnd();
                }
                if (Renewer_kerberos_principal_name != null && __isset.renewer_kerberos_principal_name) {
                    field.Name = "renewer_kerberos_principal_name";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Renewer_kerberos_principal_name);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// A null property adds nothing after its label, because StringBuilder.Append ignores
            /// null strings.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("get_delegation_token_args(");
                sb.Append("Token_owner: ");
                sb.Append(Token_owner);
                sb.Append(",Renewer_kerberos_principal_name: ");
                sb.Append(Renewer_kerberos_principal_name);
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool token_owner;
                public bool renewer_kerberos_principal_name;
            }
        }
        /// <summary>
        /// Holds the reply to get_delegation_token: the token text under field ID 0, the string
        /// Iface.get_delegation_token returns, or a MetaException under ID 1.
        /// </summary>
        [System.Serializable]
        public class get_delegation_token_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private string _success;
            private MetaException _o1;
            public ThriftHiveMetastore.get_delegation_token_result.Isset __isset;
            public string Success {
                get {
                    return _success;
                }
                set {
                    __isset.success = true;
                    _success = value;
                }
            }
            public MetaException O1 {
                get {
                    return _o1;
                }
                set {
                    __isset.o1 = true;
                    _o1 = value;
                }
            }
            public get_delegation_token_result() {
            }
            /// <summary>
            /// Follows the same loop as set_ugi_result.Read, but field 0 is read as one string
            /// instead of a list. Any other type arriving under ID 0 is skipped.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    switch (field.ID) {
                    case 0:
                        if (field.Type == Thrift.Protocol.TType.String) {
                            Success = iprot.ReadString();
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 1:
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            O1 = new MetaException();
                            O1.Read(iprot);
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
            /// Success takes precedence as in set_ugi_result.Write. A flagged but null Success
            /// suppresses both fields, leaving only Stop.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("get_delegation_token_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                if (__isset.success) {
                    if (Success != null) {
                        field.Name = "Success";
                        field.Type = Thrift.Protocol.TType.String;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(Success);
                        oprot.WriteFieldEnd();
                    }
                } else if (__isset.o1 && O1 != null) {
                    field.Name = "O1";
                    field.Type = Thrift.Protocol.TType.Struct;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    O1.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// O1 is printed as "&lt;null&gt;" when absent, while a null Success leaves its slot
            /// empty.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("get_delegation_token_result(");
                sb.Append("Success: ");
                sb.Append(Success);
                sb.Append(",O1: ");
                sb.Append(O1 == null ? "<null>" : O1.ToString());
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool success;
                public bool o1;
            }
        }
        /// <summary>
        /// Holds the argument of renew_delegation_token: the token's string form under field ID 1.
        /// </summary>
        [System.Serializable]
        public class renew_delegation_token_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private string _token_str_form;
            public ThriftHiveMetastore.renew_delegation_token_args.Isset __isset;
            public string Token_str_form {
                get {
                    return _token_str_form;
                }
                set {
                    __isset.token_str_form = true;
                    _token_str_form = value;
                }
            }
            public renew_delegation_token_args() {
            }
            /// <summary>
            /// With one known field, an if on fieldId does the matching instead of a switch. ID 1
            /// of type String sets Token_str_form, and everything else, including ID 1 with another
            /// type, is skipped.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    short fieldId = field.ID;
                    if (fieldId == 1) {
                        if (field.Type == Thrift.Protocol.TType.String) {
                            Token_str_form = iprot.ReadString();
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                    } else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            /// <summary>
            /// Field 1 is written only when Token_str_form is flagged and non-null, so an unset
            /// token produces a struct holding just the Stop marker.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("renew_delegation_token_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                if (Token_str_form != null && __isset.token_str_form) {
                    field.Name = "token_str_form";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Token_str_form);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("renew_delegation_token_args(");
                sb.Append("Token_str_form: ");
                sb.Append(Token_str_form);
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool token_str_form;
            }
        }
        /// <summary>
        /// Holds the reply to renew_delegation_token: a long under field ID 0, the type
        /// Iface.renew_delegation_token returns, or a MetaException under ID 1.
        /// </summary>
        [System.Serializable]
        public class renew_delegation_token_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            /// <summary>
            /// _success is a value type, so it starts at 0 and can never be null. Whether it counts
            /// as present depends only on __isset.success.
            /// </summary>
            private long _success;
            private MetaException _o1;
            public ThriftHiveMetastore.renew_delegation_token_result.Isset __isset;
            public long Success {
                get {
                    return _success;
                }
                set {
                    __isset.success = true;
                    _success = value;
                }
            }
            public MetaException O1 {
                get {
                    return _o1;
                }
                set {
                    __isset.o1 = true;
                    _o1 = value;
                }
            }
            public renew_delegation_token_result() {
            }
            /// <summary>
            /// ID 0 is accepted only as TType.I64, and ReadI64 yields a 64-bit value, so nothing is
            /// narrowed on the way into Success.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    switch (field.ID) {
                    case 0:
                        if (field.Type == Thrift.Protocol.TType.I64) {
                            Success = iprot.ReadI64();
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 1:
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            O1 = new MetaException();
                            O1.Read(iprot);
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
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("renew_delegation_token_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                // No null check applies to a long, so a flagged Success is written even when it is
                // 0. For example, assigning Success = 0 emits field 0 of type I64 holding 0, and
                // O1 is then never written.
                if (__isset.success) {
                    field.Name = "Success";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 0;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(Success);
                    oprot.WriteFieldEnd();
                } else if (__isset.o1 && O1 != null) {
                    field.Name = "O1";
                    field.Type = Thrift.Protocol.TType.Struct;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    O1.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// Success is appended as its decimal value, which reads 0 when it was never set, so
            /// the text alone does not show whether the flag is true.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("renew_delegation_token_result(");
                sb.Append("Success: ");
                sb.Append(Success);
                sb.Append(",O1: ");
                sb.Append(O1 == null ? "<null>" : O1.ToString());
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool success;
                public bool o1;
            }
        }
        /// <summary>
        /// Has the same single-string layout as renew_delegation_token_args, with the token's
        /// string form under field ID 1.
        /// </summary>
        [System.Serializable]
        public class cancel_delegation_token_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private string _token_str_form;
            public ThriftHiveMetastore.cancel_delegation_token_args.Isset __isset;
            public string Token_str_form {
                get {
                    return _token_str_form;
                }
                set {
                    __isset.token_str_form = true;
                    _token_str_form = value;
                }
            }
            public cancel_delegation_token_args() {
            }
            /// <summary>
            /// Matches only field 1 as a string and skips every other field, as in
            /// renew_delegation_token_args.Read.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    short fieldId = field.ID;
                    if (fieldId == 1) {
                        if (field.Type == Thrift.Protocol.TType.String) {
                            Token_str_form = iprot.ReadString();
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                    } else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            /// <summary>
            /// Writes field 1 only when it is flagged and non-null, then the Stop marker.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("cancel_delegation_token_args");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                if (Token_str_form != null && __isset.token_str_form) {
                    field.Name = "token_str_form";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Token_str_form);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("cancel_delegation_token_args(");
                sb.Append("Token_str_form: ");
                sb.Append(Token_str_form);
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool token_str_form;
            }
        }
        /// <summary>
        /// Holds the reply to cancel_delegation_token, whose Iface method returns void. The only
        /// field is a MetaException under ID 1, so a reply with no fields carries no exception.
        /// </summary>
        [System.Serializable]
        public class cancel_delegation_token_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
            private MetaException _o1;
            public ThriftHiveMetastore.cancel_delegation_token_result.Isset __isset;
            public MetaException O1 {
                get {
                    return _o1;
                }
                set {
                    __isset.o1 = true;
                    _o1 = value;
                }
            }
            public cancel_delegation_token_result() {
            }
            /// <summary>
            /// Accepts field 1 only as a struct, reading it into a new MetaException. Every other
            /// field is skipped, so a reply holding a stray field 0 leaves O1 null and unflagged.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                iprot.ReadStructBegin();
                while (true) {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    if (field.Type == Thrift.Protocol.TType.Stop) {
                        break;
                    }
                    short fieldId = field.ID;
                    if (fieldId == 1) {
                        if (field.Type == Thrift.Protocol.TType.Struct) {
                            O1 = new MetaException();
                            O1.Read(iprot);
                        } else {
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                    } else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            /// <summary>
            /// With no success field, there is no precedence check: O1 is written whenever it is
            /// flagged and non-null.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("cancel_delegation_token_result");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field;
                field = default(Thrift.Protocol.TField);
                if (__isset.o1 && O1 != null) {
                    field.Name = "O1";
                    field.Type = Thrift.Protocol.TType.Struct;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    O1.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            /// <summary>
            /// A null O1 prints as "&lt;null&gt;", so "cancel_delegation_token_result(O1:
            /// &lt;null&gt;)" is the text for a reply without an exception.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("cancel_delegation_token_result(");
                sb.Append("O1: ");
                sb.Append(O1 == null ? "<null>" : O1.ToString());
                sb.Append(")");
                return sb.ToString();
            }
            [System.Serializable]
            public struct Isset {
                public bool o1;
            }
        }
        /// <summary>
        /// Defines the operations a metastore server implements. It extends FacebookService.Iface,
        /// so an implementation must also provide that interface's members. The last four methods
        /// line up with the struct pairs above: their parameters match the args fields and their
        /// return types match the result Success fields.
        /// </summary>
        public interface Iface : thrift012.com.facebook.fb303.FacebookService.Iface {
            /// <summary>
            /// Database operations take a name or a Database object; get_databases filters by a
            /// pattern string, while get_all_databases takes no filter.
            /// </summary>
            void create_database(Database database);
            Database get_database(string name);
            void drop_database(string name, bool deleteData, bool cascade);
            System.Collections.Generic.List<string> get_databases(string pattern);
            System.Collections.Generic.List<string> get_all_databases();
            void alter_database(string dbname, Database db);
            Type get_type(string name);
            bool create_type(Type type);
            bool drop_type(string type);
            System.Collections.Generic.Dictionary<string, Type> get_type_all(string name);
            System.Collections.Generic.List<FieldSchema> get_fields(string db_name, string table_name);
            System.Collections.Generic.List<FieldSchema> get_schema(string db_name, string table_name);
            /// <summary>
            /// Many table and partition methods come in a plain form and a
            /// _with_environment_context form, which differs only by an extra EnvironmentContext
            /// parameter.
            /// </summary>
            void create_table(Table tbl);
            void create_table_with_environment_context(Table tbl, EnvironmentContext environment_context);
            void drop_table(string dbname, string name, bool deleteData);
            void drop_table_with_environment_context(string dbname, string name, bool deleteData, EnvironmentContext environment_context);
            System.Collections.Generic.List<string> get_tables(string db_name, string pattern);
            System.Collections.Generic.List<string> get_all_tables(string db_name);
            Table get_table(string dbname, string tbl_name);
            System.Collections.Generic.List<Table> get_table_objects_by_name(string dbname, System.Collections.Generic.List<string> tbl_names);
            /// <summary>
            /// max_tables is a short, so the largest limit a caller can pass is 32767.
            /// </summary>
            System.Collections.Generic.List<string> get_table_names_by_filter(string dbname, string filter, short max_tables);
            void alter_table(string dbname, string tbl_name, Table new_tbl);
            void alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context);
            Partition add_partition(Partition new_part);
            Partition add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context);
            int add_partitions(System.Collections.Generic.List<Partition> new_parts);
            Partition append_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals);
            Partition append_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, EnvironmentContext environment_context);
            Partition append_partition_by_name(string db_name, string tbl_name, string part_name);
            Partition append_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, EnvironmentContext environment_context);
            bool drop_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData);
            bool drop_partition_with_environment_context(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, bool deleteData, EnvironmentContext environment_context);
            bool drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData);
            bool drop_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, bool deleteData, EnvironmentContext environment_context);
            Partition get_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals);
            Partition exchange_partition(System.Collections.Generic.Dictionary<string, string> partitionSpecs, string source_db, string source_table_name, string dest_db, string dest_table_name);
            /// <summary>
            /// The _with_auth variants add user_name and group_names, the same pair of values
            /// set_ugi carries.
            /// </summary>
            Partition get_partition_with_auth(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, string user_name, System.Collections.Generic.List<string> group_names);
            Partition get_partition_by_name(string db_name, string tbl_name, string part_name);
            /// <summary>
            /// max_parts is also a short, capping the requested count at 32767 for every method
            /// that takes it.
            /// </summary>
            System.Collections.Generic.List<Partition> get_partitions(string db_name, string tbl_name, short max_parts);
            System.Collections.Generic.List<Partition> get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, System.Collections.Generic.List<string> group_names);
            System.Collections.Generic.List<string> get_partition_names(string db_name, string tbl_name, short max_parts);
            System.Collections.Generic.List<Partition> get_partitions_ps(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, short max_parts);
            System.Collections.Generic.List<Partition> get_partitions_ps_with_auth(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, short max_parts, string user_name, System.Collections.Generic.List<string> group_names);
            System.Collections.Generic.List<string> get_partition_names_ps(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, short max_parts);
            System.Collections.Generic.List<Partition> get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts);
            System.Collections.Generic.List<Partition> get_partitions_by_names(string db_name, string tbl_name, System.Collections.Generic.List<string> names);
            void alter_partition(string db_name, string tbl_name, Partition new_part);
            void alter_partitions(string db_name, string tbl_name, System.Collections.Generic.List<Partition> new_parts);
            void alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context);
            void rename_partition(string db_name, string tbl_name, System.Collections.Generic.List<string> part_vals, Partition new_part);
            bool partition_name_has_valid_characters(System.Collections.Generic.List<string> part_vals, bool throw_exception);
            string get_config_value(string name, string defaultValue);
            System.Collections.Generic.List<string> partition_name_to_vals(string part_name);
            System.Collections.Generic.Dictionary<string, string> partition_name_to_spec(string part_name);
            void markPartitionForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType);
            bool isPartitionMarkedForEvent(string db_name, string tbl_name, System.Collections.Generic.Dictionary<string, string> part_vals, PartitionEventType eventType);
            Index add_index(Index new_index, Table index_table);
            void alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx);
            bool drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData);
            Index get_index_by_name(string db_name, string tbl_name, string index_name);
            /// <summary>
            /// max_indexes is a short as well, with the same upper bound of 32767.
            /// </summary>
            System.Collections.Generic.List<Index> get_indexes(string db_name, string tbl_name, short max_indexes);
            System.Collections.Generic.List<string> get_index_names(string db_name, string tbl_name, short max_indexes);
            bool update_table_column_statistics(ColumnStatistics stats_obj);
            bool update_partition_column_statistics(ColumnStatistics stats_obj);
            ColumnStatistics get_table_column_statistics(string db_name, string tbl_name, string col_name);
            ColumnStatistics get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name);
            bool delete_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name);
            bool delete_table_column_statistics(string db_name, string tbl_name, string col_name);
            /// <summary>
            /// Role and privilege methods identify principals by a name together with a
            /// PrincipalType.
            /// </summary>
            bool create_role(Role role);
            bool drop_role(string role_name);
            System.Collections.Generic.List<string> get_role_names();
            bool grant_role(string role_name, string principal_name, PrincipalType principal_type, string grantor, PrincipalType grantorType, bool grant_option);
            bool revoke_role(string role_name, string principal_name, PrincipalType principal_type);
            System.Collections.Generic.List<Role> list_roles(string principal_name, PrincipalType principal_type);
            PrincipalPrivilegeSet get_privilege_set(HiveObjectRef hiveObject, string user_name, System.Collections.Generic.List<string> group_names);
            System.Collections.Generic.List<HiveObjectPrivilege> list_privileges(string principal_name, PrincipalType principal_type, HiveObjectRef hiveObject);
            bool grant_privileges(PrivilegeBag privileges);
            bool revoke_privileges(PrivilegeBag privileges);
            /// <summary>
            /// Takes the same two values as set_ugi_args and returns the List&lt;string&gt; held by
            /// set_ugi_result.Success.
            /// </summary>
            System.Collections.Generic.List<string> set_ugi(string user_name, System.Collections.Generic.List<string> group_names);
            /// <summary>
            /// Takes the token owner and renewer principal name from get_delegation_token_args and
            /// returns the string held by get_delegation_token_result.Success.
            /// </summary>
            string get_delegation_token(string token_owner, string renewer_kerberos_principal_name);
            /// <summary>
            /// Returns the long that renew_delegation_token_result carries as field 0.
            /// </summary>
            long renew_delegation_token(string token_str_form);
            /// <summary>
            /// Returns nothing, matching cancel_delegation_token_result, which holds only O1.
            /// </summary>
            void cancel_delegation_token(string token_str_form);
        }
    }
}
