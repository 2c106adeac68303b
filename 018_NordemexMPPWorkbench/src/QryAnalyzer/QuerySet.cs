using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Monitoring;

namespace Nordemex.MPP.Workbench.QryAnalyzer {
	public class QuerySet {
		private const string newSolutionName = "Untitled";
		
		//  the full file path. Used to load and save solution files
		private string solutionFileName = String.Empty;
		// contains all the sql forms path - keep it in sync with "ArrayList"
		private string solutionContentsFolder;

		// if the solution is new, it has never been saved, even as default
		private bool isNewSolution = true;
		// this hack is to keep track of the fact that a "NEW" solution was a newfile coming in and 
		// now is a file that has just been saved
		private bool wasNewSolution = true;
		private bool isDirty = false;
		private bool isBeingSaved = false;
		private DateTime lastSaveTime = DateTime.MinValue;
		private DateTime loadTime = DateTime.MinValue;
		private bool modifiedExternally = false;
		
		private bool ignoreQuerySetIndexChanges = false;

		private FileWatcher watcher;

		private List<QuerySetEntry> entries = new List<QuerySetEntry>();
		public event QuerySet.EntryExchangedEventHandler EntryExchanged;
		public event EventHandler EntryAdded;
		public event EventHandler EntryRemoved;

		public bool ModifiedExternally {
			get { return modifiedExternally; }
			set {
				modifiedExternally = value;
				if (value)
					Utilities.Log.trace("query set modified externally");
			}
		}

