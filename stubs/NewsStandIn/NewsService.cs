// Stand-in for the vendor's news web service (NewsService.asmx), which can't be had. It answers the two SOAP 1.1
// operations of the workbench's news client (GetNews, GetNews2; namespace http://nordemex.com/NetezzaWorkbench/) over
// HTTP on 127.0.0.1, from news kept in memory: each added item gets the next id and version, and a call gives the items
// newer than the version it names (GetNews2: those of its application, or of every application). Numbering starts from
// the clock, so a restarted stand-in's news are newer than any a client stored before.
// Run alone: NewsStandIn.exe [port] ["Caption|HTML body" ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace NewsStandIn
{
    public class NewsService : IDisposable
    {
        public const string Ns = "http://nordemex.com/NetezzaWorkbench/";
        static readonly XNamespace N = Ns, Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        class Item { public long Id, Version; public int? Application; public string Category, Caption, Body; public DateTime IssuedOn, EffectiveFrom, ExpiresOn; }

        readonly List<Item> news = new List<Item>();
        readonly object sync = new object();
        long next = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        TcpListener listener;

        /// <summary>The service URL, http://127.0.0.1:port/NewsService.asmx, set by Start.</summary>
        public string Url { get; private set; }

        /// <summary>Adds a news item, current from yesterday for a month (application: null for every application); gives its id.</summary>
        public long AddNews(string caption, string htmlBody, string category = "General", int? application = null)
        {
            lock (sync)
            {
                long id = next++;
                news.Add(new Item { Id = id, Version = id, Application = application, Category = category, Caption = caption, Body = htmlBody,
                    IssuedOn = DateTime.Now, EffectiveFrom = DateTime.Today.AddDays(-1), ExpiresOn = DateTime.Today.AddDays(30) });
                return id;
            }
        }

        public string Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/NewsService.asmx";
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

        static void Main(string[] args)
        {
            using (var service = new NewsService())
            {
                foreach (string a in args.Skip(1))
                {
                    int bar = a.IndexOf('|');
                    service.AddNews(bar < 0 ? a : a.Substring(0, bar), bar < 0 ? a : a.Substring(bar + 1));
                }
                Console.WriteLine(service.Start(args.Length > 0 ? int.Parse(args[0]) : 0));
                Console.WriteLine("Enter ends.");
                Console.ReadLine();
            }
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

        /// <summary>GetNews or GetNews2: the response element with the items newer than lastSyncVersion, oldest first.</summary>
        string Handle(XDocument request)
        {
            XElement op = request.Root.Element(Soap + "Body").Elements().First();
            string name = op.Name.LocalName;
            if (name != "GetNews" && name != "GetNews2") throw new InvalidOperationException("Unknown operation " + name + ".");
            long since = (long?)op.Element(N + "lastSyncVersion") ?? 0;
            int? application = name == "GetNews2" ? (int?)op.Element(N + "application") : null;
            List<Item> items;
            lock (sync)
                items = news.Where(i => i.Version > since && (i.Application == null || application == null || i.Application == application))
                    .OrderBy(i => i.Version).ToList();
            Func<DateTime, string> date = d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.Unspecified);
            return new XElement(N + (name + "Response"), new XElement(N + (name + "Result"), items.Select(i => new XElement(N + "NewsEntry",
                new XElement(N + "ID", i.Id), new XElement(N + "Category", i.Category), new XElement(N + "IssuedOn", date(i.IssuedOn)),
                new XElement(N + "EffectiveFrom", date(i.EffectiveFrom)), new XElement(N + "ExpiresOn", date(i.ExpiresOn)),
                new XElement(N + "Caption", i.Caption), new XElement(N + "HtmlBody", i.Body), new XElement(N + "Version", i.Version)))))
                .ToString(SaveOptions.DisableFormatting);
        }
    }
}
