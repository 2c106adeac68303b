/*
 * Serializes HiveServer's cluster status and its error type over Thrift. Each class pairs private
 * fields with properties whose setters record presence in an Isset struct. Read walks the incoming
 * fields until Stop, dispatches on field ID and wire type, and skips unknown or mistyped fields.
 * Write emits only the fields marked present, in ID order, and ends with a Stop marker.
 * HiveServerException is both a TException, so it can be thrown, and a TBase, so it can be read
 * and written like any other struct.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

// HiveServer (hive_service.thrift) types of Hive 0.12, written in the style of the generated code around them.
namespace thrift012.org.apache.hadoop.hive.service
{
  /// <summary>
  /// These numeric values are the wire values. Field 6 of HiveClusterStatus is read and written as
  /// an i32 and cast to and from this enum.
  /// </summary>
  public enum JobTrackerState
  {
    INITIALIZING = 1,
    RUNNING = 2,
  }

  [Serializable]
  public partial class HiveClusterStatus : TBase
  {
    private int _taskTrackers;
    private int _mapTasks;
    private int _reduceTasks;
    private int _maxMapTasks;
    private int _maxReduceTasks;
    /// <summary>
    /// The default value of the enum is 0, which matches neither named member. A status whose state
    /// was never set or read therefore holds 0.
    /// </summary>
    private JobTrackerState _state;

    public int TaskTrackers { get { return _taskTrackers; } set { __isset.taskTrackers = true; this._taskTrackers = value; } }
    public int MapTasks { get { return _mapTasks; } set { __isset.mapTasks = true; this._mapTasks = value; } }
    public int ReduceTasks { get { return _reduceTasks; } set { __isset.reduceTasks = true; this._reduceTasks = value; } }
    public int MaxMapTasks { get { return _maxMapTasks; } set { __isset.maxMapTasks = true; this._maxMapTasks = value; } }
    public int MaxReduceTasks { get { return _maxReduceTasks; } set { __isset.maxReduceTasks = true; this._maxReduceTasks = value; } }
    public JobTrackerState State { get { return _state; } set { __isset.state = true; this._state = value; } }

    /// <summary>
    /// There is one presence flag per field. The property setters raise these flags, including when
    /// Read assigns through the setters, and Write consults them. Clearing a flag by hand drops
    /// that field from the output without touching its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool taskTrackers;
      public bool mapTasks;
      public bool reduceTasks;
      public bool maxMapTasks;
      public bool maxReduceTasks;
      public bool state;
    }

    public HiveClusterStatus() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Each case reads only when the wire type matches. For example, field 1 arriving as a
            // string is skipped, and TaskTrackers stays unset.
            if (field.Type == TType.I32) { TaskTrackers = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.I32) { MapTasks = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.I32) { ReduceTasks = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.I32) { MaxMapTasks = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.I32) { MaxReduceTasks = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            // The cast does no range check. An incoming 7 becomes a JobTrackerState with value 7
            // and is written back unchanged.
            if (field.Type == TType.I32) { State = (JobTrackerState)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          default: 
            // Skipping unknown IDs lets a sender with extra fields still be read. Those extra
            // fields are lost on the next Write.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HiveClusterStatus");
      oprot.WriteStructBegin(struc);
      // Only flagged fields are written. For example, if only TaskTrackers = 3 was set, the output
      // is field 1 with the value 3, followed by Stop.
      if (__isset.taskTrackers) {
        oprot.WriteFieldBegin(new TField("taskTrackers", TType.I32, 1));
        oprot.WriteI32(TaskTrackers);
        oprot.WriteFieldEnd();
      }
      if (__isset.mapTasks) {
        oprot.WriteFieldBegin(new TField("mapTasks", TType.I32, 2));
        oprot.WriteI32(MapTasks);
        oprot.WriteFieldEnd();
      }
      if (__isset.reduceTasks) {
        oprot.WriteFieldBegin(new TField("reduceTasks", TType.I32, 3));
        oprot.WriteI32(ReduceTasks);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxMapTasks) {
        oprot.WriteFieldBegin(new TField("maxMapTasks", TType.I32, 4));
        oprot.WriteI32(MaxMapTasks);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxReduceTasks) {
        oprot.WriteFieldBegin(new TField("maxReduceTasks", TType.I32, 5));
        oprot.WriteI32(MaxReduceTasks);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        oprot.WriteFieldBegin(new TField("state", TType.I32, 6));
        // The enum goes out as its underlying integer, matching the i32 cast in Read.
        oprot.WriteI32((int)State);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class HiveServerException : TException, TBase
  {
    private string _message;
    private int _errorCode;
    private string _SQLState;

    public string Message { get { return _message; } set { __isset.message = true; this._message = value; } }
    public int ErrorCode { get { return _errorCode; } set { __isset.errorCode = true; this._errorCode = value; } }
    public string SQLState { get { return _SQLState; } set { __isset.SQLState = true; this._SQLState = value; } }

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool message;
      public bool errorCode;
      public bool SQLState;
    }

    public HiveServerException() { }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // As in the other reader, a string field that arrives with another wire type is
            // skipped rather than read.
            if (field.Type == TType.String) { Message = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 2:
            if (field.Type == TType.I32) { ErrorCode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.String) { SQLState = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      TStruct struc = new TStruct("HiveServerException");
      oprot.WriteStructBegin(struc);
      // String fields need both the flag and a non-null value. Assigning null through the property
      // marks the field present, yet nothing is written for it. ErrorCode, by contrast, is written
      // whenever its flag is set.
      if (Message != null && __isset.message) {
        oprot.WriteFieldBegin(new TField("message", TType.String, 1));
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      if (__isset.errorCode) {
        oprot.WriteFieldBegin(new TField("errorCode", TType.I32, 2));
        oprot.WriteI32(ErrorCode);
        oprot.WriteFieldEnd();
      }
      if (SQLState != null && __isset.SQLState) {
        oprot.WriteFieldBegin(new TField("SQLState", TType.String, 3));
        oprot.WriteString(SQLState);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
