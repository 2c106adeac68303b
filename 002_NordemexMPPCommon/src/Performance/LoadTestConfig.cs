/*
 * Holds one load-test setup (SQL text, description, session counts and repeat count) and moves it
 * to and from XML or a signed, zipped file. SaveToXml builds a configuration document, which
 * SaveToStream and SaveToWriter emit. LoadFromStream and LoadFromTextReader parse such a document
 * back through LoadFromXml. SaveToFile writes the ASCII signature followed by a password-protected
 * zip entry holding that XML, and LoadFromFile checks the signature before opening the same entry,
 * so the two methods must agree on both the signature and the entry name. Session counts are read
 * back only through ParseSessionsString, which reduces them to a sorted, duplicate-free list
 * within 1..100.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Linq;

namespace Nordemex.MPP.Common.Performance
{
    /// <summary>
    /// Defines single load test configuration:
    /// list of numbers of concurrent sessions to emulate,
    /// form of test SQL statement.    
    /// </summary>
    public class LoadTestConfig
    {
        private const string Signature = "NordemexWorkbenchLoadTestConfig";

        /// <summary>
        /// The length of these bytes also sets how many header bytes LoadFromFile reads before the
        /// zip data.
        /// </summary>
        private static readonly byte[] signatureBytes = Encoding.ASCII.GetBytes(Signature);
        
        
        /// <summary>
        /// Gets or sets SQL script to execute for test purposes.
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// Gets or sets configuration description.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Gets collection of numbers of concurrent session to emulate for.
        /// </summary>
        public List<int> SessionsToEmulate { get; private set; }

        /// <summary>
        /// Gets or sets number of script repeats in every thread.
        /// </summary>
        public int SessionRepeatCount { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadTestConfig"/> class.
        /// </summary>
        public LoadTestConfig()
        {
            this.SessionsToEmulate = new List<int>();
            // These defaults remain only until LoadFromXml runs, which clears this list and
            // replaces it.
            this.SessionsToEmulate.AddRange(new int[] { 1, 5, 10, 25, 50 });
            this.SessionRepeatCount = 1;
            this.SQL = string.Empty;
            this.Description = "New Load Test";
        }

        /// <summary>
        /// Serializes configuration to XML.
        /// </summary>
        /// <param name="stream"></param>
		public void SaveToStream(Stream stream)
		{
		    XmlDocument doc = this.SaveToXml();
		    doc.Save(stream);
		}

        public void SaveToWriter(TextWriter writer)
        {
            XmlDocument doc = this.SaveToXml();
            doc.Save(writer);
        }

	    private XmlDocument SaveToXml()
	    {
	        XmlDocument doc = new XmlDocument();

	        XmlElement root = doc.CreateElement("configuration");
	        doc.AppendChild(root);

	        XMLUtils.AddNode(doc, root, "description", Description, true);
	        XMLUtils.AddNode(doc, root, "sql", SQL, true);

	        // Counts are written in ascending order, separated by spaces; for example, {10, 1, 5}
	        // becomes "1 5 10". An empty list writes an empty string, which LoadFromXml reads back
	        // as no sessions.
	        string mrSessions = SessionsToEmulate.Count == 0 ? string.Empty :
	            string.Join(" ", SessionsToEmulate.OrderBy(v => v).Select<int, string>(v => v.ToString()).ToArray());

	        XMLUtils.AddNode(doc, root, "sessions", mrSessions, true);
	        XMLUtils.AddNode(doc, root, "repeat", this.SessionRepeatCount.ToString(), true);
	        return doc;
	    }

	    public void SaveToFile(string fileName, string password)
	    {
	        // File.Create overwrites any existing file. The signature goes first as raw bytes
	        // outside the zip, so LoadFromFile can check it before a password is needed.
	        using (Stream outStream = File.Create(fileName))
	        {
	            // save signature
	            outStream.Write(signatureBytes, 0, signatureBytes.Length);

            // save zip stream
	        using (Stream zipStream = FileArchiver.CreateZipStream(outStream, false, password))
	        {
	            // This entry name must match the one LoadFromFile passes to GetZIPFileStream.
	            FileArchiver.AddZipEntry("wbloadtest", zipStream);
	            SaveToStream(zipStream);
	        }
	    }
		}

        /// <summary>
        /// Scans for runs of digits, where any other character ends a run, so spaces, commas or
        /// letters all work as separators and a minus sign is simply dropped. Runs that overflow
        /// int or fall outside 1..100 are ignored. Example: "5, 10;10 0 250 abc3" gives the runs 5,
        /// 10, 10, 0, 250 and 3. Keeping only 1..100 leaves 5, 10, 10 and 3, and Distinct plus
        /// OrderBy then return [3, 5, 10].
        /// </summary>
        public static List<int> ParseSessionsString(string sessions)
        {
            List<int> res = null;

            if (!string.IsNullOrEmpty(sessions))
            {
                List<int> values = new List<int>();
                string src = sessions.Trim();
                StringBuilder strDigits = new StringBuilder();

                for (int i = 0; i < src.Length; i++)
                {
                    char ch = src[i];
                    
                    if (char.IsDigit(ch))
                    {
                        strDigits.Append(ch);
                        continue;
                    }

                    if (strDigits.Length > 0)
                    {
                        int iValue = 0;
                        if (int.TryParse(strDigits.ToString(), out iValue))
                        {
                            if (iValue > 0 && iValue < 101)
                            {
                                values.Add(iValue);
                            }
                        }
                        // The buffer is emptied after each run, whether or not the value was kept,
                        // so the next run starts fresh.
                        strDigits.Remove(0, strDigits.Length);
                    }
                    
                }

                // process last number
                if (strDigits.Length > 0)
                {
                    // A run at the very end of the string has no trailing separator to flush it,
                    // so it goes through the same checks here.
                    int iValue = 0;
                    if (int.TryParse(strDigits.ToString(), out iValue))
                    {
                        if (iValue > 0 && iValue < 101)
                        {
                            values.Add(iValue);
                        }
                    }
                }

                // removing duplicates and ordering numbers
                if (values.Count > 0)
                {
                    res = new List<int>(values.Distinct().OrderBy(v => v));
                }
            } // end not empty

            // The result is never null: empty input, or input with no valid numbers, yields an
            // empty list.
            return res == null ? new List<int>() : res;
        }

        /// <summary>
        /// Deserializes configuration from XML.
        /// </summary>
        /// <param name="stream"></param>
        public void LoadFromStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities that the
            // document refers to.
            doc.XmlResolver = null;
            doc.Load(stream);
            LoadFromXml(doc);
        }

        /// <summary>
        /// Loads the config from the TextReader opened over the string serialized in XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void LoadFromTextReader(TextReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);
            LoadFromXml(doc);
        }

	    private void LoadFromXml(XmlDocument doc)
	    {
	        XmlNode root = doc.SelectSingleNode("configuration");

	        this.Description = XMLUtils.ReadNode(root, "description");
	        this.SQL = XMLUtils.ReadNode(root, "sql");
	        string sessionsToEmuilate = XMLUtils.ReadNode(root, "sessions");
	        // Clearing first means a missing or empty sessions element leaves an empty list rather
	        // than the defaults. A non-empty element replaces the list with the parsed result.
	        this.SessionsToEmulate.Clear();

	        if (!string.IsNullOrEmpty(sessionsToEmuilate))
	        {
	            SessionsToEmulate = ParseSessionsString(sessionsToEmuilate);
	        }

	        string repeat = XMLUtils.ReadNode(root, "repeat");
	        // The repeat text is handed to StringUtils.StrToInt with 1 as the fallback value.
	        this.SessionRepeatCount = StringUtils.StrToInt(repeat, 1);
	    }

	    public void LoadFromFile(string fileName, string password)
	    {
	        using (Stream inStream = File.OpenRead(fileName))
	        {
                // read signature
                byte[] buff = new byte[signatureBytes.Length];
                
                // Reads exactly as many bytes as the signature holds. A shorter file, or a single
                // Read call that returns fewer bytes, is rejected.
                int readCount = inStream.Read(buff, 0, buff.Length);

                if (readCount != buff.Length)
                    throw new ApplicationException(
                        string.Format("The file `{0}` " +
                            "is not a valid Workbench load test configuration file.", fileName));

                string readedSignature = Encoding.ASCII.GetString(buff);

                if (string.Compare(readedSignature, LoadTestConfig.Signature, false) != 0)
                    throw new ApplicationException(
                        string.Format("The file `{0}` " +
                            "is not a valid Workbench load test configuration file.", fileName));

                // read file
	            using (Stream zipStream = FileArchiver.GetZIPFileStream(inStream, "wbloadtest", password))
	            {
	                // At this point the stream sits just after the signature, matching the layout
	                // that SaveToFile wrote.
	                LoadFromStream(zipStream);
	            }
	        }
	    }

    }
}