		/// <summary>
		/// a known location for all query set files
		/// </summary>
		public static readonly string SolutionsFolderDefaultPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), String.Format("{0} Workbench Solutions", BaseConfig.TargetDBSystem));

		public QuerySet() {
			ModifiedExternally = false;
			SetupWatcher();
		}

		public int EntryCount {
			get {
				return entries.Count;
			}
		}

		public QuerySetEntry GetEntry(int index) {
			// An index out of range returns null instead of throwing.
			if (index > -1 && index < EntryCount) {
				return entries[index];
			}

			return null;
		}

		public int GetEntryIndex(QuerySetEntry entry) {
			if (entries.Contains(entry)) {
				return entries.IndexOf(entry);
			}

			return -1;
		}

		public void AddEntry(QuerySetEntry entry) {
			entries.Add(entry);

			if (EntryAdded != null)
				EntryAdded(entry, EventArgs.Empty);
		}

		public void InsertEntry(int index, QuerySetEntry entry) {
			entries.Insert(index, entry);

			if (EntryAdded != null)
				EntryAdded(entry, EventArgs.Empty);
		}

		public void RemoveEntry(QuerySetEntry entry) {
			if (entries.Contains(entry)) {
				entries.Remove(entry);
				
				if (EntryRemoved != null)
					EntryRemoved(entry, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Swaps the two entries' positions and raises EntryExchanged. The flag turns any call made
		/// from inside an EntryExchanged handler into a no-op, so a listener that reorders its own
		/// tabs and calls back here cannot swap the pair a second time. The finally clears the flag
		/// even if a handler throws.
		/// </summary>
		public void ExchangeEntries(QuerySetEntry entry1, QuerySetEntry entry2) {
			if (ignoreQuerySetIndexChanges) {
				return;
			}

			// If either entry is not in the set, nothing is swapped and no event is raised.
			if (entries.Contains(entry1) && entries.Contains(entry2)) {
				int index1 = entries.IndexOf(entry1);
				int index2 = entries.IndexOf(entry2);

				entries[index1] = entry2;
				entries[index2] = entry1;

				if (EntryExchanged != null) {

					ignoreQuerySetIndexChanges = true;

					try {
						EntryExchanged(this, new QuerySet.EntryExchangedEventArgs() { Entry1 = entry1, Entry2 = entry2 });
					}
					finally {
						ignoreQuerySetIndexChanges = false;
					}
				}
			}
		}

		/// <summary>
		/// The full file path
		/// </summary>
		public string FileName {
			get {
				return solutionFileName;
			}
			set {
				// Names are compared without regard to case, so changing only the case of the name
				// keeps the current watcher. A null value is stored as an empty string.
				if (String.Compare(solutionFileName, value, true) != 0) {
					// The old watcher must be released before the name changes, because
					// SetupWatcher only builds a new watcher when the field is null.
					DisposeOfWatcher();
					solutionFileName = value == null ? String.Empty : value;

					// A bare name such as "Untitled.nwqs" is placed under the default solutions
					// folder.
					if (!System.IO.Path.IsPathRooted(FileName)) {
						solutionFileName = System.IO.Path.Combine(SolutionsFolderDefaultPath, FileName);
					}
					SetupWatcher();
					// reset dependent members
					this.solutionContentsFolder = System.IO.Path.Combine(SolutionsFolderDefaultPath, System.IO.Path.GetFileNameWithoutExtension(value == null ? String.Empty : value));
				}
			}
		}

		public delegate void EntryExchangedEventHandler(object sender, EntryExchangedEventArgs e);

		public class EntryExchangedEventArgs : EventArgs {
			public QuerySetEntry Entry1 { get; internal set; }
			public QuerySetEntry Entry2 { get; internal set; }
		}

		public FileWatcher Watcher {
			get {
				return watcher;
			}
			set {
				// Assigning a watcher disposes the previous one outright, without checking its
				// reference count.
				if (watcher != null) {
					watcher.Dispose();
					watcher = null;
				}
				watcher = value;
			}
		}

		/// <summary>
		/// Save Solution contents to an XML file with extension *.NWQS
		/// </summary>
		public void Save(System.Collections.Generic.List<QueryAnalyzerHelpers.QueryEditTag> queries) {
			// A set that has never been saved and still has the default name gets the .nwqs
			// extension before its path is resolved.
			if (isNewSolution && FileName == System.IO.Path.Combine(SolutionsFolderDefaultPath, newSolutionName)) {
				FileName = String.Format("{0}{1}", FileName, ".nwqs");
			}

			XmlDocument xmlDoc = new XmlDocument();

			// premature instatiation of document elements
			XmlElement QuerySetNode = xmlDoc.CreateElement("QuerySet");
			xmlDoc.AppendChild(QuerySetNode);

			string full = Path.GetFullPath(FileName);
			string solutionDir = Path.GetDirectoryName(full);

			foreach (QueryAnalyzerHelpers.QueryEditTag query in queries) {

				XmlElement FormNode = xmlDoc.CreateElement("Query");
				XmlAttribute FormAttribute = xmlDoc.CreateAttribute("IsView");
				FormAttribute.Value = query.IsView.ToString();
				FormNode.Attributes.Append(FormAttribute);

				XmlAttribute spAttribute = xmlDoc.CreateAttribute("IsSP");
				spAttribute.Value = query.IsSP.ToString();
				FormNode.Attributes.Append(spAttribute);

				if (!String.IsNullOrEmpty(query.FileName)) {
					XmlElement fileNode = xmlDoc.CreateElement("File");
					// Each query file is stored relative to the set file. For example, a set at
					// C:\a\s.nwqs and a query at C:\a\q\x.sql give "q/x.sql". MakeRelativeUri
					// escapes characters such as spaces as %20, which is why DoLoad decodes the
					// text.
					System.Uri source = new System.Uri(query.FileName);
					System.Uri root = new System.Uri(this.FileName);
					System.Uri relative = root.MakeRelativeUri(source);
					fileNode.InnerText = relative.ToString();
					FormNode.AppendChild(fileNode);
				}
				if (!String.IsNullOrEmpty(query.SQL)) {
					XmlElement sqlNode = xmlDoc.CreateElement("SQL");
					sqlNode.InnerText = query.SQL;
					FormNode.AppendChild(sqlNode);
				}
				XmlElement nameNode = xmlDoc.CreateElement("Name");
				// Trailing spaces in the caption are not saved.
				nameNode.InnerText = query.TabCaption.TrimEnd();
				FormNode.AppendChild(nameNode);


				xmlDoc.DocumentElement.AppendChild(FormNode);
			} // end foreach

			xmlDoc.Save(this.FileName);

			// These are cleared only after the write succeeds. If Save throws, the set stays new
			// or dirty.
			isNewSolution = false;
			isDirty = false;
			lastSaveTime = DateTime.Now;
		}

		/// <summary>
		/// Load query set file
		/// </summary>
		/// <param name="fileName"></param>
		public static QuerySet Load(string fileName, frmQueryAnalyzer analyzerForm) {
			// A missing file gives null, not an exception. Malformed XML still throws from
			// XmlDocument.Load.
			if (!File.Exists(fileName)) {
				return null;
			}
			QuerySet retVal = new QuerySet();
			retVal.FileName = fileName;
			retVal.isNewSolution = false;
			retVal.wasNewSolution = false;
			retVal.isDirty = false;

			var qry = new XmlDocument();

			qry.Load(fileName);

			retVal.entries = new List<QuerySetEntry>();
			DoLoad(fileName, retVal.entries, qry);


			return retVal;
		}

		public static QuerySet Load(string fileName, frmQueryAnalyzer analyzerForm, Stream stream) {
			QuerySet retVal = new QuerySet();
			retVal.FileName = fileName;
			// wasNewSolution keeps its initial true, so the first write of this set to disk is
			// treated as its own save.
			retVal.isNewSolution = true; // always true from a URL request
			retVal.isDirty = false;

			var qry = new XmlDocument();

			qry.Load(stream);

			retVal.entries = new List<QuerySetEntry>();
			DoLoad(fileName, retVal.entries, qry);

			return retVal;
		}

		/// <summary>
		/// Name of the SOLUTION with no path and no file extension
		/// </summary>
		public string Name {
			get {
				if (isNewSolution) {
					return "Untitled";
				}

				// Get Solution name
				return System.IO.Path.GetFileNameWithoutExtension(solutionFileName);
			}
		}

		/// <summary>
		/// Determines whether this instance is a new solution.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsNew {
			get { return isNewSolution; }
			set { isNewSolution = value; }
		}

		/// <summary>
		/// Determines whether this instance is changed.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsDirty {
			get {
				// A change made on disk outside the tool also makes the set count as dirty.
				return ModifiedExternally || isDirty;
			}
			set {
				isDirty = value;
			}
		}

		/// <summary>
		/// Determines whether this instance is currently being saved to disk.
		/// </summary>
		public bool IsBeingSaved {
			get {
				return isBeingSaved;
			}
			set {
				// Saving turns off change events on the watcher, and finishing a save turns them
				// back on. Either way the external-change flag is cleared.
				if (Watcher != null) {
					QueryAnalyzerHelpers.QueryEditTag.SetEnableRisingEvents(Watcher, !value);
				}
				ModifiedExternally = false;
				isBeingSaved = value;
			}
		}

		/// <summary>
		/// Determines whether the solution is being saved down in this instance of the app.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsBeingSavedInThisSession {
			get;
			set;
		}

		/// <summary>
		/// when the Solution was loaded to memory.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime LoadTime {
			get { return loadTime; }
			set { loadTime = value; }
		}

		/// <summary>
		/// when the Solution was last saved to disk.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime LastSaveTime {
			set { lastSaveTime = value; }
			get { return lastSaveTime; }
		}

		/// <summary>
		/// While our own save is running, events are ignored. Raising events is switched off during
		/// handling so that a burst of change notifications is handled once.
		/// </summary>
		private void QuerySetChangedExternallyHandler(object sender, FileSystemEventArgs e) {
			// don't bother if we ourselves are saving it down
			if (!IsBeingSaved) {
				QueryAnalyzerHelpers.QueryEditTag.SetEnableRisingEvents(watcher, false);
				try {
					try {
						// unlike the query, all save interactions for the querysets file, go 
						// through this class file-handling methods. For this reason, we can get
						// a little sneakier about how we will treat hte fact that the solution 
						// file has been created by days that "this" instance did it. We will 
						// assume that any write to the solution file is the initial write from
						// this current instance
						if (wasNewSolution) {
							wasNewSolution = isNewSolution;
						} else {
							ModifiedExternally = true;
						}
					}
						// left in to try to catch those events we dont' get right
					catch (Exception exc) {
						Utilities.Log.error(exc);
					}
				}
				finally {
					QueryAnalyzerHelpers.QueryEditTag.SetEnableRisingEvents(watcher, true);
				}
			}
		} // QuerySetChangedExternallyHandler
		public delegate void QuerySetModifiedExternallyDelegate(QuerySet sender);

		private void DisposeOfWatcher() {
			if (watcher != null) {
				try {
					watcher.Dispose();
					// The watcher may be shared. Dispose lowers its reference count, and the field
					// is dropped only when no user is left.
					if (watcher.ReferenceCount == 0) {
						watcher = null;
					}
				}
				catch (System.Exception e) {
					Nordemex.MPP.Common.Utilities.Log.error(e);
				}
			}
		}

		private void SetupWatcher() {
			if (!String.IsNullOrEmpty(solutionFileName)) {
				try {
					string full = Path.GetFullPath(solutionFileName);
					string solutionDir = Path.GetDirectoryName(full);
					string solutionName = Path.GetFileName(full);

					// An existing watcher is reused by taking another reference on it instead of
					// creating a second one.
					if (watcher == null) {
						watcher = new FileWatcher(solutionDir, solutionName);
						watcher.IncludeSubdirectories = false;
						// Only writes and renames of the set file are watched. Only Changed is
						// handled.
						watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;

						watcher.Changed += new System.IO.FileSystemEventHandler(QuerySetChangedExternallyHandler);

						QueryAnalyzerHelpers.QueryEditTag.SetEnableRisingEvents(watcher, true);
					} else {
						Watcher.AddInstance();
					}
				}
				catch (System.Exception e) {
					Nordemex.MPP.Common.Utilities.Log.error(e);
				}
			}
		}

		private static void DoLoad(string querySetFileName, List<QuerySetEntry> querySetEntries, XmlDocument documentQuerySet) {
			XmlNodeList nodes = documentQuerySet.SelectNodes("//Query");
			string baseDir = Path.GetDirectoryName(querySetFileName);
			foreach (XmlElement pair in nodes) {
				XmlElement name, file, sql;

				// A Query element without a Name child is skipped entirely.
				name = pair.SelectSingleNode("Name") as XmlElement;

				if (name != null) {
					file = pair.SelectSingleNode("File") as XmlElement;
					sql = pair.SelectSingleNode("SQL") as XmlElement;

					var querySetEntry = new QuerySetEntry();

					querySetEntry.TabCaption = name.InnerText;

					if (file != null) {
						querySetEntry.FileName = StringUtils.URLDecode(file.InnerText);
						// A relative path is first tried as it stands, against the working
						// directory. If no file is found there, it is tried against the set file's
						// folder. If neither exists, the decoded relative path is kept unchanged.
						if (!Path.IsPathRooted(querySetEntry.FileName)) {
							// do it the way we always did it and see if it works
							bool old_way_works = FileUtils.FileExists(querySetEntry.FileName);

							if (!old_way_works) {
								// if that doesn't work try to use the .nwqs path we are relative to

								string path = System.IO.Path.Combine(baseDir, querySetEntry.FileName);

								// try the new one
								bool new_way_works = FileUtils.FileExists(path);

								// _IF_ the new way works, we'll reset and move on
								if (new_way_works) {
									querySetEntry.FileName = Path.GetFullPath(path);
								}
							}
						}
					}

					if (sql != null) {
						querySetEntry.SQL = sql.InnerText;
					}

					XmlAttribute isViewAtr = pair.GetAttributeNode("IsView");
					if (isViewAtr != null) {
						bool isView;
						// A value that does not parse leaves the flag false.
						Boolean.TryParse(isViewAtr.Value, out isView);
						querySetEntry.IsView = isView;
					}

					XmlAttribute isSPAtr = pair.GetAttributeNode("IsSP");
					if (isSPAtr != null) {
						bool isSP;
						Boolean.TryParse(isSPAtr.Value, out isSP);
						querySetEntry.IsSP = isSP;
					}

					querySetEntries.Add(querySetEntry);
				} // if (name != null) 
			} // foreach            
		}

	}
}
