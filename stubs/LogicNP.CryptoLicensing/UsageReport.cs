// Stand-in for the usage-report part of the commercial CryptoLicensing library (LogicNP.CryptoLicensing).
// Features are kept in memory and saved as plain XML; sending to a licence service is always refused (no network).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LogicNP.CryptoLicensing
{
    public class UsageReportFeature
    {
        internal UsageReportFeature(string name) { Name = name; }

        internal string Name { get; private set; }
        internal int UsageCount;
        internal TimeSpan TotalTime;
        internal DateTime? started;
        public Dictionary<string, string> CustomData { get; } = new Dictionary<string, string>();
    }

    public class UsageReport
    {
        private readonly Dictionary<string, UsageReportFeature> features = new Dictionary<string, UsageReportFeature>();

        public CryptoLicense AssociatedLicense { get; set; }

        private UsageReportFeature Get(string name)
        {
            UsageReportFeature f;
            if (!features.TryGetValue(name, out f)) features[name] = f = new UsageReportFeature(name);
            return f;
        }

        /// <summary>Counts one use of the feature.</summary>
        public UsageReportFeature RecordFeature(string name)
        {
            lock (features) { UsageReportFeature f = Get(name); f.UsageCount++; return f; }
        }

        /// <summary>Counts one use and starts timing it.</summary>
        public UsageReportFeature RecordFeatureStart(string name)
        {
            lock (features) { UsageReportFeature f = Get(name); f.UsageCount++; f.started = DateTime.UtcNow; return f; }
        }

        /// <summary>Adds the time since the matching start to the feature's total.</summary>
        public UsageReportFeature RecordFeatureEnd(string name)
        {
            lock (features)
            {
                UsageReportFeature f = Get(name);
                if (f.started.HasValue) f.TotalTime += DateTime.UtcNow - f.started.Value;
                f.started = null;
                return f;
            }
        }

        /// <summary>Writes every feature recorded so far to the stream as XML.</summary>
        public bool Save(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("UsageReport");
                if (AssociatedLicense != null) w.WriteAttributeString("machineCode", AssociatedLicense.MachineCodeAsString);
                lock (features)
                    foreach (UsageReportFeature f in features.Values)
                    {
                        w.WriteStartElement("Feature");
                        w.WriteAttributeString("name", f.Name);
                        w.WriteAttributeString("count", f.UsageCount.ToString());
                        w.WriteAttributeString("seconds", ((long)f.TotalTime.TotalSeconds).ToString());
                        foreach (KeyValuePair<string, string> d in f.CustomData)
                        {
                            w.WriteStartElement("Data");
                            w.WriteAttributeString("key", d.Key);
                            w.WriteAttributeString("value", d.Value);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
            }
            return true;
        }

        /// <summary>No licence service is reachable from this stand-in: nothing is sent and the file is kept.</summary>
        public bool SendToServiceFromFile(string fileName)
        {
            return false;
        }
    }
}
