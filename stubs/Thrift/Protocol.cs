// Stand-in for the synchronous Apache Thrift C# runtime: protocol layer (binary protocol, wire types, skip).
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
  public interface TAbstractBase
  {
    void Write(TProtocol oprot);
  }

  public interface TBase : TAbstractBase
  {
    void Read(TProtocol iprot);
  }

  public enum TType : byte { Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10, String = 11, Struct = 12, Map = 13, Set = 14, List = 15 }

  public enum TMessageType { Call = 1, Reply = 2, Exception = 3, Oneway = 4 }

  public struct TMessage
  {
    public TMessage(string name, TMessageType type, int seqid) : this() { Name = name; Type = type; SeqID = seqid; }
    public string Name { get; set; }
    public TMessageType Type { get; set; }
    public int SeqID { get; set; }
  }

  public struct TStruct
  {
    public TStruct(string name) : this() { Name = name; }
    public string Name { get; set; }
  }

  public struct TField
  {
    public TField(string name, TType type, short id) : this() { Name = name; Type = type; ID = id; }
    public string Name { get; set; }
    public TType Type { get; set; }
    public short ID { get; set; }
  }

  public struct TList
  {
    public TList(TType elementType, int count) : this() { ElementType = elementType; Count = count; }
    public TType ElementType { get; set; }
    public int Count { get; set; }
  }

  public struct TSet
  {
    public TSet(TType elementType, int count) : this() { ElementType = elementType; Count = count; }
    public TType ElementType { get; set; }
    public int Count { get; set; }
  }

  public struct TMap
  {
    public TMap(TType keyType, TType valueType, int count) : this() { KeyType = keyType; ValueType = valueType; Count = count; }
    public TType KeyType { get; set; }
    public TType ValueType { get; set; }
    public int Count { get; set; }
  }

  public class TProtocolException : TException
  {
    /// <summary>
    /// This exception carries only a message, while the Thrift runtime's TProtocolException also
    /// carries a type code such as BAD_VERSION or INVALID_DATA.
    /// </summary>
    public TProtocolException(string message) : base(message) { }
  }

  public abstract class TProtocol : IDisposable
  {
    protected TTransport trans;
    protected TProtocol(TTransport trans) { this.trans = trans; }
    public TTransport Transport { get { return trans; } }
    public void Dispose() { if (trans != null) trans.Dispose(); }

    public abstract void WriteMessageBegin(TMessage message);
    public abstract void WriteMessageEnd();
    public abstract void WriteStructBegin(TStruct struc);
    public abstract void WriteStructEnd();
    public abstract void WriteFieldBegin(TField field);
    public abstract void WriteFieldEnd();
    public abstract void WriteFieldStop();
    public abstract void WriteMapBegin(TMap map);
    public abstract void WriteMapEnd();
    public abstract void WriteListBegin(TList list);
    public abstract void WriteListEnd();
    public abstract void WriteSetBegin(TSet set);
    public abstract void WriteSetEnd();
    public abstract void WriteBool(bool b);
    public abstract void WriteByte(sbyte b);
    public abstract void WriteI16(short i16);
    public abstract void WriteI32(int i32);
    public abstract void WriteI64(long i64);
    public abstract void WriteDouble(double d);
    public abstract void WriteBinary(byte[] b);
    public virtual void WriteString(string s) { WriteBinary(Encoding.UTF8.GetBytes(s)); }

    public abstract TMessage ReadMessageBegin();
    public abstract void ReadMessageEnd();
    public abstract TStruct ReadStructBegin();
    public abstract void ReadStructEnd();
    public abstract TField ReadFieldBegin();
    public abstract void ReadFieldEnd();
    public abstract TMap ReadMapBegin();
    public abstract void ReadMapEnd();
    public abstract TList ReadListBegin();
    public abstract void ReadListEnd();
    public abstract TSet ReadSetBegin();
    public abstract void ReadSetEnd();
    public abstract bool ReadBool();
    public abstract sbyte ReadByte();
    public abstract short ReadI16();
    public abstract int ReadI32();
    public abstract long ReadI64();
    public abstract double ReadDouble();
    public abstract byte[] ReadBinary();
    public virtual string ReadString() { return Encoding.UTF8.GetString(ReadBinary()); }
  }

  /// <summary>Thrift's binary protocol: big-endian numbers, length-prefixed strings, strict message headers.</summary>
  public class TBinaryProtocol : TProtocol
  {
    const uint VERSION_MASK = 0xffff0000;
    const uint VERSION_1 = 0x80010000;
    protected bool strictRead, strictWrite = true;
    readonly byte[] buf = new byte[8];

    public TBinaryProtocol(TTransport trans) : this(trans, false, true) { }
    public TBinaryProtocol(TTransport trans, bool strictRead, bool strictWrite) : base(trans)
    {
      this.strictRead = strictRead;
      this.strictWrite = strictWrite;
    }

    public override void WriteMessageBegin(TMessage message)
    {
      if (strictWrite)
      {
        WriteI32((int)(VERSION_1 | (uint)message.Type));
        WriteString(message.Name);
      }
      else
      {
        WriteString(message.Name);
        WriteByte((sbyte)message.Type);
      }
      WriteI32(message.SeqID);
    }
    public override void WriteMessageEnd() { }
    public override void WriteStructBegin(TStruct struc) { }
    public override void WriteStructEnd() { }
    public override void WriteFieldBegin(TField field) { WriteByte((sbyte)field.Type); WriteI16(field.ID); }
    public override void WriteFieldEnd() { }
    public override void WriteFieldStop() { WriteByte((sbyte)TType.Stop); }
    public override void WriteMapBegin(TMap map) { WriteByte((sbyte)map.KeyType); WriteByte((sbyte)map.ValueType); WriteI32(map.Count); }
    public override void WriteMapEnd() { }
    public override void WriteListBegin(TList list) { WriteByte((sbyte)list.ElementType); WriteI32(list.Count); }
    public override void WriteListEnd() { }
    public override void WriteSetBegin(TSet set) { WriteByte((sbyte)set.ElementType); WriteI32(set.Count); }
    public override void WriteSetEnd() { }
    public override void WriteBool(bool b) { WriteByte(b ? (sbyte)1 : (sbyte)0); }
    public override void WriteByte(sbyte b) { buf[0] = (byte)b; trans.Write(buf, 0, 1); }
    public override void WriteI16(short i16) { WriteBE(i16, 2); }
    public override void WriteI32(int i32) { WriteBE(i32, 4); }
    public override void WriteI64(long i64) { WriteBE(i64, 8); }
    public override void WriteDouble(double d) { WriteI64(BitConverter.DoubleToInt64Bits(d)); }
    public override void WriteBinary(byte[] b) { WriteI32(b.Length); trans.Write(b, 0, b.Length); }

    void WriteBE(long v, int n)
    {
      for (int i = 0; i < n; i++) buf[i] = (byte)(v >> (8 * (n - 1 - i)));
      trans.Write(buf, 0, n);
    }

    long ReadBE(int n)
    {
      trans.ReadAll(buf, 0, n);
      long v = 0;
      for (int i = 0; i < n; i++) v = (v << 8) | buf[i];
      return v;
    }

    public override TMessage ReadMessageBegin()
    {
      TMessage message = new TMessage();
      int size = ReadI32();
      if (size < 0)
      {
        if (((uint)size & VERSION_MASK) != VERSION_1) throw new TProtocolException("Bad version in ReadMessageBegin: " + size);
        message.Type = (TMessageType)(size & 0x000000ff);
        message.Name = ReadString();
      }
      else
      {
        if (strictRead) throw new TProtocolException("Missing version in ReadMessageBegin, old client?");
        byte[] name = new byte[size];
        trans.ReadAll(name, 0, size);
        message.Name = Encoding.UTF8.GetString(name);
        message.Type = (TMessageType)ReadByte();
      }
      message.SeqID = ReadI32();
      return message;
    }
    public override void ReadMessageEnd() { }
    public override TStruct ReadStructBegin() { return new TStruct(); }
    public override void ReadStructEnd() { }
    public override TField ReadFieldBegin()
    {
      TField field = new TField();
      field.Type = (TType)ReadByte();
      if (field.Type != TType.Stop) field.ID = ReadI16();
      return field;
    }
    public override void ReadFieldEnd() { }
    public override TMap ReadMapBegin() { TType k = (TType)ReadByte(); TType v = (TType)ReadByte(); return new TMap(k, v, ReadI32()); }
    public override void ReadMapEnd() { }
    public override TList ReadListBegin() { TType e = (TType)ReadByte(); return new TList(e, ReadI32()); }
    public override void ReadListEnd() { }
    public override TSet ReadSetBegin() { TType e = (TType)ReadByte(); return new TSet(e, ReadI32()); }
    public override void ReadSetEnd() { }
    public override bool ReadBool() { return ReadByte() == 1; }
    public override sbyte ReadByte() { return (sbyte)ReadBE(1); }
    public override short ReadI16() { return (short)ReadBE(2); }
    public override int ReadI32() { return (int)ReadBE(4); }
    public override long ReadI64() { return ReadBE(8); }
    public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadI64()); }
    public override byte[] ReadBinary()
    {
      int size = ReadI32();
      byte[] b = new byte[size];
      trans.ReadAll(b, 0, size);
      return b;
    }
  }

  public static class TProtocolUtil
  {
    /// <summary>Reads and drops one value of the given wire type (a field the reader does not know).</summary>
    public static void Skip(TProtocol prot, TType type)
    {
      // This stub has no nesting limit, unlike the Thrift runtime, whose Skip counts recursion
      // depth on the protocol and throws once that depth passes its limit.
      switch (type)
      {
        case TType.Bool: prot.ReadBool(); break;
        case TType.Byte: prot.ReadByte(); break;
        case TType.I16: prot.ReadI16(); break;
        case TType.I32: prot.ReadI32(); break;
        case TType.I64: prot.ReadI64(); break;
        case TType.Double: prot.ReadDouble(); break;
        case TType.String: prot.ReadBinary(); break;
        case TType.Struct:
          prot.ReadStructBegin();
          while (true)
          {
            TField field = prot.ReadFieldBegin();
            if (field.Type == TType.Stop) break;
            Skip(prot, field.Type);
            prot.ReadFieldEnd();
          }
          prot.ReadStructEnd();
          break;
        case TType.Map:
          TMap map = prot.ReadMapBegin();
          for (int i = 0; i < map.Count; i++) { Skip(prot, map.KeyType); Skip(prot, map.ValueType); }
          prot.ReadMapEnd();
          break;
        case TType.Set:
          TSet set = prot.ReadSetBegin();
          for (int i = 0; i < set.Count; i++) Skip(prot, set.ElementType);
          prot.ReadSetEnd();
          break;
        case TType.List:
          TList list = prot.ReadListBegin();
          for (int i = 0; i < list.Count; i++) Skip(prot, list.ElementType);
          prot.ReadListEnd();
          break;
        default:
          throw new TProtocolException("Cannot skip type " + type);
      }
    }
  }
}
