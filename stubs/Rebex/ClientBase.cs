// Stand-in for the paid Rebex SSH/SFTP library: the members Nordemex.MPP.Net calls, handed on to SSH.NET.
// Connect only checks the server is reachable (SSH.NET opens the SSH session and authenticates in one
// step, done by Login; a failed login leaves the session not connected). A server name may carry its port as "host:port".
using System;
using System.Net.Sockets;
using System.Text;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Rebex
{
    /// <summary>State shared by Rebex.Net.Ssh and Rebex.Net.Sftp: server, encoding, timeout, session.</summary>
    public abstract class ClientBase : IDisposable
    {
        protected string host;
        protected int port = 22;

        public Encoding Encoding { get; set; } = Encoding.UTF8;

        /// <summary>Milliseconds.</summary>
        public int Timeout { get; set; } = 60000;

        public Net.SshSession Session { get; private set; }

        public void Connect(string serverName)
        {
            int ix = serverName.LastIndexOf(':');
            if (ix > 0 && int.TryParse(serverName.Substring(ix + 1), out int p))
                Connect(serverName.Substring(0, ix), p);
            else
                Connect(serverName, 22);
        }

        public void Connect(string serverName, int serverPort)
        {
            host = serverName;
            port = serverPort;
            try
            {
                using (var tcp = new TcpClient())
                {
                    if (!tcp.ConnectAsync(host, port).Wait(Timeout))
                        throw new TimeoutException(string.Format("Connecting to {0}:{1} timed out.", host, port));
                }
            }
            catch (Exception ex)
            {
                throw Net.SftpException.From(ex is AggregateException ? ex.InnerException : ex);
            }
            Session = new Net.SshSession(this) { Connected = true };
        }

        public void Login(string userName, string password)
        {
            if (Session == null)
                throw new InvalidOperationException("Not connected.");
            var info = new PasswordConnectionInfo(host, port, userName, password ?? string.Empty)
            {
                Encoding = Encoding,
                Timeout = TimeSpan.FromMilliseconds(Timeout)
            };
            try
            {
                Open(info);
            }
            catch (Exception ex)
            {
                // SSH.NET drops the connection when login fails.
                Session.Connected = false;
                throw Net.SftpException.From(ex);
            }
        }

        protected abstract void Open(ConnectionInfo info);

        protected abstract BaseClient Client { get; }

        public void Disconnect()
        {
            if (Session != null)
                Session.Connected = false;
            if (Client != null && Client.IsConnected)
                Client.Disconnect();
        }

        public virtual void Dispose()
        {
            try { Disconnect(); } catch (SshException) { } catch (SocketException) { }
            Client?.Dispose();
        }
    }
}
