// Stand-in for a mail server: an SMTP sink on 127.0.0.1. It holds a real SMTP dialogue (HELO/EHLO, MAIL FROM,
// RCPT TO, DATA with dot-unstuffing, RSET, NOOP, QUIT), delivers nothing and keeps each message for a test to read;
// run alone it writes each message to a folder as an .eml file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    public class SinkMessage
    {
        public string From;
        public List<string> Recipients = new List<string>();
        /// <summary>The message as sent after DATA: headers, a blank line, the body (MIME as the client wrote it).</summary>
        public string Data;
    }

    public class SmtpSink : IDisposable
    {
        readonly TcpListener listener;
        readonly List<SinkMessage> messages = new List<SinkMessage>();

        public SmtpSink(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public List<SinkMessage> Messages { get { lock (messages) return new List<SinkMessage>(messages); } }

        /// <summary>Waits until at least count messages have come in, or the timeout passes.</summary>
        public bool WaitFor(int count, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (messages)
            {
                while (messages.Count < count)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) return false;
                    Monitor.Wait(messages, left);
                }
            }
            return true;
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
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.UTF8);
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost SMTP sink ready");
                SinkMessage current = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    switch (verb)
                    {
                        case "EHLO":
                            // Only 8BITMIME is advertised, and STARTTLS and AUTH are answered with
                            // 502 by the default case, so a client that requires either stops
                            // there.
                            writer.WriteLine("250-localhost");
                            writer.WriteLine("250 8BITMIME");
                            break;
                        case "HELO":
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "RSET":
                            current = null;
                            writer.WriteLine("250 OK");
                            break;
                        case "MAIL":
                            // MAIL is accepted at any point and replaces a message still in
                            // progress, where an SMTP server following RFC 5321 answers 503 to
                            // MAIL inside an open transaction.
                            current = new SinkMessage { From = Address(line) };
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            if (current == null) { writer.WriteLine("503 MAIL first"); break; }
                            current.Recipients.Add(Address(line));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            if (current == null || current.Recipients.Count == 0) { writer.WriteLine("503 RCPT first"); break; }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            current.Data = data.ToString();
                            lock (messages) { messages.Add(current); Monitor.PulseAll(messages); }
                            current = null;
                            writer.WriteLine("250 OK queued");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        default:
                            writer.WriteLine("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>mono SmtpSink.exe [port] [folder]: listens on 127.0.0.1 (port 2525 unless given) and writes each
        /// message to the folder (./mail unless given) as N.eml.</summary>
        static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "mail");
            Directory.CreateDirectory(folder);
            using (var sink = new SmtpSink(args.Length > 0 ? int.Parse(args[0]) : 2525))
            {
                new Thread(() =>
                {
                    for (int n = 1; sink.WaitFor(n, int.MaxValue); n++)
                    {
                        SinkMessage m = sink.Messages[n - 1];
                        File.WriteAllText(Path.Combine(folder, n + ".eml"), m.Data);
                        Console.WriteLine("{0}.eml: from {1} to {2}", n, m.From, string.Join(", ", m.Recipients));
                    }
                }) { IsBackground = true }.Start();
                Console.WriteLine("SMTP on 127.0.0.1:" + sink.Port + ", messages to " + folder + ". Enter ends.");
                Console.ReadLine();
            }
        }
    }
}
