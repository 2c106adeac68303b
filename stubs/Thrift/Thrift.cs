// Stand-in for the synchronous Apache Thrift C# runtime: exceptions, processor interface, collections.
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Thrift
{
  public class TException : Exception
  {
    public TException() { }
    public TException(string message) : base(message) { }
  }

  /// <summary>A failure of the call itself (unknown method, missing result...), sent as an Exception message.</summary>
  public class TApplicationException : TException
  {
    /// <summary>
    /// The Thrift runtime's enum goes on past ProtocolError with InvalidTransform, InvalidProtocol
    /// and UnsupportedClientType; here a type above 7 is read as an unnamed value.
    /// </summary>
    public enum ExceptionType { Unknown, UnknownMethod, InvalidMessageType, WrongMethodName, BadSequenceID, MissingResult, InternalError, ProtocolError }

    public ExceptionType Type { get; private set; }

    public TApplicationException() { }
    public TApplicationException(ExceptionType type, string message) : base(message) { Type = type; }

    public static TApplicationException Read(TProtocol iprot)
    {
      string message = null;
      ExceptionType type = ExceptionType.Unknown;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) break;
        if (field.ID == 1 && field.Type == TType.String) message = iprot.ReadString();
        else if (field.ID == 2 && field.Type == TType.I32) type = (ExceptionType)iprot.ReadI32();
        else TProtocolUtil.Skip(iprot, field.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      return new TApplicationException(type, message);
    }

    public void Write(TProtocol oprot)
    {
      oprot.WriteStructBegin(new TStruct("TApplicationException"));
      if (!string.IsNullOrEmpty(Message))
      {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  public interface TProcessor
  {
    bool Process(TProtocol iprot, TProtocol oprot);
  }
}

namespace Thrift.Collections
{
  public class THashSet<T> : HashSet<T>
  {
  }
}
