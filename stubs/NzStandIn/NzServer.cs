// Stand-in for a Netezza appliance's SQL front (its sessions, not its engine): a server on 127.0.0.1 that speaks
// PostgreSQL's wire protocol (as the appliance's ODBC driver does) and hands each connection on to the PostgreSQL
// server holding the appliance's catalog (stubs/nzcompat). The statements only an appliance knows are put in
// PostgreSQL's words on the way: "select current_sid" asks for the session's backend, "drop session n" ends
// session n, "explain plangraph" and "explain distribution" ask for PostgreSQL's plan of the statement (as markup, and
// with what each step hands on). Everything else, the answers included, passes as it is. Run alone as
// "mono NzStandIn.exe [port, 5482] [PostgreSQL host:port, 127.0.0.1:5481]": not the appliance's own port 5480, which
// the program leaves out of its connection string, so that the ODBC driver standing in (PostgreSQL's) takes its own.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace NzStandIn
{
    public class NzServer : IDisposable
    {
        const int SslRequest = 80877103, GssEncRequest = 80877104, CancelRequest = 80877102;
        static readonly Regex DropSession = new Regex(@"^\s*drop\s+session\s+(\d+)\s*;?\s*$", RegexOptions.IgnoreCase);
        static readonly Regex CurrentSid = new Regex(@"\bcurrent_sid\b", RegexOptions.IgnoreCase);
        static readonly Regex ExplainForm = new Regex(@"^(\s*explain\s+)(plangraph|distribution)\b", RegexOptions.IgnoreCase);

        readonly TcpListener listener;
        readonly string pgHost;
        readonly int pgPort;

        public NzServer(int port, string pgHost, int pgPort)
        {
            this.pgHost = pgHost;
            this.pgPort = pgPort;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>A statement as PostgreSQL with the catalog stand-in takes it.</summary>
        public static string Translate(string sql)
        {
            Match m = DropSession.Match(sql);
            if (m.Success)
                return "select pg_terminate_backend(" + m.Groups[1].Value + ")";
            sql = ExplainForm.Replace(sql, e => e.Groups[1].Value + (e.Groups[2].Value.ToLowerInvariant() == "plangraph" ? "(format xml)" : "(verbose, costs off)"));
            return CurrentSid.Replace(sql, "pg_backend_pid()");
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { } // listener stopped
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var server = new TcpClient())
            {
                try
                {
                    NetworkStream fromClient = client.GetStream();
                    // Start-up: no encryption here; the start-up message (or a cancel request) goes on as it is
                    byte[] startup;
                    while (true)
                    {
                        byte[] len = ReadExactly(fromClient, 4);
                        startup = Concat(len, ReadExactly(fromClient, ReadInt(len, 0) - 4));
                        int code = ReadInt(startup, 4);
                        if (code != SslRequest && code != GssEncRequest) break;
                        fromClient.WriteByte((byte)'N');
                    }
                    server.Connect(pgHost, pgPort);
                    NetworkStream toServer = server.GetStream();
                    toServer.Write(startup, 0, startup.Length);
                    if (ReadInt(startup, 4) == CancelRequest) return;
                    new Thread(() => Pump(toServer, fromClient)) { IsBackground = true }.Start();
                    while (true)
                    {
                        byte[] head = ReadExactly(fromClient, 5);
                        byte[] body = ReadExactly(fromClient, ReadInt(head, 1) - 4);
                        if (head[0] == 'Q')
                            body = Bytes(Translate(CString(body, 0)), null);
                        else if (head[0] == 'P')
                        {
                            string name = CString(body, 0);
                            int at = Encoding.UTF8.GetByteCount(name) + 1;
                            string query = CString(body, at);
                            at += Encoding.UTF8.GetByteCount(query) + 1;
                            byte[] rest = new byte[body.Length - at];
                            Array.Copy(body, at, rest, 0, rest.Length);
                            body = Concat(Bytes(name, null), Bytes(Translate(query), rest));
                        }
                        byte[] len = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(body.Length + 4));
                        toServer.WriteByte(head[0]);
                        toServer.Write(len, 0, 4);
                        toServer.Write(body, 0, body.Length);
                        if (head[0] == 'X') return;
                    }
                }
                catch (Exception) { } // either side closed
            }
        }

        static void Pump(Stream from, Stream to)
        {
            var buffer = new byte[16384];
            try
            {
                int n;
                while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                    to.Write(buffer, 0, n);
            }
            catch (Exception) { }
            try { to.Close(); } catch (Exception) { }
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            var data = new byte[count];
            for (int at = 0; at < count; )
            {
                int n = s.Read(data, at, count - at);
                if (n <= 0) throw new EndOfStreamException();
                at += n;
            }
            return data;
        }

        static int ReadInt(byte[] data, int at) => IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, at));

        static string CString(byte[] data, int at) => Encoding.UTF8.GetString(data, at, Array.IndexOf(data, (byte)0, at) - at);

        /// <summary>The text as a zero-ended string, then what follows it.</summary>
        static byte[] Bytes(string text, byte[] rest) => Concat(Concat(Encoding.UTF8.GetBytes(text), new byte[1]), rest ?? new byte[0]);

        static byte[] Concat(byte[] a, byte[] b)
        {
            var r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        public void Dispose() { listener.Stop(); }

        static void Main(string[] args)
        {
            string[] pg = (args.Length > 1 ? args[1] : "127.0.0.1:5481").Split(':');
            using (var server = new NzServer(args.Length > 0 ? int.Parse(args[0]) : 5482, pg[0], int.Parse(pg[1])))
            {
                Console.WriteLine(server.Port);
                Console.WriteLine("Enter ends.");
                Console.ReadLine();
            }
        }
    }
}
