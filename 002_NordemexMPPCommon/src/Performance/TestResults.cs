/*
 * Collects the results of one load-test run and persists them as XML, optionally zipped behind an
 * ASCII signature. The results cover the server, database, provider, driver, hardware, server
 * version, the config used and the timings for each session count. SaveToStream writes a
 * testresults document with one session element per SessionsTestResults and one result element per
 * SingleExecutionTestResult, and it embeds the config's own XML as text. LoadFromStream rebuilds
 * the same object graph and re-parses that embedded config through
 * LoadTestConfig.LoadFromTextReader. SaveToFile and the static LoadFromFile must be called with
 * the same archive flag, because the header carries only the signature and not whether a zip
 * follows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace Nordemex.MPP.Common.Performance
{
    /// <summary>
    /// Total test results for all durations tests.
    /// </summary>
    public class TestResults
    {
        private const string Signature = "NordemexWorkbenchLoadTestResult";
        /// <summary>
        /// The length of these bytes decides how many header bytes LoadFromFile reads and compares.
        /// </summary>
        private static readonly byte[] signatureBytes = Encoding.ASCII.GetBytes(Signature);
        


        /// <summary>
        /// Gets or sets server information: IP or name.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets database that was used in test.
        /// </summary>
        public string Database { get; set; }
        /// <summary>
        /// Gets collection of test results corresponding with its number of muliple sessions.
        /// </summary>
        public List<SessionsTestResults> Results { get; private set; }
        /// <summary>
        /// Provider type
        /// </summary>
        public DatabaseUtils.DataProviderType ProviderType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestResults"/> class.
        /// </summary>
        protected TestResults()
        {
            // LoadFromFile uses this constructor and then fills every other property from the
            // stream, so only the results list is created here.
            this.Results = new List<SessionsTestResults>();
        }


        public string DriverUsed
        {
            get; set;
        }

        public string HardwareInfo
        {
            get; set;
        }

        public LoadTestConfig Config
		{
			get; set;
		}

        
        public VersionInfo Version
        {
            get; set;
        }

        public TestResults(LoadTestConfig config, string server, string database, 
			string driverUsed, string hwInfo, DatabaseUtils.DataProviderType providerType)
        {
            this.Config = config;
            this.Server = server;
            this.Database = database;
            this.Results = new List<SessionsTestResults>();
            this.DriverUsed = driverUsed;
            this.HardwareInfo = hwInfo;
            this.ProviderType = providerType;
            // Version starts out null, and SaveToStream then writes empty full and sys values for
            // it.
            this.Version = null;
        }

        public void SaveToStream(Stream stream)
        {
            var doc = new XmlDocument();

            var root = doc.CreateElement("testresults");
            doc.AppendChild(root);

            XMLUtils.AddNode(doc, root, "server", this.Server, true);
            XMLUtils.AddNode(doc, root, "db", this.Database, true);
            // The enum name is written out so that LoadFromStream can turn it back into the enum
            // with Enum.Parse.
            XMLUtils.AddNode(doc, root, "dbtype", this.ProviderType.ToString(), true);
			XMLUtils.AddNode(doc, root, "driver", this.DriverUsed, true);

            // The serverversion element is written even when Version is null, so reloading such a
            // file still creates a VersionInfo, built from empty strings.
            var vernode = XMLUtils.AddNode(doc, root, "serverversion", string.Empty, false);
            XMLUtils.AddNode(doc, vernode, "full", this.Version == null ? string.Empty : this.Version.FullInfo, true);
		    XMLUtils.AddNode(doc, vernode, "sys", this.Version == null ? string.Empty : this.Version.SysVersionString, true);

            XMLUtils.AddNode(doc, root, "hwinfo", this.HardwareInfo, true);

            var sessnode = XMLUtils.AddNode(doc, root, "sessions", string.Empty, false);

            if (this.Results != null && this.Results.Count > 0)
            {
                foreach (var session in this.Results)
                {
                    var sesselem = XMLUtils.AddNode(doc, sessnode, "session", string.Empty, false);
                    XMLUtils.AddNode(doc, sesselem, "threads", session.SessionCount.ToString(), true);
                    // Times are written only to the second; for example, 12:00:01.900 is saved as
                    // 12:00:01. Durations computed after reloading are therefore differences of
                    // whole seconds.
                    XMLUtils.AddNode(doc, sesselem, "started", session.Started.ToString("yyyy-MM-ddTHH:mm:ss"), true);
                    XMLUtils.AddNode(doc, sesselem, "finished", session.Finished.ToString("yyyy-MM-ddTHH:mm:ss"), true);

                    var resultsElem = XMLUtils.AddNode(doc, sesselem, "results", string.Empty, false);
                    if (session.Results != null && session.Results.Count > 0)
                    {
                        foreach (var result in session.Results)
                        {
                            var re = XMLUtils.AddNode(doc, resultsElem, "result", string.Empty, false);
                            XMLUtils.AddNode(doc, re, "started", result.Start.ToString("yyyy-MM-ddTHH:mm:ss"), true);
                            XMLUtils.AddNode(doc, re, "finished", result.End.ToString("yyyy-MM-ddTHH:mm:ss"), true);

                            // Only failed results get error and trace elements; a successful
                            // result has just its two timestamps.
                            if (result.Error != null)
                            {
                                XMLUtils.AddNode(doc, re, "error", result.Error.Message, false);
                                XMLUtils.AddNode(doc, re, "trace", result.Error.StackTrace, false);
                            }
                        }
                    }
                }
            }

            // config
            if (this.Config != null)
            {
                // The config is serialised to a complete XML document string and stored as the
                // content of the config element, rather than as child elements.
                using (var tw = new StringWriter())
                {
                    this.Config.SaveToWriter(tw);
                    XMLUtils.AddNode(doc, root, "config", tw.ToString(), true);
                }
            }
            doc.Save(stream);
        }


        /// <summary>
        /// The file layout is the signature bytes followed by either a zip entry holding the XML or
        /// the plain XML. The archive flag itself is not recorded in the file.
        /// </summary>
        public void SaveToFile(string fileName, string password, bool archive)
        {
            using (Stream outStream = File.Create(fileName))
            {
                // save signature
                outStream.Write(TestResults.signatureBytes, 0, TestResults.signatureBytes.Length);

                if (archive)
                {
                    using (Stream zipStream = FileArchiver.CreateZipStream(outStream, false, password))
                    {
                        FileArchiver.AddZipEntry("wbloadtestresult", zipStream);
                        SaveToStream(zipStream);
                    }
                }
                else
                {
                    SaveToStream(outStream);
                }
            }
        }

        /// <summary>
        /// Values are parsed without guards, so a malformed dbtype, threads, started or finished
        /// value makes Enum.Parse, int.Parse or DateTime.Parse throw partway through the load.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;

            doc.Load(stream);

            XmlNode root = doc.SelectSingleNode("testresults");
            this.Server = XMLUtils.ReadNode(root, "server");
            this.Database = XMLUtils.ReadNode(root, "db");
            string pt = XMLUtils.ReadNode(root, "dbtype");
            // The match against the enum names is case-insensitive, and an unknown name throws.
            this.ProviderType = (DatabaseUtils.DataProviderType)Enum.Parse(typeof(DatabaseUtils.DataProviderType), pt, true);
            this.DriverUsed = XMLUtils.ReadNode(root, "driver");

            var versionNode = root.SelectSingleNode("serverversion");
            if (versionNode != null)
            {
                string full = XMLUtils.ReadNode(versionNode, "full");
                string sys = XMLUtils.ReadNode(versionNode, "sys");
                this.Version = new VersionInfo(full, sys, this.ProviderType);
            }

            this.HardwareInfo = XMLUtils.ReadNode(root, "hwinfo");

            // Existing results are dropped first, so loading replaces the list rather than
            // appending to it.
            this.Results.Clear();

            var sessions =  root.SelectSingleNode("sessions");
            if (sessions != null)
            {
                var sessionNodes = sessions.SelectNodes("session");
                if (sessionNodes != null && sessionNodes.Count > 0)
                {
                    foreach (XmlNode session in sessionNodes)
                    {
                        string threads = XMLUtils.ReadNode(session, "threads");
                        SessionsTestResults sessionObj = new SessionsTestResults(int.Parse(threads));
                        string started = XMLUtils.ReadNode(session, "started");
                        sessionObj.Started = DateTime.Parse(started);
                        string finished = XMLUtils.ReadNode(session, "finished");
                        sessionObj.Finished = DateTime.Parse(finished);

                        var resultNode = session.SelectSingleNode("results");
                        if (resultNode != null)
                        {
                            var resultNodes = resultNode.SelectNodes("result");
                            if (resultNodes != null && resultNodes.Count > 0)
                            {
                                foreach (XmlNode result in resultNodes)
                                {
                                    var trr = new SingleExecutionTestResult();
                                    started = XMLUtils.ReadNode(result, "started");
                                    trr.Start = DateTime.Parse(started);
                                    finished = XMLUtils.ReadNode(result, "finished");
                                    trr.End = DateTime.Parse(finished);

                                    // Only the message is restored, because the saved trace is not
                                    // read back, so a reloaded error is a new Exception without
                                    // the original stack trace. A non-empty error also makes
                                    // Duration return zero and keeps the result out of the
                                    // session's min, max and average.
                                    string err = XMLUtils.ReadNode(result, "error");
                                    if (!string.IsNullOrEmpty(err))
                                        trr.Error = new Exception(err);

                                    sessionObj.Results.Add(trr);

                                } // end each result

                            } // end it has results

                        } // end results node exists
                        // Sessions are added in the order they appear in the file, which is the
                        // order they were saved in.
                        this.Results.Add(sessionObj);

                    } // end each session

                } // end has session

            } // end node session

            // config
            string strConfig = XMLUtils.ReadNode(root, "config");
            // A missing or empty config element leaves Config untouched, and on an object built by
            // LoadFromFile that means it stays null.
            if (!string.IsNullOrEmpty(strConfig))
            {
                this.Config = new LoadTestConfig();
                using (TextReader tr = new StringReader(strConfig))
                    this.Config.LoadFromTextReader(tr);
                
            }
        }

        /// <summary>
        /// Checks the header, then loads from either the zip entry or the rest of the raw stream,
        /// depending on archive. A flag that differs from the one used when saving hands the wrong
        /// format to the reader.
        /// </summary>
        public static TestResults LoadFromFile(string fileName, string password, bool archive)
        {
            TestResults tr = null;

            // open archive file stream
            using (Stream fileStream = File.OpenRead(fileName))
            {
                // read signature
                byte[] buff = new byte[TestResults.signatureBytes.Length];
                // A file shorter than the signature, or a single Read call that returns fewer
                // bytes, is rejected as not a results file.
                int readCount = fileStream.Read(buff, 0, buff.Length);
                if (readCount != buff.Length)
                    throw new ApplicationException(
                        string.Format("The file `{0}` " +
                            "is not a valid Workbench Load Test Results file.", fileName));

                string readedSignature = Encoding.ASCII.GetString(buff);
                if (string.Compare(readedSignature, TestResults.Signature, false) != 0)
                    throw new ApplicationException(
                        string.Format("The file `{0}` " +
                            "is not a valid Workbench Load Test Results file.", fileName));


                // The object is created only after the header check passes, through the protected
                // constructor.
                tr = new TestResults();

                if (archive)
                {
                    // open zip stream
                    using (Stream inputStream = FileArchiver.GetZIPFileStream(fileStream,
                        "wbloadtestresult", password))
                    {
                        tr.LoadFromStream(inputStream);
                    }
                }
                else
                {
                    // The file stream is already past the signature, so the XML is read from that
                    // point to the end.
                    tr.LoadFromStream(fileStream);
                }
            }

            return tr;
        }
    }
}
