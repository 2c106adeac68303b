// The HTTP side of the SOAP 1.1 service stand-ins (forums here, news in stubs/NewsStandIn): a server on 127.0.0.1 that
// reads each POSTed envelope and writes back the response element its service gives, or a SOAP fault.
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
                        new Thread(() => { using (client) Serve(client.GetStream()); }) { IsBackground = true }.Start();   // a thread of its own: a kept-alive connection holds it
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

        /// <summary>Answers the requests of one connection (POST with a SOAP envelope) until the client closes it.</summary>
        void Serve(NetworkStream stream)
        {
            try
            {
                while (true)
                {
                    string line = ReadLine(stream);
                    if (string.IsNullOrEmpty(line)) return;
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string h; !string.IsNullOrEmpty(h = ReadLine(stream)); )
                        headers[h.Substring(0, Math.Max(0, h.IndexOf(':'))).Trim()] = h.Substring(h.IndexOf(':') + 1).Trim();
                    string value;
                    if (headers.TryGetValue("Expect", out value) && value.StartsWith("100"))
                        Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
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
                    Write(stream, Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {1}\r\n\r\n", status, content.Length)));
                    Write(stream, content);
                }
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
