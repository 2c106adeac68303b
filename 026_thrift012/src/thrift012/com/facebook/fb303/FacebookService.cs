/*
 * Gives derived Thrift services their client and server plumbing. Client keeps the input and
 * output protocols and disposes them once; Processor reads one message header per call, looks the
 * method name up in processMap_ and hands the sequence id and both protocols to the function
 * found. A name with no function gets an UnknownMethod exception reply instead.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

// The fb303 base service (fb303.thrift) that ThriftHiveMetastore extends, in the style of the generated code:
// the protocol plumbing its Client and Processor give to derived services. Its own calls (getName,
// getStatus, getCounters, ...) are used by nothing here and are left out.
namespace thrift012.com.facebook.fb303
{
  public partial class FacebookService
  {
    public interface Iface
    {
    }

    public class Client : IDisposable, Iface
    {
      /// <summary>
      /// One protocol serves both ways; Dispose then frees it once, because the second check
      /// compares the two references.
      /// </summary>
      public Client(TProtocol prot) : this(prot, prot)
      {
      }

      public Client(TProtocol iprot, TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected TProtocol iprot_;
      protected TProtocol oprot_;
      protected int seqid_;

      public TProtocol InputProtocol { get { return iprot_; } }
      public TProtocol OutputProtocol { get { return oprot_; } }

      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed) {
          if (disposing) {
            if (iprot_ != null) {
              ((IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null && oprot_ != iprot_) {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set outside the check, so later calls do nothing; Dispose(false) marks the object
        // without freeing the protocols.
        _IsDisposed = true;
      }
    }

    public class Processor : TProcessor
    {
      public Processor(Iface iface)
      {
        iface_ = iface;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // Nothing in this class adds to processMap_, so only functions that a derived processor
          // registers are ever found.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skipping the unread argument struct keeps the input aligned for the next message;
            // the reply reuses the caller's sequence id so the caller can match it.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          return false;
        }
        return true;
      }
    }
  }
}
