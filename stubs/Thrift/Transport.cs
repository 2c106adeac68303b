// Stand-in for the synchronous Apache Thrift C# runtime: transports (client socket, server socket) and a threaded server.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Thrift.Protocol;

namespace Thrift.Transport
{
  public class TTransportException : TException
  {
    public TTransportException(string message) : base(message) { }
  }

  public abstract class TTransport : IDisposable
  {
    public abstract bool IsOpen { get; }
    public abstract void Open();
    public abstract void Close();
    public abstract int Read(byte[] buf, int off, int len);
    public abstract void Write(byte[] buf, int off, int len);
    public virtual void Flush() { }

    public int ReadAll(byte[] buf, int off, int len)
    {
      int got = 0;
      while (got < len)
      {
        int ret = Read(buf, off + got, len - got);
        // This stub throws an IOException here, where the Thrift runtime throws a
        // TTransportException of type EndOfFile.
        if (ret <= 0) throw new IOException("Cannot read, remote side has closed");
        got += ret;
      }
      return got;
    }

    public void Dispose() { Close(); }
  }

  /// <summary>A TCP connection, buffered both ways; writes reach the wire on Flush.</summary>
  public class TSocket : TTransport
  {
    TcpClient client;
    Stream input, output;
    readonly string host;
    readonly int port;

    public TSocket(string host, int port) { this.host = host; this.port = port; }

    public TSocket(TcpClient client)
    {
      this.client = client;
      if (IsOpen) InitStreams();
    }

    /// <summary>
    /// In this stub only Open applies the value, so setting it on a socket that is already open, or
    /// on one built from a TcpClient, changes nothing, unlike the runtime's TSocket.
    /// </summary>
    public int Timeout { get; set; }

    public override bool IsOpen { get { return client != null && client.Connected; } }

    public override void Open()
    {
      if (IsOpen) throw new TTransportException("Socket already connected");
      client = new TcpClient();
      client.ReceiveTimeout = client.SendTimeout = Timeout;
      client.Connect(host, port);
      InitStreams();
    }

    void InitStreams()
    {
      NetworkStream ns = client.GetStream();
      input = new BufferedStream(ns);
      output = new BufferedStream(ns);
    }

    public override int Read(byte[] buf, int off, int len)
    {
      if (input == null) throw new TTransportException("Cannot read from a closed socket");
      return input.Read(buf, off, len);
    }

    public override void Write(byte[] buf, int off, int len)
    {
      if (output == null) throw new TTransportException("Cannot write to a closed socket");
      output.Write(buf, off, len);
    }

    public override void Flush()
    {
      if (output == null) throw new TTransportException("Cannot flush a closed socket");
      output.Flush();
    }

    public override void Close()
    {
      if (client != null) { client.Close(); client = null; }
      input = output = null;
    }
  }

  /// <summary>Listens on one loopback (or given) port and hands out a TSocket per accepted connection.</summary>
  public class TServerSocket
  {
    readonly TcpListener server;

    /// <summary>
    /// This stub binds loopback only, where the Thrift runtime's TServerSocket(port) listens on
    /// every address.
    /// </summary>
    public TServerSocket(int port) : this(IPAddress.Loopback, port) { }
    public TServerSocket(IPAddress address, int port) { server = new TcpListener(address, port); }

    public int Port { get { return ((IPEndPoint)server.LocalEndpoint).Port; } }

    bool listening;

    public void Listen() { if (!listening) { server.Start(); listening = true; } }
    public TSocket Accept() { return new TSocket(server.AcceptTcpClient()); }
    public void Close() { server.Stop(); }
  }
}

namespace Thrift.Server
{
  using Thrift.Transport;

  /// <summary>Serves each connection on its own thread with one binary protocol both ways, until the peer hangs up.</summary>
  public class TThreadedServer
  {
    readonly TProcessor processor;
    readonly TServerSocket serverTransport;
    volatile bool stop;

    public TThreadedServer(TProcessor processor, TServerSocket serverTransport)
    {
      this.processor = processor;
      this.serverTransport = serverTransport;
    }

    public void Serve()
    {
      serverTransport.Listen();
      while (!stop)
      {
        TSocket client;
        try { client = serverTransport.Accept(); }
        catch (SocketException) { if (stop) break; throw; }
        catch (ObjectDisposedException) { break; }
        // This stub starts one thread per connection with no cap, unlike the Thrift runtime's
        // TThreadedServer, which waits once its maximum thread count is busy.
        Thread t = new Thread(() => ServeClient(client));
        t.IsBackground = true;
        t.Start();
      }
    }

    void ServeClient(TSocket client)
    {
      using (TProtocol prot = new TBinaryProtocol(client))
      {
        try { while (!stop && processor.Process(prot, prot)) { } }
        catch (Exception) { } // the peer went away, or a handler failed with an undeclared exception: drop this connection
      }
    }

    public void Stop()
    {
      stop = true;
      serverTransport.Close();
    }
  }
}
