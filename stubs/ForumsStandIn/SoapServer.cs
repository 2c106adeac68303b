// The HTTP side of the SOAP 1.1 service stand-ins (forums here, news in stubs/NewsStandIn): a server on 127.0.0.1 that
// reads each POSTed envelope and writes back the response element its service gives, or a SOAP fault. Each connection
// carries one request and is closed after the answer: Mono's client at times missed an answer on a kept-alive
// connection (or after a 100 Continue) and waited for it until its call timed out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ForumsStandIn
{
    public abstract class SoapServer : IDisposable
    {
        protected static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        TcpListener listener;

        /// <summary>The service URL, http://127.0.0.1:port plus ServicePath, set by Start.</summary>
        public string Url { get; private set; }

        /// <summary>The path of the service's URL, e.g. /NewsService.asmx.</summary>
        protected abstract string ServicePath { get; }

        /// <summary>Runs the operation the request's body names and gives its response element.</summary>
        protected abstract string Handle(XDocument request);

        public string Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + ServicePath;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => { using (client) Serve(client.GetStream()); }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { } // stopped
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return Url;
        }

        public void Dispose()
        {
            if (listener != null) listener.Stop();
        }

        /// <summary>Answers the one request (POST with a SOAP envelope) of a connection.</summary>
        void Serve(NetworkStream stream)
        {
            try
            {
                string line = ReadLine(stream);
                if (string.IsNullOrEmpty(line)) return;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (string h; !string.IsNullOrEmpty(h = ReadLine(stream)); )
                    headers[h.Substring(0, Math.Max(0, h.IndexOf(':'))).Trim()] = h.Substring(h.IndexOf(':') + 1).Trim();
                string value;
                int length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0;
                var body = new byte[length];
                for (int read = 0, n; read < length; read += n)
                    if ((n = stream.Read(body, read, length - read)) == 0) return;
                string status = "200 OK";
                string reply;
                try
                {
                    if (!line.StartsWith("POST ")) throw new InvalidOperationException("Only SOAP POST requests are served.");
                    reply = Handle(XDocument.Parse(Encoding.UTF8.GetString(body)));
                }
                catch (Exception ex)
                {
                    status = "500 Internal Server Error";
                    reply = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)).ToString();
                }
                byte[] content = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap.NamespaceName + "\"><soap:Body>" + reply + "</soap:Body></soap:Envelope>");
                Write(stream, Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, content.Length)));
                Write(stream, content);
            }
            catch (IOException) { } // the client went away
        }

        static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            for (int b; (b = stream.ReadByte()) >= 0 && b != '\n'; )
                if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }

        static void Write(Stream stream, byte[] bytes) { stream.Write(bytes, 0, bytes.Length); }
    }
}
