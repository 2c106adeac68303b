/*
 * Converts a text file from one encoding and line-ending style to another on a background thread,
 * and reports the work as a job to frmJobMonitor. Both entry points, the public RecodeFile() and
 * ShowJobUI, create a new instance and call ShowWizard. If the dialog ends with OK, ShowWizard
 * starts a thread on ExecuteThreadProc. That thread registers the job, copies the file line by
 * line, raises JobProgress when the whole percentage changes, and raises JobFinished through
 * DoJobFinished in its finally block. AbortJob stops the thread, and the worker turns the abort
 * into a cancelled finish.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    public class FileRecoder : IJob, IDisposable
    {
        /// <summary>
        /// Carries the dialog's choices to the worker as one object, because
        /// ParameterizedThreadStart passes a single argument. JobParameters repeats the same
        /// settings as strings and a bool, in the exact form that RecodeFile(Dictionary) reads
        /// back.
        /// </summary>
        private class ExecThreadParams
        {
            // thread parameters
            public string SourceFile = string.Empty;
            public string DestinationFile = string.Empty;
            public Encoding SourceEncoding;
            public Encoding DestinationEncoding;
            public FileUtils.LineEnding DestinationLineEndings;
            public Dictionary<string, object> JobParameters;
            public bool WriteBOM;
        }

        #region Fields

        /// <summary>
        /// Set by ShowWizard when the worker starts. AbortJob clears it before aborting, so a
        /// second AbortJob call finds null and does nothing.
        /// </summary>
        private Thread execThread;

        #endregion Fields

        #region Constructors

        private FileRecoder()
        {
            // no outside constructions allowed
        }

        #endregion Constructors
		
		
        #region Methods

        #region static methods

        /// <summary>
        /// Opens the wizard with every field blank. Any exception raised while the dialog is shown
        /// is logged and displayed here instead of reaching the caller.
        /// </summary>
        public static void RecodeFile()
        {
            try
            {
                FileRecoder job = new FileRecoder();

                using (job)
                {
                    job.ShowWizard(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);
                }
            }
            catch (Exception x)
            {
                Nordemex.MPP.Common.Utilities.Log.error(x);
                Nordemex.MPP.Common.Utilities.ShowErrorDefault(x.Message);
            }
        }

        #endregion static methods

        /// <summary>
        /// Rebuilds the wizard from the keys that ShowWizard stores in JobParameters. Every key
        /// must be present with the cast type, otherwise a KeyNotFoundException or
        /// InvalidCastException reaches the caller, because nothing here catches it. The encodings
        /// arrive as BodyName strings, and the line endings in the form produced by
        /// LineEndingToString.
        /// </summary>
        private static void RecodeFile(Dictionary<string, object> jobParameters)
        {
            string sourceFile = (string)jobParameters["sourceFile"];
            string destinationFile = (string)jobParameters["destinationFile"];
            string sourceEncoding = (string)jobParameters["sourceEncoding"];
            string destinationEncoding = (string)jobParameters["destinationEncoding"];
            string destinationLineEndings = (string)jobParameters["destinationLineEndings"];
            bool writeBOM = (bool)jobParameters["writeBOM"];

            FileRecoder job = new FileRecoder();

            using (job)
            {
                job.ShowWizard(sourceFile, destinationFile, sourceEncoding, destinationEncoding, destinationLineEndings, writeBOM);
            }
        }

        /// <summary>
        /// Cancelling the dialog starts nothing. On OK the worker thread is started but not joined,
        /// so this method returns while the copy is still running.
        /// </summary>
        private void ShowWizard(string sourceFile, string destinationFile, string sourceEncoding, string destinationEncoding, string destinationLineEndings, bool writeBOM)
        {
            using (frmTextFileConvertor wizard = new frmTextFileConvertor(sourceFile, destinationFile, sourceEncoding, destinationEncoding, destinationLineEndings, writeBOM))
            {
                if (wizard.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                {
                    Utilities.Log.trace("Creating a file re-code thread");

                    ParameterizedThreadStart proc = new ParameterizedThreadStart(ExecuteThreadProc);
                    execThread = new Thread(proc);

                    ExecThreadParams param = new ExecThreadParams();
                    param.SourceFile = wizard.SourceFile;
                    param.DestinationFile = wizard.DestinationFile;
                    param.SourceEncoding = wizard.SourceEncoding;
                    param.DestinationEncoding = wizard.DestinationEncoding;
                    param.DestinationLineEndings = wizard.DestinationLineEndings;
                    param.WriteBOM = wizard.WriteBOM;

                    param.JobParameters = new Dictionary<string, object>();
                    param.JobParameters["sourceFile"] = wizard.SourceFile;
                    param.JobParameters["destinationFile"] = wizard.DestinationFile;
                    param.JobParameters["sourceEncoding"] = wizard.SourceEncoding.BodyName;
                    param.JobParameters["destinationEncoding"] = wizard.DestinationEncoding.BodyName;
                    param.JobParameters["destinationLineEndings"] = FileUtils.LineEndingToString(wizard.DestinationLineEndings);
                    param.JobParameters["writeBOM"] = wizard.WriteBOM;

                    Utilities.Log.trace("Starting the re-code thread");
                    execThread.Start(param);
                }
            }
        }

        private void ExecuteThreadProc(object o)
        {
            Utilities.Log.enter("FileRecoder.ExecuteThreadProc()");

            ExecThreadParams param = (ExecThreadParams)o;

            bool cancelled = false;

            int rowsAffected = 0;

            Exception error = null;

            try
            {
                // The description and start time are filled in before the job is handed to
                // frmJobMonitor.AddJob.
                JobDescription = string.Format("Re-coding a file from \r\n\t`{0}` \r\nto \r\n\t`{1}`", param.SourceFile, param.DestinationFile);
                JobStartTime = DateTime.Now;
                frmJobMonitor.AddJob(this, param.JobParameters);

                using (Stream inputStream = File.OpenRead(param.SourceFile))
                {
                    // The true argument turns on byte-order-mark detection, so a BOM in the source
                    // overrides SourceEncoding. The BOM is never returned as part of the first
                    // line.
                    using (TextReader reader = new StreamReader(inputStream, param.SourceEncoding, true))
                    {
                        Encoding outputEncoding = param.DestinationEncoding;

                        // The separator is encoded once, outside the loop. For example, a CRLF
                        // setting in a two-byte encoding gives four bytes.
                        byte[] lineSep = outputEncoding.GetBytes(FileUtils.LineEndingToEOL(param.DestinationLineEndings));

                        using (Stream outputStream = File.Create(param.DestinationFile))
                        {
                            // A preamble is written only when the user asked for one and the
                            // destination encoding actually defines one.
                            if (param.WriteBOM)
                            {
                                byte[] bom = outputEncoding.GetPreamble();

                                if (bom != null && bom.Length > 0)
                                {
                                    outputStream.Write(bom, 0, bom.Length);
                                }
                            }

                            // The line bodies are encoded with the encoding returned here, after
                            // any preamble has already been written.
                            outputEncoding = StringUtils.GetEncodingWithoutBOM(outputEncoding);

                            string temp = string.Empty;

                            // inputStream.Position counts the bytes the StreamReader has buffered,
                            // not the lines written so far, so the percentage can run ahead of the
                            // real output.
                            long sourceFileLength = inputStream.Length;
                            // Starting at -1 ensures the first computed value, even 0, differs
                            // from it and is reported.
                            long lastPercent = -1;

                            while ((temp = reader.ReadLine()) != null)
                            {
                                byte[] data = outputEncoding.GetBytes(temp);

                                // A separator goes before every line except the first, so three
                                // source lines give two separators and no trailing line ending. An
                                // empty source gives a file that holds only the optional preamble.
                                if (rowsAffected > 0)
                                {
                                    outputStream.Write(lineSep, 0, lineSep.Length);
                                }

                                outputStream.Write(data, 0, data.Length);

                                ++rowsAffected;

                                // The length check prevents a division by zero for an empty
                                // source.
                                if (sourceFileLength > 0 && JobProgress != null)
                                {
                                    // Integer arithmetic truncates: at Position 4096 of a
                                    // 10000-byte file, 409600 / 10000 gives 40. The clamp keeps
                                    // the value within 0 to 100.
                                    long percent = 100L * inputStream.Position / sourceFileLength;
                                    percent = Math.Min(100L, Math.Max(0L, percent));

                                    if (percent != lastPercent)
                                    {
                                        lastPercent = percent;

                                        // A failing progress subscriber is only logged, so the
                                        // conversion continues.
                                        try
                                        {
                                            JobProgressEventArgs progressArgs = new JobProgressEventArgs(string.Format("{0}% complete", percent), (double)percent);
                                            JobProgress(this, progressArgs);
                                        }
                                        catch (Exception progressError)
                                        {
                                            Utilities.Log.error(progressError);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // ResetAbort stops the abort from being raised again at the end of this catch. The
                // thread then ends normally and the job is reported as cancelled.
                Thread.ResetAbort();
                cancelled = true;
            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
                error = x;
            }
            finally
            {
                // The finish event fires after success, error and cancellation alike, as long as a
                // handler is attached. rowsAffected holds the number of lines written before the
                // stop.
                if (JobFinished != null)
                {
                    DoJobFinished(param.SourceFile, param.DestinationFile, rowsAffected, error, cancelled);
                }

                Utilities.Log.leave("FileRecoder.ExecuteThreadProc()");
            }
        }

        /// <summary>
        /// Cancellation takes precedence over an error, and only a null error counts as success.
        /// Success formats the line count with N0, so 12345 reads "12,345" in cultures that use
        /// comma group separators. A negative count prints "&lt;unknown&gt;".
        /// </summary>
        private void DoJobFinished(string sourceFile, string destinationFile, int rowsAffected, Exception error, bool cancelled)
        {
            JobFinishedEventArgs args = null;

            if (cancelled)
            {
                args = new JobFinishedEventArgs(
                    string.Empty,
                    new ApplicationException("The process has been aborted by the user"),
                    cancelled
                );
            }
            else if (error == null)
            {
                args = new JobFinishedEventArgs(
                    string.Format("File re-coded from `{0}` to `{1}` successfully.\r\nLines processed: {2}",
                        sourceFile, destinationFile, (rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString("N0"))),
                    null,
                    cancelled
                );
            }
            else
            {
                args = new JobFinishedEventArgs(
                    string.Format("Error re-coding the data file.\r\nError: {0}", error.Message),
                    error,
                    cancelled
                );
            }

            try
            {
                // Exceptions thrown by a finish handler are logged and not passed on to the worker
                // thread.
                JobFinished(this, args);
            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
            }
        }

        #endregion Methods

        #region IJob Members

        public event JobFinishedDelegate JobFinished;
        public event JobProgressDelegate JobProgress;

        public string JobName { get { return "File re-code job"; } }

        public String JobDescription { get; private set; }

        public DateTime JobStartTime { get; private set; }

        public bool IsJobDisposed { get { return true; } }

        public bool JobSupportsUI { get { return true; } }
        /// <summary>
        /// Reopens the wizard, prefilled from the stored parameters, on a new instance; this object
        /// and its thread are left untouched.
        /// </summary>
        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
            RecodeFile(jobParameters);
        }

        /// <summary>
        /// The field is copied and cleared before Abort is called. The abort raises
        /// ThreadAbortException in ExecuteThreadProc, which reports the job as cancelled. Any
        /// exception from Abort itself is ignored.
        /// </summary>
        public void AbortJob()
        {
            if (execThread != null)
            {
                try
                {
                    Thread t = execThread;
                    execThread = null;
                    t.Abort();
                }
                catch
                {/*ignore*/}
            }
        }

        public Dictionary<string, string> AdditionalLogFiles { get; private set; }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Because this releases nothing, the using blocks that dispose the instance right after
        /// ShowWizard returns do not disturb a worker that is still running.
        /// </summary>
        public void Dispose()
        {
            // nothing to do
        }

        #endregion
    }
}
