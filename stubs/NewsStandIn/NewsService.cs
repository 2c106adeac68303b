// Stand-in for the vendor's news web service (NewsService.asmx), which can't be had. It answers the two SOAP 1.1
// operations of the workbench's news client (GetNews, GetNews2; namespace http://nordemex.com/NetezzaWorkbench/) over
// HTTP on 127.0.0.1 (ForumsStandIn's SoapServer), from news kept in memory: each added item gets the next id and version,
// and a call gives the items newer than the version it names (GetNews2: those of its application, or of every
// application). Numbering starts from the clock, so a restarted stand-in's news are newer than any a client stored before.
// Run alone: NewsStandIn.exe [port] ["Caption|HTML body" ...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NewsStandIn
{
    public class NewsService : ForumsStandIn.SoapServer
    {
        public const string Ns = "http://nordemex.com/NetezzaWorkbench/";
        static readonly XNamespace N = Ns;

        class Item { public long Id, Version; public int? Application; public string Category, Caption, Body; public DateTime IssuedOn, EffectiveFrom, ExpiresOn; }

        readonly List<Item> news = new List<Item>();
        readonly object sync = new object();
        long next = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;

        protected override string ServicePath { get { return "/NewsService.asmx"; } }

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

        /// <summary>GetNews or GetNews2: the response element with the items newer than lastSyncVersion, oldest first.</summary>
        protected override string Handle(XDocument request)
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
