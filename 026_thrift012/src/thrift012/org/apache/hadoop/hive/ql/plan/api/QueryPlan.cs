/*
 * Reads and writes a Hive query plan over a Thrift protocol, keeping only two boolean flags. Read
 * keeps field IDs 2 and 3 and skips every other field. Write sends back only the flags whose
 * __isset bit is true.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

// The query plan (queryplan.thrift) that ThriftHive.getQueryPlan returns, kept to its top-level flags; the
// query list is skipped on read. Written in the style of the generated code around it.
namespace thrift012.org.apache.hadoop.hive.ql.plan.api
{
  [Serializable]
  public partial class QueryPlan : TBase
  {
    private bool _done;
    private bool _started;

    /// <summary>
    /// Setting a value through the property also marks it present, so Write includes it. Assigning
    /// the backing field directly would leave the flag out of the output.
    /// </summary>
    public bool Done { get { return _done; } set { __isset.done = true; this._done = value; } }
    public bool Started { get { return _started; } set { __isset.started = true; this._started = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool done;
      public bool started;
    }

    public QueryPlan() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop field marks the end of the struct. Every other field type goes through the
        // switch.
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 2:
            // A field with a known ID but the wrong wire type is skipped, so Done keeps its old
            // value and stays unmarked.
            if (field.Type == TType.Bool) { Done = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.Bool) { Started = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("QueryPlan");
      oprot.WriteStructBegin(struc);
      // A flag that was never set produces no bytes at all. A reader then falls back to its own
      // default.
      if (__isset.done) {
        oprot.WriteFieldBegin(new TField("done", TType.Bool, 2));
        oprot.WriteBool(Done);
        oprot.WriteFieldEnd();
      }
      if (__isset.started) {
        oprot.WriteFieldBegin(new TField("started", TType.Bool, 3));
        oprot.WriteBool(Started);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
