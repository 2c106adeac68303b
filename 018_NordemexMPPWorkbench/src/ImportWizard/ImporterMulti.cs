/*
 * Runs a batch CSV import of several files into flat tables. ShowWizard collects the file entries
 * from frmImportMany and starts a background coordinator thread running ExecuteThreadProc. That
 * thread registers the job with the job monitor, takes entries one at a time from the shared list,
 * and hands each to its own Importer thread running SingleEntryThreadProc, polling until fewer
 * than MaxThreadCount threads are registered. The static activeThreads dictionary tracks those
 * threads and also serves as the lock for the entries list. Per-file finish handlers update the
 * counters, and the coordinator waits for every thread to end before raising one summary
 * JobFinished.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.UI;
using System.Linq;

namespace Nordemex.MPP.Workbench.ImportWizard
{
	public class ImporterMulti : IJob, IDisposable
	{
		#region User Interface

		private string connectionString = string.Empty;
		/// <summary>
		/// Private constuctor
		/// </summary>
		private ImporterMulti(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Green users can import data into flat tables
		/// </summary>
		public static void ImportFiles(string connectionString)
		{
			// ShowWizard returns as soon as the coordinator thread starts, so this disposal can
			// happen while the import is still running; Dispose has an empty body.
			using (ImporterMulti importer = new ImporterMulti(connectionString))
			{
				importer.ShowWizard();
			}
		}

		#endregion

		#region Thread Safe Properties

		/// <summary>
		/// Returns the amount of threads currently still active.
		/// </summary>
		private int ThreadCount
		{
			get
			{
				int result;
				lock (activeThreads)
				{
					result = activeThreads.Count;
				}
				return result;
			}
		}

		/// <summary>
		/// Reaches SingleEntryThreadProc through the Tag of Importer.ExecThreadParams.
		/// </summary>
		private class EntryThreadParams
		{
			public frmImportMany.FileEntry entry;
			public Importer importer;
		};

		private const int MaxThreadCount = 3;

		/// <summary>
		/// Static, so it is shared by every ImporterMulti instance; GetNextEntry and EntryCount
		/// also lock on it to guard entries.
		/// </summary>
		private static Dictionary<int, Thread> activeThreads = new Dictionary<int, Thread>();

		/// <summary>
		/// Add thread to lists of active threads.
		/// </summary>
		/// <param name="thread">The thread to add.</param>
		private void AddThread(Thread thread)
		{
			lock (activeThreads)
			{
				// Keyed by ManagedThreadId; adding a thread whose id is already present replaces
				// the old entry.
				activeThreads[thread.ManagedThreadId] = thread;
			}
		}

		/// <summary>
		/// Remove thread from lists of active threads.
		/// </summary>
		/// <param name="thread">The thread to remove.</param>
		private void RemoveThread(Thread thread)
		{
			lock (activeThreads)
			{
				if (activeThreads.ContainsKey(thread.ManagedThreadId))
				{
					activeThreads.Remove(thread.ManagedThreadId);
				}
			}
		}

		/// <summary>
		/// Returns the number of files to import.
		/// </summary>
		private int EntryCount
		{
			get
			{
				int result;
				lock (activeThreads)
				{
					result = entries.Count;
				}
				return result;
			}
		}

		/// <summary>
		/// Removes and returns the next file entry.
		/// </summary>
		/// <returns>The next file entry or null.</returns>
		private frmImportMany.FileEntry GetNextEntry()
		{
			// Takes entries from the head of the list, so files start in wizard order; returns
			// null when the list is null or empty.
			lock (activeThreads)
			{
				if (entries != null && entries.Count > 0)
				{
					frmImportMany.FileEntry result = entries[0];
					entries.RemoveAt(0);
					return result;
				}
			}
			return null;
		}

		#endregion

		#region Execution

		private List<frmImportMany.FileEntry> entries;
		private Thread execThread;
		/// <summary>
		/// totalFiles is captured once before the loop; the other counters are raised by the
		/// per-file JobFinished handlers.
		/// </summary>
		private int totalFiles;
		private int filesImported;
		private int filesCancelled;
		private long rowsImported;

		/// <summary>
		/// Shows the wizard
		/// </summary>
		private void ShowWizard()
		{
			using (frmImportMany inp = new frmImportMany(connectionString))
			{
				// The import starts only when the dialog returns OK.
				if (inp.ShowDialog(Config.Cfg.MainForm) == System.Windows.Forms.DialogResult.OK)
				{
					entries = inp.Entries;
					ThreadStart threadStart = new ThreadStart(ExecuteThreadProc);
					execThread = new Thread(threadStart);
					execThread.Start();
				}
			}
		}

		/// <summary>
		/// Runs on a thread created by Importer.DoCreateThread. It configures the entry's options
		/// for a CSV load with every column as varchar, sets lengths from the data or from the
		/// fixed length, saves that state into prm.JobParameters, and then runs the importer on the
		/// same parameters.
		/// </summary>
		private void SingleEntryThreadProc(object o)
		{
			Log.enter("ImporterMulti.SingleEntryThreadProc()");
			Importer.ExecThreadParams prm = (Importer.ExecThreadParams)o;
			EntryThreadParams param = (EntryThreadParams)prm.Tag;
			bool cancelled = false;
			Exception error = null;

			try
			{
				AddThread(Thread.CurrentThread);

				Importer importer = param.importer;
				frmImportMany.FileEntry entry = param.entry;

				// Setting up  import settings
				frmImportMany.ImpOptions o1 = entry.Options;
				ImportHelperBase imp = ImportHelperBase.OpenDocument(entry.File.FullName, ImportHelperBase.FileKind.CSV);
				try
				{
					o1.Importer = imp;
					o1.TargetTable = entry.Options.TargetTable;
					o1.AllColumnsAreVarchars = true;
					o1.VarcharOverrideLength = entry.Options.ColumnLength;
					o1.FirstRowIsHeader = entry.Options.FirstRowIsHeader;
					o1.OutputIgnoreEmptyLines = entry.Options.OutputIgnoreEmptyLines;
					o1.FieldDelimiter = entry.Options.Delimiter;
					o1.FileEncoding = entry.Options.Encoding;
					// The predicate is always true, so this picks the first page key, or the key
					// type's default when there are no pages.
					o1.PageIndex = o1.PageNames.Keys.FirstOrDefault(k => { return true; });
					o1.AllColumns = o1.GetColumnsData();

					o1.AllColumns.ForEach(c => { c.IsNotNull = false; });	// starting from scratch here
					if (entry.Options.AutoDetectLength)
					{
						o1.PhysicalColumns = o1.CreatePhysicalColumnsDataset(o1.AllColumns);
						long rowsCompleted = 0;

						Dictionary<int, int> lengths = new Dictionary<int, int>();
						// Keys are AttNumber - 1, so they are zero-based and match the value index
						// i used in the scan below.
						o1.AllColumns.ForEach(c => { lengths[c.AttNumber - 1] = 0; });
						// Reads the whole file once and keeps, per column, the longest non-null
						// value as text; values "ab" and "abcde" give 5.
						o1.EnumerateCSV(null, (sender, e) =>
							{
								for (int i = 0; i < e.Values.Count; i++)
								{
									if (e.Values[i] != null && e.Values[i] != DBNull.Value)
									{
										int len = e.Values[i].ToString().Length;
										if (len > lengths[i])
										{
											lengths[i] = len;
										}
									}
								}
							}, o1.PhysicalColumns, o1.FieldDelimiter,
							o1.OutputNullValue, '\\',
							o1.OutputIgnoreEmptyLines, out rowsCompleted);

						o1.AllColumns.ForEach(c =>
							{
								// A column with no non-null values stays at 0 and is given length
								// 1; the scale argument is -1.
								c.Type = DataTypesHelper.ChangePrecisionAndScale(c.Type, lengths[c.AttNumber - 1] > 0 ? lengths[c.AttNumber - 1] : 1, -1, o1.ProviderType);
							});
					}
					else
					{
						o1.AllColumns.ForEach(c =>
							{
								// Without detection, every column gets the length entered in the
								// wizard (ColumnLength).
								c.Type = DataTypesHelper.ChangePrecisionAndScale(c.Type, o1.VarcharOverrideLength, -1, o1.ProviderType);
							});
					}
					// phisical table
					o1.SelectedColumns = o1.AllColumns;
					// Rebuilt because the column types changed above; the loop then copies each
					// positive precision parsed from the type onto its row.
					o1.PhysicalColumns = o1.CreatePhysicalColumnsDataset(o1.AllColumns);
					foreach (Data.ColumnsDataSet.ColumnsRow row in o1.PhysicalColumns.Columns)
					{
						ColumnInfo col = (ColumnInfo)row["COLINFO"];
						int prec, scale;
						prec = scale = 0;
						DataTypesHelper.ExtractPrecionsAndScale(col.Type, out prec, out scale);
						if (prec > 0)
						{
							row.Precision = prec;
						}
					}
					o1.PhysicalColumns.AcceptChanges();

					// Writes the settings into prm.JobParameters, which belongs to the same
					// parameter object passed to importer.ExecuteThreadProc below.
					o1.SaveState(prm.JobParameters);

					// Captures this file's outcome for the finally block and updates the shared
					// batch counters; only positive RowsAffected values are added.
					importer.JobFinished += delegate(object sender, JobFinishedEventArgs e)
					   {
						   error = e.Error;
						   cancelled = e.Cancelled;
						   if (e.Error == null)
						   {
							   filesImported++;
							   if (prm.RowsAffected > 0)
							   {
								   rowsImported += prm.RowsAffected;
							   }
						   }
						   if (e.Cancelled) filesCancelled++;
					   };
					importer.ExecuteThreadProc(o);
				}
				finally
				{
					// Clears the options' reference to the opened document whether or not the
					// import succeeded.
					o1.Importer = null;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// ResetAbort lets this thread run its finally block; an abort is counted as a
				// cancellation.
				Thread.ResetAbort();
				cancelled = true;
			}
			catch (Exception ex)
			{
				Log.error(ex);
				error = ex;
			}
			finally
			{
				// Reports this file as finished with the last captured error and cancel state,
				// passing -1 as the row count.
				if (param != null && param.importer != null)
					param.importer.DoJobFinished(param.entry.File.FullName, param.entry.Options.TargetTable, -1, error, cancelled);
				// Frees an upload slot; the coordinator polls ThreadCount to start the next file.
				RemoveThread(Thread.CurrentThread);
				Log.leave("ImporterMulti.SingleEntryThreadProc()");
			}
		}

		private void ExecuteThreadProc()
		{
			Log.enter("ImporterMulti.ExecuteThreadProc()");
			bool cancelled = false;
			Exception error = null;
			try
			{
				JobDescription = string.Format("Loading data from multiple files to {0}", DatabaseUtils.GetConnectionStringHost(connectionString));
				JobStartTime = DateTime.Now;
				// Registers this object with the job monitor before any progress is raised.
				frmJobMonitor.AddJob(this, null);

				totalFiles = EntryCount;
				filesImported = 0;
				filesCancelled = 0;
				rowsImported = 0;

				while (EntryCount > 0)
				{
					// Percentage of files finished; 2 of 8 imported gives 25.
					double progress = totalFiles > 0 ? 100d * filesImported / totalFiles : 0;
					if (JobProgress != null)
					{
						JobProgressEventArgs pr = new JobProgressEventArgs("Waiting for a free upload slot...", progress);
						JobProgress(this, pr);
					}
					// Polls once a second until a slot is free.
					while (ThreadCount >= MaxThreadCount)
					{
						Thread.Sleep(1000);
					}
					frmImportMany.FileEntry entry = GetNextEntry();
					if (entry == null)
					{
						// Reached only if the list became empty between the EntryCount check and
						// this fetch.
						break;	// no more entries
					}
					if (JobProgress != null)
					{
						JobProgressEventArgs pr = new JobProgressEventArgs(string.Format("Starting `{0}` file import...", entry.File.FullName), progress);
						JobProgress(this, pr);
					}
					EntryThreadParams threadParam = new EntryThreadParams();
					threadParam.importer = new Importer(entry.Options, entry.File.FullName);
					threadParam.entry = entry;
					threadParam.importer.DoCreateThread(connectionString, ImportHelperBase.FileKind.CSV, new ParameterizedThreadStart(SingleEntryThreadProc), threadParam);
					// Gives the new thread time to call AddThread before ThreadCount is checked
					// again.
					Thread.Sleep(1000);
				}
				//we need to wait for all threads to finish
				while (ThreadCount > 0)
				{
					// Waits until every entry thread has removed itself.
					Thread.Sleep(1000);
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				Thread.ResetAbort();
				cancelled = true; // Cancelled by the user.
				// An abort of the coordinator also aborts every running file thread.
				AbortEntryThreads();
			}
			catch (Exception ex)
			{
				Log.error(ex);
				error = ex;
				AbortEntryThreads();
			}
			finally
			{
				// The summary is raised only when there are subscribers.
				if (JobFinished != null)
					DoJobFinished(error, cancelled);
				execThread = null;
				Log.leave("ImporterMulti.ExecuteThreadProc()");
			}
		}

		/// <summary>
		/// Aborts every registered thread while holding the lock; each abort has its own try, so
		/// one failure does not stop the others.
		/// </summary>
		private static void AbortEntryThreads()
		{
			try
			{
				lock (activeThreads)
				{
					foreach (Thread t in activeThreads.Values)
					{
						try
						{
							t.Abort();
						}
						catch (System.Threading.ThreadAbortException)
						{
							Thread.ResetAbort();
						}
						catch (Exception ex)
						{
							Log.error(ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
		}

		/// <summary>
		/// Picks the summary. A cancellation reports the imported and total counts as an exception.
		/// With no error and no file imported, it reports failure, such as "None of 4 input
		/// files…". Otherwise it reports imported, total and cancelled counts. With an error, it
		/// gives the error message plus the counts.
		/// </summary>
		private void DoJobFinished(Exception error, bool cancelled)
		{
			// Call JobFinished
			JobFinishedEventArgs fe = null;

			if (cancelled)
			{
				fe = new JobFinishedEventArgs(string.Empty,
					new ApplicationException(string.Format("The process has been aborted by the user. Imported {0} files out of {1}", filesImported, totalFiles)),
					cancelled);
			}
			else if (error == null)
			{
				if (filesImported == 0)
				{
					fe = new JobFinishedEventArgs(string.Empty,
						new ApplicationException(string.Format("None of {0} input files were loaded successfully.", totalFiles)), 
						cancelled);
				}
				else
				{
					fe = new JobFinishedEventArgs(string.Format("{0} out of {1} files imported successfully, {2} cancelled.", filesImported, totalFiles, filesCancelled), null, cancelled);
				}
			}
			else
			{
				fe = new JobFinishedEventArgs(string.Format("Error importing the data.\r\nError: {0}\r\n\r\n{1} out of {2} files loaded successfully.", error.Message, filesImported, totalFiles), error, cancelled);
			}
			try
			{
				JobFinished(this, fe);
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
		}

		#endregion

		#region IJob members

		public string JobName { get { return "Multi-file data import"; } }
		public string JobDescription { get; private set; }
		public DateTime JobStartTime { get; private set; }
		/// <summary>
		/// Always reports true.
		/// </summary>
		public bool IsJobDisposed { get { return true; } }

		public event JobFinishedDelegate JobFinished;
		public event JobProgressDelegate JobProgress;

		public bool JobSupportsUI { get { return false; } }
		public void ShowJobUI(Dictionary<string, object> jobParameters) { }
		/// <summary>
		/// Clears execThread before aborting it, so a second call does nothing; the abort lands in
		/// ExecuteThreadProc's catch, which aborts the file threads.
		/// </summary>
		public void AbortJob()
		{
			if (execThread != null)
			{
				try
				{
					Thread thr = execThread;
					execThread = null;
					thr.Abort();
				}
				catch { }
			}
		}
		public Dictionary<string, string> AdditionalLogFiles { get { return null; } }

		public void Dispose()
		{
		}


		#endregion
	}
}
