// Stand-in for Rebex.Net.Ssh and SshChannel (paid library), handed on to SSH.NET's SshClient and SshCommand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Renci.SshNet;

namespace Rebex.Net
{
    public enum SocketSelectMode { SelectRead, SelectWrite, SelectError }

    public enum SshChannelState { Active, Closed }

    public class Ssh : ClientBase
    {
        internal SshClient client;

        protected override void Open(ConnectionInfo info)
        {
            client = new SshClient(info);
            client.Connect();
        }

        protected override BaseClient Client => client;

        /// <summary>Runs the command and returns its standard output.</summary>
        public string RunCommand(string command)
        {
            // Until Login has run, client is still null, so this call throws a
            // NullReferenceException. Rebex instead fails with its own error when there is no
            // connection.
            using (var cmd = client.CreateCommand(command))
                return cmd.Execute();
        }
    }

    public class SshSession
    {
        private readonly ClientBase owner;

        internal SshSession(ClientBase owner)
        {
            this.owner = owner;
        }

        public bool Connected { get; internal set; }

        public SshChannel OpenSession()
        {
            var ssh = owner as Ssh;
            if (ssh == null || !Connected)
                throw new SftpException("No SSH session is open.");
            return new SshChannel(ssh.client);
        }
    }

    public class SshChannelExitStatus
    {
        public SshChannelExitStatus(int exitCode)
        {
            ExitCode = exitCode;
        }

        public int ExitCode { get; private set; }
    }

    public class SshExtendedDataReceivedEventArgs : EventArgs
    {
        private readonly byte[] data;

        public SshExtendedDataReceivedEventArgs(byte[] data)
        {
            this.data = data;
        }

        public byte[] GetData()
        {
            return data;
        }
    }

    /// <summary>
    /// One exec channel. Two threads read the command's output streams into queues; Poll and Receive
    /// hand out standard output, and standard error is raised as ExtendedDataReceived on the caller's thread.
    /// </summary>
    public class SshChannel
    {
        private readonly SshClient client;
        private readonly object gate = new object();
        private readonly Queue<byte[]> outQ = new Queue<byte[]>(), errQ = new Queue<byte[]>();
        private bool outDone, errDone;
        private SshCommand cmd;
        private IAsyncResult run;
        private byte[] chunk;
        private int chunkPos;

        internal SshChannel(SshClient client)
        {
            this.client = client;
            State = SshChannelState.Active;
        }

        public SshChannelState State { get; private set; }

        public SshChannelExitStatus ExitStatus { get; private set; }

        public event EventHandler<SshExtendedDataReceivedEventArgs> ExtendedDataReceived;

        public void RequestExec(string command)
        {
            cmd = client.CreateCommand(command);
            run = cmd.BeginExecute();
            Pump(cmd.OutputStream, outQ, () => outDone = true);
            Pump(cmd.ExtendedOutputStream, errQ, () => errDone = true);
        }

        private void Pump(Stream stream, Queue<byte[]> queue, Action done)
        {
            var t = new Thread(() =>
            {
                var buf = new byte[4096];
                try
                {
                    int n;
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        var data = new byte[n];
                        Buffer.BlockCopy(buf, 0, data, 0, n);
                        lock (gate) { queue.Enqueue(data); Monitor.PulseAll(gate); }
                    }
                }
                catch (ObjectDisposedException) { }
                finally
                {
                    lock (gate) { done(); Monitor.PulseAll(gate); }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        private void RaiseExtendedData()
        {
            while (true)
            {
                byte[] data;
                lock (gate)
                {
                    if (errQ.Count == 0) return;
                    data = errQ.Dequeue();
                }
                ExtendedDataReceived?.Invoke(this, new SshExtendedDataReceivedEventArgs(data));
            }
        }

        /// <summary>True when data can be received or the command has ended (Receive then returns 0).</summary>
        public bool Poll(int microSeconds, SocketSelectMode mode)
        {
            if (mode != SocketSelectMode.SelectRead)
                return State == SshChannelState.Active;
            var until = DateTime.UtcNow.AddMilliseconds(microSeconds / 1000.0);
            while (true)
            {
                RaiseExtendedData();
                lock (gate)
                {
                    if (chunk != null || outQ.Count > 0 || outDone)
                        return true;
                    var left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(gate, left);
                }
            }
        }

        public int Receive(byte[] buffer, int offset, int count)
        {
            lock (gate)
            {
                while (chunk == null && outQ.Count == 0 && !outDone)
                    Monitor.Wait(gate);
                if (chunk == null && outQ.Count > 0)
                {
                    chunk = outQ.Dequeue();
                    chunkPos = 0;
                }
            }
            if (chunk == null)
            {
                Finish();
                return 0;
            }
            int n = Math.Min(count, chunk.Length - chunkPos);
            Buffer.BlockCopy(chunk, chunkPos, buffer, offset, n);
            chunkPos += n;
            if (chunkPos == chunk.Length)
                chunk = null;
            return n;
        }

        private void Finish()
        {
            cmd.EndExecute(run);
            lock (gate)
            {
                while (!errDone)
                    Monitor.Wait(gate);
            }
            RaiseExtendedData();
            if (cmd.ExitStatus.HasValue)
                ExitStatus = new SshChannelExitStatus(cmd.ExitStatus.Value);
            State = SshChannelState.Closed;
        }

        public void Close()
        {
            State = SshChannelState.Closed;
            cmd?.Dispose();
        }
    }
}
